using UnityEngine;

public class BackpackManager : MonoBehaviour {

	public static BackpackManager instance;
	public Backpack backpack;

	private void Awake(){
		instance = this;
	}

	/// <summary>
	/// The save's backpack is the one in play; a save without one gets a new one.
	/// </summary>
	public void LoadBackpack(){
		if(DataManager.instance.gc.backpack == null){
			DataManager.instance.gc.backpack = new Backpack();
		}
		backpack = DataManager.instance.gc.backpack;
	}
}
