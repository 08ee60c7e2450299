using UnityEngine;

public class PWUtilities {

	public static bool IsMobile(){
		return Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer;
	}

	/// <summary>
	/// The look as one string of the pony's look fields, in a fixed order.
	/// </summary>
	public static string CreateCustomizedPonyLook(Pony p){
		return string.Join(",", p.sex, p.fur, p.hair, p.tail, p.blanket, p.cilia, p.glasses, p.tattoo, p.eyes, p.furColor, p.hairColor, p.tailColor, p.glassesColor);
	}
}
