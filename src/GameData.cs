/*
 * Creates one shared GameData instance on first access; the class holds no state.
 */
using UnityEngine;

public class GameData {
	private static GameData singleton;
	public static GameData instance{
		get{
			if(singleton == null)singleton = new GameData();
			return singleton;
		}
	}


	public GameData(){
		
	}
	
	
	
}
