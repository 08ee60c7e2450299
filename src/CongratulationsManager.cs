using UnityEngine;

public class CongratulationsManager : MonoBehaviour {

	public static CongratulationsManager instance;
	public GameObject window;
	public string type;

	private void Awake(){
		instance = this;
	}

	public void Show(string type){
		this.type = type;
		window.SetActive(true);
	}

	/// <summary>
	/// Closes the window, saves and loads the current location again, so new ponies are loaded.
	/// </summary>
	public void Load(){
		window.SetActive(false);
		PauseManager.instance.SaveGame();
		LoadingManager.instance.levelToLoad = Application.loadedLevelName;
		LoadingManager.instance.ShowLoadingFarm();
	}
}
