/*
 * Shows a fading logo and then loads the next scene. On the first logo scene, Awake prepares audio
 * and GUI settings, the active profile and the save folders. LoadNextLevel drives the timeline by
 * setting fade flags, and Update turns those flags into the logo's color each frame.
 */
using UnityEngine;
using System.Collections;

public class LogoManager : MonoBehaviour {

	public DemoManager dManager;
	public bool go;
	public UITexture logo;
	public Color colorCzarny;
	public Color colorBialy;
	public Color color_temp;
	public float czas_wyswietlania;
	public float duration =2.0F;
	
	private bool fade_in;
	private bool fade_out;
	private float czas;
	private float lerp;
	
	private void Awake(){
		if(PWUtilities.IsMobile()){
			Cursor.SetCursor(null, Vector2.zero, CursorMode.Auto);
		}
		Screen.showCursor = false;
		//Inicjowanie PlayerPrefsow i kreowanie folderow
		if(Application.loadedLevelName == "(00)Logo Play Shop"){
			// Missing preferences get defaults, each flushed at once; volumes are stored as 0..100
			// and scaled by 0.01 when read.
			if(!PreviewLabs.PlayerPrefs.HasKey("MusicVolume")) {
				PreviewLabs.PlayerPrefs.SetInt("MusicVolume", 50);
				PreviewLabs.PlayerPrefs.Flush();
			}
			if(!PreviewLabs.PlayerPrefs.HasKey("SoundVolume")) {
				PreviewLabs.PlayerPrefs.SetInt("SoundVolume", 50);
				PreviewLabs.PlayerPrefs.Flush();
			}
			if(!PreviewLabs.PlayerPrefs.HasKey("GuiColor")) {
				PreviewLabs.PlayerPrefs.SetInt("GuiColor", 0);
				PreviewLabs.PlayerPrefs.Flush();
			}
			if(!PreviewLabs.PlayerPrefs.HasKey("ActiveProfile")) {
				PreviewLabs.PlayerPrefs.SetInt("ActiveProfile", -1);
				PreviewLabs.PlayerPrefs.Flush();
			}
			SettingsManager.musicVolume = PreviewLabs.PlayerPrefs.GetInt("MusicVolume") * 0.01f;
			SettingsManager.guiColor = PreviewLabs.PlayerPrefs.GetInt("GuiColor");
			AudioListener.volume = PreviewLabs.PlayerPrefs.GetInt("SoundVolume") * 0.01f;
			if(!System.IO.Directory.Exists(Application.persistentDataPath + "Save")) {
				System.IO.Directory.CreateDirectory(Application.persistentDataPath + System.IO.Path.DirectorySeparatorChar + "Save");
			}
			if(!System.IO.Directory.Exists(Application.persistentDataPath + "Avatars")) {
				System.IO.Directory.CreateDirectory(Application.persistentDataPath + System.IO.Path.DirectorySeparatorChar + "Avatars");
			}
			ProfilesManager.currentSelectedIndex = PreviewLabs.PlayerPrefs.GetInt("ActiveProfile", -1);
		}
	}
	private void Start () {
		StartCoroutine(LoadNextLevel());
	}

	private void Update () {
		if(go){
			if(fade_out){
				// czas holds the time, in durations, at which the current fade began, so lerp
				// climbs from 0 to 1 over duration seconds. Example: duration 2 and a fade
				// starting at 1 s give czas 0.5, and at 2 s lerp is 1 - 0.5 = 0.5. While no fade
				// runs, czas follows the clock.
				lerp = (Time.timeSinceLevelLoad/duration) - czas;
				color_temp = Color.Lerp(colorBialy, colorCzarny,lerp);
			}
			else if(!fade_in)
				czas = Time.timeSinceLevelLoad / duration;
			
			if(fade_in){
				lerp = (Time.timeSinceLevelLoad/duration) - czas;
				color_temp = Color.Lerp(colorCzarny, colorBialy, lerp);
			}
			else if(!fade_out)
				czas = Time.timeSinceLevelLoad / duration;
			
			logo.color = color_temp;
		}
	}
	
	/// <summary>
	/// The timeline waits 1 s, fades in over duration, holds for czas_wyswietlania and fades out
	/// over duration. It then loads the next build index, or the Demo scene when dManager reports
	/// the demo is over or fails InitStartTime.
	/// </summary>
	IEnumerator LoadNextLevel () {
		yield return new WaitForSeconds(1.0f);
		czas = Time.timeSinceLevelLoad / duration;
		fade_in = true;
		go = true;
		yield return new WaitForSeconds(duration);
		fade_in = false;
		yield return new WaitForSeconds(czas_wyswietlania);
		fade_out = true;
		yield return new WaitForSeconds (duration);
		fade_out = false;
		if(Application.loadedLevelName == "(00)Logo Play Shop" || !dManager){
			Application.LoadLevel(Application.loadedLevel + 1);
		} else {
			if(dManager.InitStartTime()){
				if(!dManager.IsDemoOver()){
					Application.LoadLevel(Application.loadedLevel + 1);
				} else {
					Application.LoadLevel("Demo");
				}
			} else {
				Application.LoadLevel("Demo");
			}
		}
	}
}
