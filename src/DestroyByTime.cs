using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Destroys its object time seconds after Start.
/// </summary>
public class DestroyByTime : MonoBehaviour
{
    public float time;

    // Use this for initialization
    void Start ()
    {
        StartCoroutine(AutoDie());
    }
    
                private IEnumerator AutoDie()
                {
                        yield return new WaitForSeconds(time);
                        Destroy(this.gameObject);
                }
	// Update is called once per frame
    void Update ()
    {
	}


}
