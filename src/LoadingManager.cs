using UnityEngine;

/// <summary>
/// The loading screen with its clouds, shown while the next location loads and hidden once its
/// characters are loaded.
/// </summary>
public class LoadingManager : MonoBehaviour {

	public static LoadingManager instance;
	public bool loading;
	public string levelToLoad;
	public GameObject loadingScreen;
	public LoadingCloudsController clouds;

	private void Awake(){
		instance = this;
	}

	public void ShowLoadingFarm(){
		loading = true;
		loadingScreen.SetActive(true);
		clouds.StartClouds();
		Application.LoadLevel(levelToLoad);
	}

	public void HideLoading(){
		loadingScreen.SetActive(false);
		clouds.StopClouds();
		LocationManager.instance.StartGame();
	}
}
