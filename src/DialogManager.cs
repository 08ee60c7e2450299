using UnityEngine;

public class DialogManager : MonoBehaviour {

	public static DialogManager instance;
	// The dialog with an AI pony.
	public GameObject dialog;

	private void Awake(){
		instance = this;
	}

	public void CleanAfterCreatePartner(){
		dialog.SetActive(false);
	}
}
