using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Shows ON or OFF on the attached UILabel.
/// </summary>
public class BGMOnOffLabel : MonoBehaviour
{

        private UILabel target;
    
	// Use this for initialization
	void Start ()
        {
            target=this.GetComponent<UILabel>();
            SetOnOff();
        }
    
	// Update is called once per frame
	void Update ()
        {
	}
    
        /// <summary>
        /// Must be called again after the setting changes, because the label is only refreshed in
        /// Start.
        /// </summary>
        public void SetOnOff()
        {
            target.text=UserData.instance.data.BGMOn?"ON":"OFF";
        }
}
