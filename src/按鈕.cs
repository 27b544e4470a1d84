/*
 * Holds the UI handlers for the action buttons, pause, tutorial, quit and retry. NUM2 is the
 * static lives count, also changed by 广告, 时间计算 and 生命 and saved under key "A". The fail count is
 * read from its own key at Start and written back on each retry.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class 按鈕 : MonoBehaviour {
    public GameObject 猪脚;
    public static int NUM2 =15;
    Animator ANI;
    public GameObject 暂停界面;
    public GameObject 教程界面;
    public GameObject 失败界面;
    public int 失败次数;
    // Use this for initialization
    public void Start()
    {
        // Returns 0 when the key is absent, for example after 加载.Button1 deletes it.
        失败次数 = PlayerPrefs.GetInt("失败次数");
        ANI = 猪脚.GetComponent<Animator>();
    }

     public void 按钮1()
    {
        Time.timeScale = 1;
        ANI.SetTrigger("A");
        
    }

    public void 按钮2()
    {
        Time.timeScale = 1;
        ANI.SetTrigger("B");
        
    }

    public void 按钮3()
    {
        Time.timeScale = 1;
        ANI.SetTrigger("C");
        
        // Invoke uses scaled time, so S is delayed if time is paused.
        Invoke("S", 1f);
    }

    public void 按钮4()
    {
        Time.timeScale = 1;
        ANI.SetTrigger("D");
        
    }

    public void 按钮5()
    {
        
        // Unlike the others, this one leaves timeScale as it is.
        ANI.SetTrigger("E");


    }

    public void 按钮6()
    {
        Time.timeScale = 1;
        ANI.SetTrigger("F");
        
    }

    public void S()
    {
        // Rotates back about the local x axis by the current x Euler angle.
        transform.Rotate(new Vector3(-transform.rotation.eulerAngles.x, 0, 0));
    }
    public void playandpause()
    {
        // A time scale of 0 also halts Invoke-based timers and Update logic that scales by
        // deltaTime.
        Time.timeScale = 0;
        暂停界面.SetActive(true);
    }
    public void 继续()
    {
        
        Time.timeScale = 1;
        暂停界面.SetActive(false);
    }
    public void 教程()
    {
        暂停界面.SetActive(false);
        教程界面.SetActive(true);
    }
    public void 返回()
    {
        
        教程界面.SetActive(false);
        Time.timeScale = 1;
    }
    public void 离开()
    {
        Application.Quit();
    }
    public void 失败(string name)
    {
        
        // At zero lives nothing happens; 生命 then shows the out-of-lives screen.
        if (NUM2 > 0)
        {
            // LoadScene takes effect at the end of the frame, so the lines below still run and are
            // saved.
            SceneManager.LoadScene(name);
            失败界面.SetActive(false);
            NUM2 -= 1;
            PlayerPrefs.SetInt("A", NUM2);
            Time.timeScale = 1;
            失败次数++;
            PlayerPrefs.SetInt("失败次数", 失败次数); 

        }
    }
}
