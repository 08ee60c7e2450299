using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Puts the saved built items on the farm and writes them back into the save.
/// </summary>
public class BuildManager : MonoBehaviour {

	public static BuildManager instance;
	// The item being placed, not yet built.
	public GameObject currentGo;
	// Built items of this category are plants, and item is their PWGlobal.PlantType.
	public int plantCategory = 2;

	private List<GameObject> buildedItems = new List<GameObject>();

	private void Awake(){
		instance = this;
	}

	public void LoadBuildedItems(){
		foreach(BuildedItem b in DataManager.instance.gc.buildedItems){
			GameObject go = new GameObject(b.name);
			go.transform.position = b.position;
			go.transform.eulerAngles = b.rotation;
			go.transform.localScale = b.scale;
			if(b.category == plantCategory){
				GameObject plant = new GameObject("Plant");
				plant.transform.parent = go.transform;
				PlantGrowController pgc = go.AddComponent<PlantGrowController>();
				pgc.plant = plant;
				plant.SetActive(pgc.startState);
				pgc.plantType = (PWGlobal.PlantType)b.item;
				pgc.startGrowTime = b.startGrowTime;
				pgc.planted = b.planted;
				pgc.ripePlant = b.ripePlant;
				pgc.Init();
			}
			buildedItems.Add(go);
		}
	}

	public void SaveBuildedItems(){
		for(int i = 0; i < buildedItems.Count; i++){
			BuildedItem b = DataManager.instance.gc.buildedItems[i];
			b.position = buildedItems[i].transform.position;
			b.rotation = buildedItems[i].transform.eulerAngles;
			b.scale = buildedItems[i].transform.localScale;
			PlantGrowController pgc = buildedItems[i].GetComponent<PlantGrowController>();
			if(pgc){
				b.startGrowTime = pgc.startGrowTime;
				b.planted = pgc.planted;
				b.ripePlant = pgc.ripePlant;
			}
		}
	}

	public void DestroyCurrentGo(){
		if(currentGo){
			Destroy(currentGo);
		}
	}
}
