/*
 * Every tenth of a second, shows or hides this object's direct children depending on whether the
 * saved scene number lies in the inclusive range from to to. When value is false the result is
 * inverted. HideWhenDead hides them while a dead scene is being viewed.
 */
using UnityEngine;
using System.Collections;

public class AppearRange : MonoBehaviour {

	#region Settings
	public int from=0;
	public int to=0;
	public bool HideWhenDead;
	public bool SetActiveFlg=false;
	public bool value=true;
	#endregion
	
	/// <summary>
	/// Filled once in Start, so children added later are never toggled.
	/// </summary>
	System.Collections.Generic.List<GameObject> targets=new System.Collections.Generic.List<GameObject>();
	
	void Start () {
	
		if(transform.childCount>0)
		{
			for(int i=0;i<transform.childCount;i++)
			{
				targets.Add(transform.GetChild(i).gameObject);
			}
		}
		StartCoroutine(UpdateTenthSec());
	}
	
	void OnEnable(){
	}

	private IEnumerator UpdateTenthSec(){
		while(true){
			// Example: from 3, to 5, value true gives true for scene 4 and false for scene 6.
			bool val=(UserData.instance.data.scene>=from && UserData.instance.data.scene<=to)==value;
			if(HideWhenDead && Main.instance.ViewingDead)
			{
				val=false;
			}

			// Without SetActiveFlg, only the listed components are switched. With it, the whole
			// child is switched.
			targets.ForEach(row => {
				//要素を直接セットする
				if(!SetActiveFlg)
				{
					if(row.light!=null)
					{
						row.light.enabled=val;
					}
					if(row.audio!=null)
					{
						row.audio.enabled=val;
					}
					if(row.renderer!=null)
					{
						row.renderer.enabled=val;
					}
					if(row.collider!=null)
					{
						row.collider.enabled=val;
					}
					if(row.guiText!=null)
					{
						row.guiText.enabled=val;
					}
				}
				//影響が大きすぎる気がする
				else
				{
					row.SetActive(val);
				}
			});
			yield return new WaitForSeconds(0.1f);
		}
	}
	void Update () {
	}
}
