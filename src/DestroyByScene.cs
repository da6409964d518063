using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Destroys this object once the saved scene reaches or passes scene.
/// </summary>
public class DestroyByScene : MonoBehaviour
{
    public int scene; //destroy when playing this scene

	// Use this for initialization
	void Start ()
    {
        StartCoroutine(UpdateTenthSec());
	}

    private IEnumerator UpdateTenthSec()
    {
        while (true)
        {
            if (this.scene <= UserData.instance.data.scene)
            {
                Destroy(this.gameObject);
            }
            yield return new WaitForSeconds(0.1f);
        }
    }

	// Update is called once per frame
	void Update ()
    {

	}
}
