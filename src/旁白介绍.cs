/*
 * Fades in the ending texts and fills an image on a 0.01 s repeating timer. The fail count and
 * elapsed time are read once, at Start.
 */
using UnityEngine;
using UnityEngine.UI;

public class 旁白介绍 : MonoBehaviour {
    public Text T;
    public Text 失败;
    public Text 路程;
    public Image imag;
    public 时间 sj;
    public 按鈕 次数;
    float A = 0.5f;
    // Use this for initialization
    void Start () {
        InvokeRepeating("旁白", 0, 0.01f);
        失败.text = "你失败了 " + 次数.失败次数 + "次";
        路程.text = "使用时间 " + sj.time + "秒";
    }
	
	public void 旁白 () {
       // A starts at 0.5, so alpha reaches 1 after about 255 ticks. The fill is complete after
       // 200.
       A++;     
        T.color = new Color(-1,-1,-1,A/255);
        失败.color = new Color(-1, -1, -1, A / 255);
        路程.color = new Color(-1, -1, -1, A / 255);
        imag.fillAmount += 0.005f;         
    }
}
