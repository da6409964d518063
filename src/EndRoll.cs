using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class EndRoll : MonoBehaviour
{
	// Use this for initialization
	void Start ()
        {
            StartCoroutine(MoveToNext());
	}

    /// <summary>
    /// The wait is fixed at 50 s and cannot be skipped before the next level loads.
    /// </summary>
    private IEnumerator MoveToNext(){
        yield return new WaitForSeconds(50.0f);
        Application.LoadLevel("ending2");
    }

	// Update is called once per frame
	void Update ()
	{

	}
}
