// Stand-in for the Unity engine's static services (Application, Time, Screen, Cursor, AudioListener):
// a plain replacement written for this project, not the engine's code. Host sets what they report.
namespace UnityEngine {

	public enum RuntimePlatform { LinuxPlayer, Android, IPhonePlayer }

	public enum CursorMode { Auto }

	public static class Application {
		public static int loadedLevel { get; internal set; }
		public static string loadedLevelName { get; internal set; }
		public static string persistentDataPath { get; internal set; }
		public static RuntimePlatform platform { get; internal set; }

		// As in the engine, the level is loaded at the end of the frame.
		public static void LoadLevel(int index){ Host.pendingLevel = index; }
		public static void LoadLevel(string name){ Host.pendingLevel = Host.scenes.FindIndex(s => s.Key == name); }

		public static void Quit(){ Host.Quit(); }
		public static void CancelQuit(){ Host.quitCancelled = true; }
	}

	public static class Time {
		public static float deltaTime { get; internal set; }
		public static float timeSinceLevelLoad { get; internal set; }
	}

	public static class Screen {
		public static int width = 1280;
		public static int height = 720;
		public static bool showCursor = true;
	}

	// There is no pointer to draw here; the cursor's texture is only kept.
	public static class Cursor {
		public static Texture2D texture;

		public static void SetCursor(Texture2D texture, Vector2 hotspot, CursorMode mode){ Cursor.texture = texture; }
	}

	public static class AudioListener {
		public static float volume = 1f;
	}
}
