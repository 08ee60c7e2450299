/*
 * Once characters are loaded, checks each frame whether the active pony is asleep or showering.
 * The button is enabled and its Checkmark child shown while the pony is neither, and both are
 * turned off when either flag is 1. The checkmark's visibility serves as the stored state, so the
 * button is changed only when that state has to flip.
 */
using UnityEngine;

public class SpeedButtonController : MonoBehaviour {
	
	private UIButton button;
	private GameObject checkmark;

	// Use this for initialization
	void Start () {
	
		button = this.GetComponent<UIButton>();
		checkmark = this.transform.FindChild("Checkmark").gameObject;
	
	}
	
	// Update is called once per frame
	void Update () {
	
		if(LocationManager.instance.areCharactersLoaded){
		
			if(DataManager.instance.gc.ponies[DataManager.instance.gc.info.activePony].sleeping == 0 && DataManager.instance.gc.ponies[DataManager.instance.gc.info.activePony].takingShower == 0 && !checkmark.activeInHierarchy){
		
				button.isEnabled = true;
				checkmark.SetActive(true);
			
			}else if(DataManager.instance.gc.ponies[DataManager.instance.gc.info.activePony].sleeping == 1 || DataManager.instance.gc.ponies[DataManager.instance.gc.info.activePony].takingShower == 1){
				
				if(checkmark.activeInHierarchy){
				
					button.isEnabled = false;
					checkmark.SetActive(false);
				
				}
				
			}
			
		}
		
	}
}
