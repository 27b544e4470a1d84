/*
 * Reacts to tagged trigger volumes as the player passes. It shows story text, slows time, spawns
 * an obstacle, enables a cylinder or stops the run timer. Each story trigger disables its own
 * BoxCollider, so it fires once.
 */
using UnityEngine;
using UnityEngine.UI;

public class 触发 : MonoBehaviour {
    
    Animator ANI;
    public GameObject GG;
    public GameObject 文字;
    public Text T;
    public GameObject 球体障碍物;
    public Transform 障碍物位置;
    public GameObject 圆柱;
    // Use this for initialization
    public void Start()
    {
        ANI = GG.GetComponent<Animator>();
       
    }

    public void OnTriggerEnter(Collider other)
    {
        if(other.tag == "剧情触发")
        {
            ANI.SetTrigger("IDLE");
            other.gameObject.GetComponent<BoxCollider>().enabled = false;
            Invoke("旁白文字", 0f);
           // Looks up the object by name and ends its second counter, fixing the time that 旁白介绍
           // reads.
           GameObject.Find("主角").GetComponent<时间>().结束时间();
         
        }
        if (other.tag == "剧情触发2")
        {
            
            文字.SetActive(true);
            Time.timeScale = 0.2f;
            other.gameObject.GetComponent<BoxCollider>().enabled = false;
            // The delay is in scaled time, so at 0.2 this takes about 15 real seconds.
            Invoke("旁白结束", 3f);

        }
        if (other.tag == "剧情触发3")
        {
            
            文字.SetActive(true);
            T.text = "点击下方的箭头 继续后面的内容";
            ANI.SetTrigger("IDLE");
            other.gameObject.GetComponent<BoxCollider>().enabled = false;
        }
        if (other.tag == "剧情触发4")
        {
            Instantiate(球体障碍物, 障碍物位置.position , 障碍物位置.rotation );
            other.gameObject.GetComponent<BoxCollider>().enabled = false;
        }
        
        // This collider is left enabled, so it can fire again.
        if (other.tag == "滚筒")
        {
            圆柱.SetActive(true);
        }
        
       
    }

    public void 旁白文字()
    {
        文字.SetActive(true);
    }
    public void 旁白结束()
    {
        文字.SetActive(false);
    }
}
