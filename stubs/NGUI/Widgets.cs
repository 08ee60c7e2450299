// Stand-in for the NGUI kit's widgets, progress bars and tweens: a plain replacement written for this
// project, not NGUI's code. Widgets keep what is set on them; there is nothing to draw.
using System;
using System.Collections.Generic;
using UnityEngine;

public class UIWidget : MonoBehaviour {
	public Color color = new Color(1, 1, 1, 1);
}

public class UILabel : UIWidget {
	public string text = string.Empty;
}

public class UISprite : UIWidget {
	public string spriteName;
}

public class UITexture : UIWidget {
	public Texture mainTexture;
}

public class UIButton : MonoBehaviour {
	public bool isEnabled = true;
}

public class UIPanel : MonoBehaviour {
}

public class UIProgressBar : MonoBehaviour {
	// Set only while the change callbacks run.
	public static UIProgressBar current;
	public List<Action> onChange = new List<Action>();
	private float mValue;

	public float value {
		get { return mValue; }
		set {
			value = Mathf.Clamp(value, 0, 1);
			if(value != mValue){
				mValue = value;
				current = this;
				foreach(Action callback in onChange){
					callback();
				}
				current = null;
			}
		}
	}
}

public class UISlider : UIProgressBar {
}

// A tween plays while it is enabled, and at its end it turns itself off and runs onFinished.
public class UITweener : MonoBehaviour {
	public float duration = 1f;
	public List<Action> onFinished = new List<Action>();
	protected float factor;
	private int direction = 1;

	protected void Update(){
		factor = Mathf.Clamp(factor + direction * Time.deltaTime / duration, 0, 1);
		Sample(factor);
		if(factor == (direction > 0 ? 1 : 0)){
			enabled = false;
			foreach(Action callback in onFinished){
				callback();
			}
		}
	}

	public void PlayForward(){
		direction = 1;
		enabled = true;
	}

	// Plays back towards the start when it has moved from it, forward otherwise.
	public void Toggle(){
		direction = factor > 0 ? -1 : 1;
		enabled = true;
	}

	public void ResetToBeginning(){
		factor = direction > 0 ? 0 : 1;
		Sample(factor);
	}

	protected virtual void Sample(float f){
	}
}

public class TweenPosition : UITweener {
	public Vector3 from;
	public Vector3 to;

	protected override void Sample(float f){
		transform.localPosition = from + (to - from) * f;
	}
}

public class TweenScale : UITweener {
	public Vector3 from = Vector3.one;
	public Vector3 to = Vector3.one;

	protected override void Sample(float f){
		transform.localScale = from + (to - from) * f;
	}
}
