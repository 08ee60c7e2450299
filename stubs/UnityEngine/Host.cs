// Not the engine's: the stand-in's own static entry, with which the example and the tests do the host's
// part. It holds the build order of scenes with a builder each, loads them and runs frames as the
// engine does (Awake, Start, Update, coroutines, messages, level loads at the frame's end, quitting).
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine {

	public static class Host {
		private class Routine {
			public MonoBehaviour owner;
			public IEnumerator body;
			public float resumeAt;
			public int steppedIn;
			public bool endOfFrame;
		}

		public static readonly List<KeyValuePair<string, Action>> scenes = new List<KeyValuePair<string, Action>>();
		public const float frameTime = 0.1f;
		public static bool quitted;
		internal static readonly List<GameObject> objects = new List<GameObject>();
		private static readonly List<Routine> routines = new List<Routine>();
		internal static int pendingLevel = -1;
		internal static bool quitCancelled;
		private static bool building;
		private static float now;
		private static int frameCount;

		// Starts afresh: no scenes, no objects, and the data folder behind persistentDataPath.
		public static void Reset(string dataPath){
			foreach(GameObject o in objects){
				DestroyObject(o);
			}
			objects.Clear();
			routines.Clear();
			scenes.Clear();
			pendingLevel = -1;
			quitted = false;
			Directory.CreateDirectory(dataPath);
			Application.persistentDataPath = dataPath;
		}

		public static void AddScene(string name, Action build){
			scenes.Add(new KeyValuePair<string, Action>(name, build));
		}

		// Unloads what was not kept, builds the scene, then wakes its objects once all their fields are set.
		public static void Load(int index){
			pendingLevel = -1;
			foreach(GameObject o in objects.ToArray()){
				if(!Kept(o.transform)){
					DestroyObject(o);
				}
			}
			objects.RemoveAll(o => o.destroyed);
			routines.RemoveAll(r => !r.owner);
			Application.loadedLevel = index;
			Application.loadedLevelName = scenes[index].Key;
			Time.timeSinceLevelLoad = 0;
			building = true;
			scenes[index].Value();
			building = false;
			Awaken();
		}

		public static void Frame(){
			Time.deltaTime = frameTime;
			Time.timeSinceLevelLoad += frameTime;
			now += frameTime;
			frameCount++;
			foreach(MonoBehaviour b in Running()){
				if(!b.started){
					b.started = true;
					b.Call("Start");
				}
			}
			foreach(MonoBehaviour b in Running()){
				if(b.started && b.enabled && !b.destroyed){
					b.Call("Update");
				}
			}
			foreach(Routine r in routines.ToArray()){
				if(!r.endOfFrame && r.resumeAt <= now && r.steppedIn < frameCount){
					Step(r);
				}
			}
			foreach(Routine r in routines.ToArray()){
				if(r.endOfFrame){
					Step(r);
				}
			}
			if(pendingLevel >= 0){
				Load(pendingLevel);
			}
		}

		// Sends a message by name to every active object, as the engine does with OnApplicationFocus.
		public static void Send(string message, object value = null){
			foreach(GameObject o in objects.ToArray()){
				if(o.activeInHierarchy){
					o.SendMessage(message, value);
				}
			}
		}

		public static GameObject Find(string name){
			return objects.Find(o => !o.destroyed && o.name == name);
		}

		internal static void Quit(){
			quitCancelled = false;
			Send("OnApplicationQuit");
			quitted = !quitCancelled;
		}

		internal static void StartRoutine(MonoBehaviour owner, IEnumerator body){
			Routine r = new Routine();
			r.owner = owner;
			r.body = body;
			routines.Add(r);
			Step(r);
		}

		private static void Step(Routine r){
			if(!r.owner){
				routines.Remove(r);
				return;
			}
			r.endOfFrame = false;
			r.steppedIn = frameCount;
			if(!r.body.MoveNext()){
				routines.Remove(r);
				return;
			}
			WaitForSeconds wait = r.body.Current as WaitForSeconds;
			r.resumeAt = wait != null ? now + wait.seconds : now;
			r.endOfFrame = r.body.Current is WaitForEndOfFrame;
		}

		internal static void Awaken(){
			if(building){
				return;
			}
			foreach(GameObject o in objects.ToArray()){
				foreach(Component c in o.components.ToArray()){
					MonoBehaviour b = c as MonoBehaviour;
					if(b != null && !b.awoken && !b.destroyed && o.activeInHierarchy){
						b.awoken = true;
						b.Call("Awake");
					}
				}
			}
		}

		internal static void DestroyObject(GameObject go){
			go.destroyed = true;
			foreach(Component c in go.components){
				c.destroyed = true;
			}
			foreach(GameObject o in objects.ToArray()){
				if(!o.destroyed && (object)o.transform.parent == go.transform){
					DestroyObject(o);
				}
			}
		}

		private static bool Kept(Transform t){
			return t.gameObject.kept || (t.parent && Kept(t.parent));
		}

		private static List<MonoBehaviour> Running(){
			List<MonoBehaviour> running = new List<MonoBehaviour>();
			foreach(GameObject o in objects.ToArray()){
				if(o.activeInHierarchy){
					foreach(Component c in o.components){
						MonoBehaviour b = c as MonoBehaviour;
						if(b != null && b.enabled && b.awoken){
							running.Add(b);
						}
					}
				}
			}
			return running;
		}
	}
}
