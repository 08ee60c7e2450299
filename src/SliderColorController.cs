/*
 * Tints the slider's Foreground sprite from red through yellow to green as the value rises.
 */
using UnityEngine;

public class SliderColorController : MonoBehaviour {
	
	private UISlider slider;
	private UISprite foreground;
	
	void Awake(){
		
		slider = this.gameObject.GetComponent<UISlider>();
		foreground = this.transform.FindChild("Foreground").gameObject.GetComponent<UISprite>();
		
	}

	// Use this for initialization
	void Start () {
			
	}
	
	// Update is called once per frame
	void Update () {
	
		if(foreground != null){
			int color = (int)(slider.value * 10);
			// For value 0.3, color is 3: red = 7 * 0.2 clamped to 1, green = 1 - 2 * 0.2 = 0.6;
			// for 0.8, red = 0.4 and green = 1.
			foreground.color = new Color(Mathf.Clamp((10 - color) * 0.2f,0,1),Mathf.Clamp(1 - Mathf.Clamp(5 - color,0,5) * 0.2f,0,1),0,1);
		}
		
	}
}
