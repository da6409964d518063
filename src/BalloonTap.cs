/*
 * When tapped while Main allows object taps, plays the balloon clip at the main camera and
 * destroys this object.
 */
using UnityEngine;
using System.Collections.Generic;

public class BalloonTap : MonoBehaviour
{
    /// <summary>
    /// Loaded on the first tap and shared by every instance. If loading fails, the tap does
    /// nothing.
    /// </summary>
    static AudioClip tapSound;
	// Use this for initialization
	void Start ()
        {
        }
    
	// Update is called once per frame
	void Update ()
        {
	}
    
    void OnMouseUpAsButton()
    {
        if(!Main.instance.CanTapObjects()){
            return;
        }
        if(tapSound==null){
            tapSound=Resources.Load<AudioClip>("balloon");
        }
        if(tapSound==null){
            return;
        }
        AudioSource.PlayClipAtPoint(tapSound, Main.instance.MainCamera.transform.position,1);
        Destroy(gameObject);
    }
}
