/*
 * Snaps this object onto t every LateUpdate, after Update movement.
 */
using UnityEngine;

public class 相机 : MonoBehaviour {
    public Transform  t;
	void LateUpdate () {
        transform.position = t.position;
	}
}
