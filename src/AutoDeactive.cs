using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Deactivates its object a set number of seconds after each enable.
/// </summary>
public class AutoDeactive : MonoBehaviour
{
    public float time;

    // Use this for initialization
    void Start ()
    {
        StartCoroutine(EndTime());
    }
    
    void OnEnable()
    {
        // OnEnable restarts the timer on every re-enable; on the first activation both Start and
        // OnEnable start one, so two timers run.
        StartCoroutine(EndTime());
    }
    
    IEnumerator EndTime()
    {
        yield return new WaitForSeconds(time);
        // Deactivation stops this object's coroutines, so a pending timer is cancelled and starts
        // over on the next enable.
        this.gameObject.SetActive(false);
    }

	// Update is called once per frame
	void Update ()
	{
	}
}
