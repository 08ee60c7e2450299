/// <summary>
/// Settings in play, set from the prefs store by the first logo scene.
/// </summary>
public class SettingsManager {

	public static float musicVolume;
	public static int guiColor;
}
