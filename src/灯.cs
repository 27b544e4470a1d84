using UnityEngine;

public class 灯 : MonoBehaviour {
    /// <summary>
    /// Static switch: 1 turns the light on, 0 turns it off, other values leave it as is. It also
    /// gates skybox rotation.
    /// </summary>
    public static int N = 1;
    Light H;
    // Use this for initialization
    void Start () {
        H = GetComponent<Light>();

    }
	
	// Update is called once per frame
	void Update () {
        if(N == 1)
        {
          H.enabled = true;
        }
       else if( N == 0)
        {
            H.enabled = false;
        }

    }

    public void OF(int A)
    {
        N = A;
    }
} 
