using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine stand-in's state is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts the engine afresh on a new data folder, with the example's scenes.
/// </summary>
public abstract class GameTest {

	protected GameTest(){
		Host.Reset(Path.Combine(Path.GetTempPath(), "game-tests", Guid.NewGuid().ToString("N")));
		Directory.CreateDirectory(DataManager.SaveFolder());
		Scenes.Register();
		DataManager.gameIdToLoad = null;
	}

	protected static string Scene(PWGlobal.LocationType type){
		return PWGlobal.Location[type.ToString()];
	}

	protected static void Load(string scene){
		Host.Load(Host.scenes.FindIndex(s => s.Key == scene));
	}

	/// <summary>
	/// Writes the example's new game, changed by edit, and plays the location until its characters
	/// are loaded and their mood is set.
	/// </summary>
	protected static GameContainer Play(PWGlobal.LocationType type, Action<GameContainer> edit = null){
		GameContainer gc = Scenes.NewGame();
		if(edit != null){
			edit(gc);
			XmlSerializationHelper.CreateXML(XmlSerializationHelper.SerializeObject(gc, typeof(GameContainer)), DataManager.SaveFolder(), gc.gameId + ".xml");
		}
		Load(Scene(type));
		Scenes.RunUntil(() => LocationManager.instance.areCharactersLoaded);
		Host.Frame();
		return DataManager.instance.gc;
	}

	protected static GameContainer Saved(){
		return (GameContainer)XmlSerializationHelper.DeserializeObject(XmlSerializationHelper.LoadXML(DataManager.SaveFolder(), "0.xml"), typeof(GameContainer));
	}

	protected static Pony Active { get { return DataManager.instance.gc.ponies[DataManager.instance.gc.info.activePony]; } }

	protected static GameObject Player { get { return CharactersManager.instance.characters[DataManager.instance.gc.info.activePony]; } }

	protected static T Find<T>(string name) where T : Component {
		return Host.Find(name).GetComponent<T>();
	}
}
