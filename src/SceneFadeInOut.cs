using UnityEngine;
using System.Collections;

public class SceneFadeInOut : MonoBehaviour {

	public static SceneFadeInOut instance;
	public UITexture fade;
	public float fadeDuration = 1f;

	private void Awake(){
		instance = this;
	}

	/// <summary>
	/// Fades to black, then runs the LoadingManager method of that name.
	/// </summary>
	public void FadeToBlack(string method){
		StartCoroutine(Fade(method));
	}

	private IEnumerator Fade(string method){
		for(float t = 0; t < fadeDuration; t += Time.deltaTime){
			fade.color = new Color(0, 0, 0, t / fadeDuration);
			yield return null;
		}
		fade.color = new Color(0, 0, 0, 1);
		LoadingManager.instance.gameObject.SendMessage(method);
	}
}
