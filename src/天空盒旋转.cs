using UnityEngine;

public class 天空盒旋转 : MonoBehaviour {
    public float rot;
    Skybox sky;
    // Use this for initialization
    void Start () {
        sky = GetComponent<Skybox>();

    }
	
	// Update is called once per frame
	void Update () {

        // Rotates only while 灯.N is 1. The modulo keeps rot below 360.
        if (灯.N == 1)
        {
            rot += 3 * Time.deltaTime;
            rot %= 360;
            sky.material.SetFloat("_Rotation", rot);
        }
    }
}
