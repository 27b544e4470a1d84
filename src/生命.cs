/*
 * Loads the lives count, defaulting to 15, and each frame shows it. At zero it freezes time and
 * shows the gg object.
 */
using UnityEngine;
using UnityEngine.UI;
public class 生命 : MonoBehaviour {
    public Text T;
    public Text T2;
    public GameObject gg;
    // Use this for initialization
    public void Start () {
        按鈕.NUM2 = PlayerPrefs.GetInt("A", 15);
    }
	
	// Update is called once per frame
	void Update () {
        T.text = "x" + 按鈕.NUM2.ToString();
        if (按鈕.NUM2 == 0)
        {
            T2.text = "你需要+1s";
            Time.timeScale = 0;
            gg.SetActive(true);
        }
       else if (按鈕.NUM2 > 0)
        {
            T2.text = "重新开始";
        }
        }
}
