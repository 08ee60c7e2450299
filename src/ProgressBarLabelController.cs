using UnityEngine;

public class ProgressBarLabelController : MonoBehaviour {
	
	public bool globalStat;
	
	private UILabel label;

	// Use this for initialization
	void Awake () {
		
		label = this.GetComponent<UILabel>();
		
	}
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	public void RefreshValue(){
		
		// current is set only while NGUI runs a progress bar's change notification, so this does
		// nothing at other times.
		if(UIProgressBar.current){
			
			if(!globalStat){
				
				// The value from 0 to 1 is shown as a percent (0.5 gives 50%); global stats are
				// shown out of 1000 (0.25 gives 250/1000).
				label.text = UIProgressBar.current.value * 100 + "%";
				
			}else{
				
				label.text = UIProgressBar.current.value * 1000 + "/1000";
							
			}	
			
			
		}
		
	}
}
