/*
 * Counts whole seconds of play in time until 结束时间 stops the counter.
 */
using UnityEngine;

public class 时间 : MonoBehaviour {
    public int time ;
    // Use this for initialization
    void Start () {
        InvokeRepeating("路程时间", 0, 1f);
        
    }
	
	
	public void 路程时间()
    {
        time ++;
    }

    public void 结束时间()
    {
        // Cancels every Invoke on this component, including the repeating counter.
        CancelInvoke();
    }
}
