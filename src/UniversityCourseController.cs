/*
 * In Awake, fills a course card's name, price, hours, icon and requirement labels from inspector
 * values. CompareRequirements enables the sign-up button only if the active pony has no current
 * course, meets every stat requirement, can pay the price and does not already hold the course's
 * occupation.
 */
using UnityEngine;

public class UniversityCourseController : MonoBehaviour {
	
	public UILabel courseNameLabel;
	public UILabel coursePriceLabel;
	public UILabel courseHoursLabel;
	public UILabel courseRequirementsLabel;
	
	public UIButton courseSignUp;
	
	public string iconName;
	
	public PWGlobal.OccupationType occ;
	
	public int coursePrice = 0;
	public int courseHoursAmount = 0;
	
	public Requirements[] requirements;
	
	public void Awake(){
		
		// occ, cast to int, indexes PWGlobal.Occupation to get the localization key.
		courseNameLabel.text = Localization.Get(PWGlobal.Occupation[(int)occ]);
			
		coursePriceLabel.text = Localization.Get("SHOP_PRICE") + " " + coursePrice;
		
		courseHoursLabel.text = Localization.Get("NUMBER_OF_HOURS") + " " + courseHoursAmount;
		
		this.transform.FindChild("Icon").GetComponent<UISprite>().spriteName = iconName;
		
		// With no requirements the label is left as it is in the scene.
		if(requirements.Length > 0){
		
			courseRequirementsLabel.text = Localization.Get("BUILDING_UNIVERSITY_REQUIREMENTS") + ":";
			
			for (int i = 0; i < requirements.Length; i++) {
				 courseRequirementsLabel.text += "\n";
				// The key is "STAT_" plus the enum name, so StatType.KNOWLEDGE gives
				// "STAT_KNOWLEDGE", and each requirement goes on its own line, such as "...: 50".
				courseRequirementsLabel.text += Localization.Get("STAT_" + requirements[i].requirement) + ": " + requirements[i].value;
			}
			
		}
		 
	}
	

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public void CompareRequirements(){
		
		if(DataManager.instance.gc.ponies[DataManager.instance.gc.info.activePony].currentCourse == -1){
			// The button starts enabled and each failed check turns it off; the first unmet
			// requirement returns at once, skipping the money and occupation checks.
			courseSignUp.isEnabled = true;
			
			for (int i = 0; i < requirements.Length; i++) {
				
				if(!CompareState(i)){
					courseSignUp.isEnabled = false;
					return;
				}
			}
			
			// A price equal to the current money still passes.
			if(coursePrice > DataManager.instance.gc.info.money){
				courseSignUp.isEnabled = false;
			}
			
			if(DataManager.instance.gc.ponies[DataManager.instance.gc.info.activePony].occupationsArray.Contains((int)occ)){
				courseSignUp.isEnabled = false;
			}
			
		}else{
			courseSignUp.isEnabled = false;
		}
		
	}
	
	private bool CompareState(int i){
		
		// Only beauty, condition, knowledge and sociability are checked; any other stat fails the
		// requirement.
		switch(requirements[i].requirement){
			case PWGlobal.StatType.KNOWLEDGE:
				// A stat exactly equal to the required value passes.
				if(DataManager.instance.gc.ponies[DataManager.instance.gc.info.activePony].knowledge >= requirements[i].value){
					return true;
				}else{
					return false;
				}
			case PWGlobal.StatType.BEAUTY:
				if(DataManager.instance.gc.ponies[DataManager.instance.gc.info.activePony].beauty >= requirements[i].value){
					return true;
				}else{
					return false;
				}
			case PWGlobal.StatType.CONDITION:
				if(DataManager.instance.gc.ponies[DataManager.instance.gc.info.activePony].condition >= requirements[i].value){
					return true;
				}else{
					return false;
				}
			case PWGlobal.StatType.SOCIABILITY:
				if(DataManager.instance.gc.ponies[DataManager.instance.gc.info.activePony].sociability >= requirements[i].value){
					return true;
				}else{
					return false;
				}
		}
		
		return false;
		
	}
	
}
