/*
 * Handles menu buttons: each plays a clip from AC on this object's AudioSource, and some hide the
 * four title objects to show a sub-panel that a back button reverses. Start must run first, since
 * it finds the camera's bgm and the light component by object name.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;

public class 按钮1 : MonoBehaviour
{
    AudioSource BGM;

    public AudioClip[] AC;
    

    public bgm B;
    灯 D;
    public GameObject[]标题=new GameObject[4];
    public GameObject[] 标题2 = new GameObject[2];


    public void Start()
    {

        BGM = GetComponent<AudioSource>();
        B = GameObject.Find("Main Camera").GetComponent<bgm>();
        D= GameObject.Find("Directional light").GetComponent<灯>();


    }
    public void Button()
    {
      音乐(0);
      
    }

    public void Button2()
    {
      音乐(1);
        消失();
        标题2[0].SetActive(true);


    }

    public void Button3()
    {
       音乐(2);
        消失();
        标题2[1].SetActive(true);

    }

    public void Button4()
    {
       音乐(3);
        Application.Quit();
    }

    public void Button返回()
    {
       
        标题2[1].SetActive(false);
        显示2();
    }
    public void Button返回2()
    {
        
        标题2[0].SetActive(false);
        显示2();
    }
    public void 消失()
    {

        // The loop bound of 4 requires 标题 to hold at least four objects.
        for (int A=0;A<4;A++)
        {
            标题[A].SetActive(false);

        }
        

    }
    public void 显示2()
    {

        for (int A = 0; A < 4; A++)
        {
            标题[A].SetActive(true);

        }


    }
    public void 音乐暂停(int A)
    {
        // Passing 0 pauses the camera music through bgm's static switch, and this object's own
        // source is disabled as well.
        B.开关(A);
        BGM.enabled = false;
    }
    public void 音乐播放(int B1)
    {
        B.开关(B1);
        BGM.enabled = true;
    }
    public void 音乐(int bgm)
    {
        // The index must be valid in AC, and Button4 passes 3, so AC needs four clips.
        BGM.clip = AC[bgm];
        BGM.Play();

    }
    public void 开(int i)
    {
        D.OF(i);
    }
    public void 关(int i)
    {
        D.OF(i);
    }
    
}
