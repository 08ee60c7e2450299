public class ProfilesManager {

	// -1 while no profile is chosen.
	public static int currentSelectedIndex = -1;
}
