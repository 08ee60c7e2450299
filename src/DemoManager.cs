using UnityEngine;
using System;
using System.Globalization;

/// <summary>
/// The demo's trial period, counted from the first start recorded in the prefs store.
/// </summary>
public class DemoManager : MonoBehaviour {

	public int demoPeriodInDays = 30;

	private DateTime startTime;

	/// <summary>
	/// Records the first start; false when the record can't be read or lies in the future.
	/// </summary>
	public bool InitStartTime(){
		if(!PreviewLabs.PlayerPrefs.HasKey("DemoStartTime")){
			PreviewLabs.PlayerPrefs.SetString("DemoStartTime", DateTime.Now.ToString("o"));
			PreviewLabs.PlayerPrefs.Flush();
		}
		if(!DateTime.TryParse(PreviewLabs.PlayerPrefs.GetString("DemoStartTime"), CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind, out startTime)){
			return false;
		}
		return startTime <= DateTime.Now;
	}

	public bool IsDemoOver(){
		return DateTime.Now > startTime.AddDays(demoPeriodInDays);
	}
}
