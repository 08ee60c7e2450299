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
	
		// The setting is already 0..1, so a setting of 1 gives full volume.
		audio.volume = SettingsManager.musicVolume;
	
	}
	
	void OnApplicationFocus(bool focusStatus) {
		
		if(focusStatus){
			// Only a focus loss before it mutes the music and stores the volume to restore.
			if(audio.mute) AudioListener.volume = prevSoundsVolume;
			audio.mute = false;
		}else{
			audio.mute = true;
			prevSoundsVolume = AudioListener.volume;
			AudioListener.volume = 0;
		}

	}
}
