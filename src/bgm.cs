/*
 * Pauses the attached AudioSource each frame while a shared static switch is zero, otherwise
 * restarts it.
 */
using UnityEngine;



public class bgm : MonoBehaviour
{

    private AudioSource a;

    public void Start()
    {
        a = GetComponent<AudioSource>();
    }

    public void Update()
    {
        if(numm==0)
        {
            a.Pause();

        }
        else
        {
            if (!a.isPlaying)
            {
                a.Play();

            }

        }

    }
    public void 开关(int i)
    {
        numm = i;
    }

    /// <summary>
    /// Static, so all instances share it; the nonzero start lets music play.
    /// </summary>
    private static int numm = 3;



}
