using UnityEngine;

public class SelectTarget : MonoBehaviour {
	
	public bool Branching = false;
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public void CloseWindow() {
		// Ignored while the diary or memo is open so a choice cannot be made behind them.
		if(Main.instance.OpenDiary || Main.instance.OpenMemo) {
			return;
		}else {
			GameObject.Destroy(this.gameObject);
			if(Branching) {
				Main.instance.OnBranchingClick();
			}else {
				Main.instance.OnProgressClick();
			}
			Main.instance.PlaySelectSound();
		}
	}
}
