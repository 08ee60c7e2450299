using UnityEngine;

[RequireComponent(typeof(AudioSource))]
public class MusicController : MonoBehaviour {
	
	private static MusicController instance;
	
	public static MusicController GetInstance() { return instance; }

	void Awake () {
		
		AudioSource aS = this.GetComponent<AudioSource>();
		// Music ignores AudioListener.volume, so zeroing that on focus loss silences only other
		// sounds, and music is muted on its own.
		aS.ignoreListenerVolume = true;
		
		// Only the first instance survives scene loads, and copies placed in later scenes destroy
		// themselves.
		if(instance != null && instance != this){
				
			Destroy(this.gameObject);
			return;
		
		}else{
			
			instance = this;
			DontDestroyOnLoad(this.gameObject);
		
		}
	
	}
	private float prevSoundsVolume;
	
	void Update () {
	
		// The setting is divided by 5, so a setting of 5 gives full volume (1.0).
		audio.volume = SettingsManager.musicVolume / 5f;
	
	}
	
	void OnApplicationFocus(bool focusStatus) {
		
		if(focusStatus){
			audio.mute = false;
			AudioListener.volume = prevSoundsVolume;
		}else{
			audio.mute = true;
			prevSoundsVolume = AudioListener.volume;
			AudioListener.volume = 0;
		}

	}
}
