/*
 * Runs a countdown from 200 that survives scene loads through a static field and PlayerPrefs. Each
 * time it runs out it grants 3 to 9 lives and restarts.
 */
using UnityEngine;
using UnityEngine.UI;

public class 时间计算 : MonoBehaviour {
    static float num = 200;
    public Text T;
   
    public void Start()
    {
        if (num > 0)
        {
            num = PlayerPrefs.GetFloat("no");
            
        }
        else
        {
            num = PlayerPrefs.GetFloat("no2");
        }
    }
    // Update is called once per frame
    public void Update () {
		if(num > 0)
        {
            // Counts down per frame, not per second: 200/0.01 = 20000 frames, about 333 s at 60
            // fps.
            num -= 0.01f;
           

          T.text = num.ToString() ;
            PlayerPrefs.SetFloat("no", num);
        }
       
       else if(num <= 0 )
        {
            num = 200;
            T.text = num.ToString();

            // The int Range gives 3 to 9.
            按鈕.NUM2 += UnityEngine.Random.Range(3, 10);
            PlayerPrefs.SetInt("A", 按鈕.NUM2);
            PlayerPrefs.SetFloat("no2", num);
        }

    }
}
