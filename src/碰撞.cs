/*
 * Handles player collisions. Hitting an "A" object counts a hit, shows the smash disc and plays
 * the death trigger. A "教程" contact opens the tutorial scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;

public class 碰撞 : MonoBehaviour {
    /// <summary>
    /// Static, so the count carries across scene loads. The ad shows only on exactly the tenth hit.
    /// </summary>
    static int b = 0;
    Animator ANI;
    public GameObject G;//死亡模型
    public GameObject G2;//粉碎盘
    public void Start()
    {
        ANI = G.GetComponent<Animator>();
    }
    public void OnCollisionEnter(Collision collision)
    {
        if(collision.collider.tag == "A")
        {
            b ++;
           
            G2.SetActive(true);
            // Removing the Rigidbody stops that object from responding to physics.
            Destroy( collision.collider.gameObject.GetComponent<Rigidbody>());

            ANI.SetTrigger("G");
            if (b== 10)
            {
                
                ShowAd();
            }
        }
        if(collision.collider.tag == "教程")
        {
            
            SceneManager.LoadScene("教程");
            Time.timeScale = 1;
        }
        
        
    }

    public void ShowAd()
    {


        if (Advertisement.IsReady())
        {

            Advertisement.Show();
        }
    }
}
