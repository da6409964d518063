using UnityEngine;
using System.Collections;
using System.Linq;

/// <summary>
/// Survives level loads and destroys itself on entering any level named in list.
/// </summary>
public class DestroyWhenScene : MonoBehaviour {

        public string[] list;
	// Use this for initialization
	void Start () {
            DontDestroyOnLoad(gameObject);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
        void OnLevelWasLoaded() {
            if(list.ToList().IndexOf(Application.loadedLevelName)!=-1){
                Destroy(this.gameObject);
            }
        }
}
