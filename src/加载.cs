/*
 * Runs a two-step scene switch. Button1 stores the target scene name in a static field, which
 * outlives the scene change, and opens the loading scene. There Start begins an async load of that
 * name with activation held back, and Update fills the progress bar until activation is released.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class 加载 : MonoBehaviour
{
    static string nextname;
    public Image PNG;    
    AsyncOperation async;
    float f;
    // Use this for initialization
    public void Start()
    {
        
        if (SceneManager.GetActiveScene().name == "场景加载")
        {
            async = SceneManager.LoadSceneAsync(nextname);
            async.allowSceneActivation = false;
        }
    }

    // Update is called once per frame
    public void Update()
    {
        

        if (PNG)
        {
            // While activation is off, async.progress stops at 0.9. So the bar eases toward 0.9,
            // not 1.
            f = Mathf.Lerp(f, async.progress, Time.deltaTime * 2);
            PNG.fillAmount = f;


            // f*10/9 rescales 0.9 to 1. Lerp never quite reaches 0.9, so the threshold is 0.995:
            // it is met once f is about 0.8955.
            if (f / 9 * 10 >= 0.995f)
            {

                PNG.fillAmount = 1;
                async.allowSceneActivation = true;

            }
        }


    }

    public void Button1(string Nname)
    {

        // The int Range excludes 6, so this gives 0 to 5, and two of the six values show an ad.
        int a = UnityEngine.Random.Range(0, 6);
        if (a == 3||a==0)
        {
            
          ShowAd();

        }
       
        Time.timeScale = 1;
        // This must be set before LoadScene, so the loading scene's Start reads the new name.
        nextname = Nname;
        SceneManager.LoadScene("场景加载");
        PlayerPrefs.DeleteKey("失败次数");

    }

    public void ShowAd()
{
   

    if (Advertisement.IsReady())
    {
            
            Advertisement.Show();
    }
}
}
