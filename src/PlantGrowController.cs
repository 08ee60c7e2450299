/*
 * Tracks one plant's growth: Plant or PickUpPlant records the start time from TimeManager, and
 * once characters are loaded Update checks whether a planted, unripe plant has passed its end
 * time. A ripe plant shows plant with its active state set opposite to startState. Growth length
 * depends on the plant type and on farm buildings counted in DataManager's save data, and
 * GetAmount returns the harvest size.
 */
using UnityEngine;
using System;

public class PlantGrowController : MonoBehaviour {

	public PWGlobal.PlantType plantType;
	public DateTime startGrowTime = new DateTime();
	
	private DateTime endGrowTime = new DateTime();
	
	public int planted;
	public int ripePlant;
	
	public GameObject plant;
	public bool startState;
	
	public int amount = 5;
	public int growTimeInDays = 1;
	

	// Use this for initialization
	void Start () {
	
		// Mushrooms start ripe whatever value ripePlant held before Start.
		if(plantType == PWGlobal.PlantType.MUSHROOM){
			ripePlant = 1;
		}
		
		this.Init();
		
	}
	
	public void Init(){
		
		if(ripePlant == 1){
			// Ripe means plant is active as !startState; PickUpPlant sets it back to startState.
			plant.SetActive(!startState);
		}
	}
	
	// Update is called once per frame
	void Update () {
	
		if(LocationManager.instance.areCharactersLoaded && ripePlant == 0 && planted == 1){
			CheckIfIsRipe();
		}
		
	}
	
	private void CheckIfIsRipe(){
		
		// The end time is rebuilt from startGrowTime on every call, so the AddDays below do not
		// pile up across frames.
		endGrowTime = startGrowTime;
		
		if(plantType == PWGlobal.PlantType.PUMPKIN || plantType == PWGlobal.PlantType.CARROT || plantType == PWGlobal.PlantType.CABBAGE || plantType == PWGlobal.PlantType.TOMATO || plantType == PWGlobal.PlantType.PEA){
			
			if(DataManager.instance.gc.info.composterCount > 0){
				// With growTimeInDays 1 and a composter, the end time equals the start time, so
				// the crop ripens as soon as the current time passes planting time.
				endGrowTime = endGrowTime.AddDays(growTimeInDays - 1);
			}else{
				endGrowTime = endGrowTime.AddDays(growTimeInDays);
			}
			
		}else if(plantType == PWGlobal.PlantType.APPLE || plantType == PWGlobal.PlantType.PEAR || plantType == PWGlobal.PlantType.PEACH || plantType == PWGlobal.PlantType.MUSHROOM){
			
			endGrowTime = endGrowTime.AddDays(growTimeInDays);
			
		}else if(plantType == PWGlobal.PlantType.KAISER){
			
			if(DataManager.instance.gc.info.windmillCount > 0){
				endGrowTime = endGrowTime.AddDays(growTimeInDays);
			}else{
				// KAISER without a windmill returns before the comparison and never ripens; types
				// not listed keep endGrowTime equal to startGrowTime.
				return;
			}
			
		}
		
		// Ripens only when the current time is strictly later than the end time.
		if(DateTime.Compare(TimeManager.instance.time,endGrowTime) > 0){
			
			plant.SetActive(!startState);
			ripePlant = 1;
			
		}
		
	}
	
	public void Plant(){
		
		startGrowTime = TimeManager.instance.time;
		planted = 1;
		
	}
	
	public void PickUpPlant(){
		
		// Regrowth counts from the harvest time, and a picked mushroom, never planted, counts as
		// planted from now on so that it regrows.
		startGrowTime = TimeManager.instance.time;
		planted = 1;
		plant.SetActive(startState);
		ripePlant = 0;
		
	}
	
	public int GetAmount(){
		
		int tempAmount = amount;
		
		if(plantType == PWGlobal.PlantType.PUMPKIN || plantType == PWGlobal.PlantType.CARROT || plantType == PWGlobal.PlantType.CABBAGE || plantType == PWGlobal.PlantType.TOMATO || plantType == PWGlobal.PlantType.PEA){
			if(DataManager.instance.gc.info.wellCount > 0){
				// For example, amount 5 with a well gives 7.
				tempAmount += 2;
			}
		}
		
		return tempAmount;
		
	}
}
