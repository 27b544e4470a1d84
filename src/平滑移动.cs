/*
 * Makes this transform follow target smoothly at the offset it had at Start.
 */
using UnityEngine;

public class 平滑移动 : MonoBehaviour {
    public Transform target;
    Vector3 offset;
    public float smothing = 5f;

    // Use this for initialization
    void Start () {
        offset =  transform.position - target.position ;

    }
    private void LateUpdate()
    {
        Vector3 targetcamerapos = target.position + offset ;
        // Each frame covers smothing*deltaTime of the remaining gap, for example 5*0.02 = 10% at
        // 50 fps.
        transform.position = Vector3.Lerp(transform.position, targetcamerapos, smothing*Time.deltaTime);
    }
}
