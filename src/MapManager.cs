/*
 * Shows a scene-specific minimap with a marker that follows the pony. The panel's TweenScale
 * toggles the map, and TweenScaleFinished updates the state once the tween ends.
 */
using UnityEngine;

public class MapManager : MonoBehaviour {

	public static MapManager instance;

	public bool map;
	public UIPanel panel;
	public GameObject pony;
	public GameObject mapPoint;
	public UITexture currentMap;
	public Texture2D[] maps;
	public GameObject[] mapsContent;
	public float mapSize = 400f;
	public float worldSize = 50f;
	
	private float multiplier;
	private float posX;
	private float posY;

	private TweenScale ts;
	private bool tween;
	
	void Awake(){
		instance = this;
		map = false;
		ts = panel.gameObject.GetComponent<TweenScale>();
	}

	void Start(){
		// Converts world units to map units; the defaults give 400 / 50 = 8.
		multiplier = mapSize / worldSize;
		if(Application.loadedLevelName == PWGlobal.Location[PWGlobal.LocationType.CITY.ToString()]){
			currentMap.mainTexture = maps[0];
			mapsContent[0].SetActive(true);
		} else if(Application.loadedLevelName == PWGlobal.Location[PWGlobal.LocationType.PARK.ToString()]){
			currentMap.mainTexture = maps[1];
			mapsContent[1].SetActive(true);
		} else if(Application.loadedLevelName == PWGlobal.Location[PWGlobal.LocationType.EC.ToString()]){
			currentMap.mainTexture = maps[2];
			mapsContent[2].SetActive(true);
		} else if(Application.loadedLevelName == PWGlobal.Location[PWGlobal.LocationType.PONDS.ToString()]){
			currentMap.mainTexture = maps[3];
			mapsContent[3].SetActive(true);
		} else if(Application.loadedLevelName == PWGlobal.Location[PWGlobal.LocationType.FOREST.ToString()]){
			currentMap.mainTexture = maps[4];
			mapsContent[4].SetActive(true);
		}
	}
	
	void Update () {
		if(!pony) {
			return;
		}
		// World x and z map to the marker's x and y. Example: a pony at x = 10 gives posX 80 and a
		// marker at 40.
		posX = pony.transform.position.x * multiplier;
		posY = pony.transform.position.z * multiplier;
		mapPoint.transform.localPosition = new Vector2(posX / 2, posY / 2);
	}

	public void ToggleMap(){
		// Calls made while a tween runs are ignored until TweenScaleFinished clears tween.
		if(!tween){
			ts.Toggle();
			tween = true;
		}
	}

	public void TweenScaleFinished(){
		// map flips only when the tween ends, so it always reflects the finished state.
		map = !map;
		tween = false;
		if(map){
			InterfaceManager.instance.EndTransition();
		} else {
			InterfaceManager.instance.FinishedHidingWindow();
		}
	}
}
