/*
 * Static purchase entry points; init sets _init on its first call and returns at once on later
 * calls.
 */
using UnityEngine;

public class PurchaseHelper : ScriptableObject
{
	public static bool _init = false;
	public static void init(){
		if(_init)return;
		_init = true;
	}
	

	public static void ShowItemView(){
	}
	
	public static int GetItemCount(string key){
		return 0;
	}
	public static void SetItemCount(string key,int value){
	}
	public static void AddItemCount(string key,int value){
	}
}
