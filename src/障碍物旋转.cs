using UnityEngine;

public class 障碍物旋转 : MonoBehaviour {
    public int a = 100;
    // Use this for initialization
    public void Start()
    {

        // Each tick turns a/100 degrees about local y, so a degrees a game second. At time scale 0 it stops.
        InvokeRepeating("旋转", 0, 0.01f);
    }
    private void 旋转()
    {
        transform.Rotate(Vector3.up * a * 0.01f);

    }

}
