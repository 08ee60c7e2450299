/*
 * Runs the game's scripts end to end without the engine's scene files. It points Host at a data
 * folder, registers the scene builders from Scenes and loads the first scene. If there is no save
 * it writes one, then steps through two scene changes to reach the farm, or stops if the demo has
 * ended. On the farm it prints the loaded state, changes a stat, sends the active pony through the
 * city teleport and prints the city on arrival. It then quits and reads the save file back from
 * disk.
 */
using System;
using System.IO;
using UnityEngine;

/// <summary>
/// Does the engine's part for the game: starts it at its first logo, lets it load the farm from the
/// save, changes a stat, walks the pony into a teleport to the city, and quits, printing each step.
/// </summary>
public static class Program {

	public static void Main(string[] args){
		// With no argument the folder is "game-data" under the working directory, made absolute so
		// every path printed below is absolute too.
		string dataPath = Path.GetFullPath(args.Length > 0 ? args[0] : "game-data");
		Host.Reset(dataPath);
		Scenes.Register();
		// Checked before the first scene loads, so "found" means the prefs file existed beforehand
		// rather than having been made by this run.
		bool prefsFound = File.Exists(Path.Combine(dataPath, "PlayerPrefs.txt"));
		Host.Load(0);
		Console.WriteLine("Scene {0}: prefs {1} in {2}: music {3}, sounds {4}; folders Save {5}, Avatars {6}", Application.loadedLevelName, prefsFound ? "found" : "written", dataPath,
			PreviewLabs.PlayerPrefs.GetInt("MusicVolume"), PreviewLabs.PlayerPrefs.GetInt("SoundVolume"),
			Directory.Exists(DataManager.SaveFolder()), Directory.Exists(Path.Combine(dataPath, "Avatars")));
		// The game id and the file checked below must name the same save; NewGame only runs when
		// that file is absent, and it sets gameIdToLoad itself.
		DataManager.gameIdToLoad = "0";
		if(!File.Exists(Path.Combine(DataManager.SaveFolder(), "0.xml"))){
			Scenes.NewGame();
			Console.WriteLine("New game written to {0}", Path.Combine(DataManager.SaveFolder(), "0.xml"));
		}

		// Two scene changes take the run past the logo scenes; if the demo period is over, the
		// second change lands on "Demo" instead of a location.
		NextScene();
		NextScene();
		Console.WriteLine("Demo started {0}", PreviewLabs.PlayerPrefs.GetString("DemoStartTime"));
		if(Application.loadedLevelName == "Demo"){
			Console.WriteLine("The demo is over.");
			return;
		}
		// Characters are made one per frame, so this waits for the flag the character loader sets
		// at its end, up to RunUntil's frame cap.
		Scenes.RunUntil(() => LocationManager.instance.areCharactersLoaded);
		Host.Frame();
		GameContainer gc = DataManager.instance.gc;
		Console.WriteLine("Save {0}: last location '{1}', game time {2}, money {3}, backpack items {4}", gc.gameId, gc.info.lastLocation, TimeManager.instance.time, gc.info.money, BackpackManager.instance.backpack.backpackItems.Count);
		for(int i = 0; i < LocationManager.instance.farmTerrains.Length; i++){
			if(LocationManager.instance.farmTerrains[i].activeSelf){
				Console.WriteLine("Farm terrain: {0}", LocationManager.instance.farmTerrains[i].name);
			}
		}
		// BuildManager names each scene object after its saved item, so the first item's name
		// finds it; with the save from NewGame this is the carrot bed, a plant, so it carries a
		// PlantGrowController.
		PlantGrowController plant = Host.Find(gc.buildedItems[0].name).GetComponent<PlantGrowController>();
		Console.WriteLine("Built: {0} ({1}) at {2}, planted {3:g}, ripe {4}", plant.name, plant.plantType, plant.transform.position, plant.startGrowTime, plant.ripePlant);
		// The characters list holds one object per pony at the same index, so activePony picks
		// both the save entry and the scene object.
		Console.WriteLine("{0} placed at {1}", CharactersManager.instance.characters[gc.info.activePony].name, CharactersManager.instance.characters[gc.info.activePony].transform.position);
		PrintPony();

		LocationManager.instance.ChangeStat(PWGlobal.StatType.HUNGER, "sub", 30);
		Host.Frame();
		Console.WriteLine("ChangeStat(HUNGER, sub, 30):");
		PrintPony();

		// Teleports follow the exits table in Scenes, where the farm's only exit, index 0, leads
		// to the city.
		LocationTeleportController teleport = LocationTeleportsManager.instance.teleportControllers[0];
		GameObject player = CharactersManager.instance.characters[gc.info.activePony];
		player.transform.position = teleport.transform.position;
		Console.WriteLine("{0} walks into the teleport to {1}", player.name, teleport.levelToLoad);
		// The teleport's trigger handler is called directly with the player's collider, after the
		// player was moved onto the teleport, standing in for a physics contact.
		teleport.gameObject.SendMessage("OnTriggerEnter", player.GetComponent<Collider>());
		NextScene();
		Console.WriteLine("Faded to black; loading screen shown {0}", LoadingManager.instance.loadingScreen.activeSelf);
		Scenes.RunUntil(() => LocationManager.instance.areCharactersLoaded);
		Host.Frame();
		// The city scene built its own CharactersManager and characters, so the player is looked
		// up again; the farm's object is no longer the one in play.
		player = CharactersManager.instance.characters[DataManager.instance.gc.info.activePony];
		Console.WriteLine("Arrived from '{0}': {1} at {2} facing {3}; loading screen shown {4}, clouds stopped at {5}; map {6}, AI ponies {7}, {8}",
			DataManager.instance.gc.info.lastLocation, player.name, player.transform.position, player.transform.eulerAngles,
			LoadingManager.instance.loadingScreen.activeSelf, LoadingManager.instance.clouds.cloudsTP[0].transform.localPosition, MapManager.instance.currentMap.mainTexture.name, AIManager.instance.ponies[0].name, AIManager.instance.ponies[1].name);
		PrintPony();

		Console.WriteLine("Quit");
		Application.Quit();
		Scenes.RunUntil(() => Host.quitted);
		// The file is read back rather than gc being reused, so the printed values are the ones
		// actually written to disk.
		gc = (GameContainer)XmlSerializationHelper.DeserializeObject(XmlSerializationHelper.LoadXML(DataManager.SaveFolder(), "0.xml"), typeof(GameContainer));
		Console.WriteLine("Saved {0}: last location '{1}', game time {2}, {3} hunger {4} at {5}", Path.Combine(DataManager.SaveFolder(), "0.xml"),
			gc.info.lastLocation, gc.info.time, gc.ponies[0].name, gc.ponies[0].hunger, gc.ponies[0].position);
	}

	/// <summary>
	/// Remembers the current scene index and runs frames until it changes; if it does not change
	/// within RunUntil's 1000 frames, the same scene's name is printed.
	/// </summary>
	private static void NextScene(){
		int level = Application.loadedLevel;
		Scenes.RunUntil(() => Application.loadedLevel != level);
		Console.WriteLine("Scene {0}", Application.loadedLevelName);
	}

	/// <summary>
	/// Reads the active pony from the save data in DataManager, not from its scene object, plus the
	/// mood icon sprite shown in the interface.
	/// </summary>
	private static void PrintPony(){
		Pony p = DataManager.instance.gc.ponies[DataManager.instance.gc.info.activePony];
		Console.WriteLine("  {0}: hunger {1}, energy {2}, look {3}, health {4}, mood {5}, icon {6}", p.name, p.hunger, p.energy, p.look, p.health, p.mood, InterfaceManager.instance.moodIcon.spriteName);
	}
}
