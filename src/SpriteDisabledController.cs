/*
 * Swaps the sprite to its own name plus "_grey" while the parent's UIButton is disabled, and back
 * when it is enabled.
 */
using UnityEngine;

public class SpriteDisabledController : MonoBehaviour {
	
	private string normalSpriteName;
	private string disabledSpriteName;

	private UISprite sprite;
	private UIButton button;

	void Awake(){
		
		this.sprite = this.GetComponent<UISprite>();
		this.button = this.transform.parent.gameObject.GetComponent<UIButton>();
		
	}
	
	// Use this for initialization
	void Start () {

		// The name the sprite has at Start is taken as the normal one, so it must be the enabled
		// look at that moment.
		this.normalSpriteName = this.sprite.spriteName;
		this.disabledSpriteName = this.normalSpriteName + "_grey";

	}
	
	// Update is called once per frame
	void Update () {
		
		if(button.isEnabled){
		
			// Because only these two exact names are compared, a sprite renamed to anything else
			// is left alone.
			if(sprite.spriteName == disabledSpriteName){
				sprite.spriteName = normalSpriteName;
			}
			
		}else{
			
			if(sprite.spriteName == normalSpriteName){
				sprite.spriteName = disabledSpriteName;
			}
		
		}

	}
}
