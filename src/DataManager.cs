using UnityEngine;
using System.IO;

/// <summary>
/// Holds the save in play (gc) and reads and writes it as Save/&lt;game id&gt;.xml under
/// persistentDataPath, the folder that LogoManager makes.
/// </summary>
public class DataManager : MonoBehaviour {

	public static DataManager instance;
	public static string gameIdToLoad;
	public GameContainer gc;

	private void Awake(){
		instance = this;
	}

	public static string SaveFolder(){
		return Application.persistentDataPath + Path.DirectorySeparatorChar + "Save";
	}

	public void LoadGame(){
		gc = (GameContainer)XmlSerializationHelper.DeserializeObject(XmlSerializationHelper.LoadXML(SaveFolder(), gameIdToLoad + ".xml"), typeof(GameContainer));
	}

	/// <summary>
	/// Records the location being left and the game time, which the next location reads on arrival.
	/// </summary>
	public void SaveGame(){
		gc.info.lastLocation = Application.loadedLevelName;
		gc.info.time = TimeManager.instance.time;
		XmlSerializationHelper.CreateXML(XmlSerializationHelper.SerializeObject(gc, typeof(GameContainer)), SaveFolder(), gc.gameId + ".xml");
	}
}
