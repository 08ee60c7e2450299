/*
 * Runs the game clock, starting from the save's time and moving it forward every frame.
 */
using UnityEngine;
using System;

public class TimeManager : MonoBehaviour {

	public static TimeManager instance;
	public DateTime time;
	public int hours;
	// Game minutes that pass in one second.
	public float minutesPerSecond = 10f;

	private void Awake(){
		instance = this;
	}

	public void InitTime(){
		time = DataManager.instance.gc.info.time;
		hours = time.Hour;
	}

	private void Update(){
		// Ten game minutes per real second means one real minute advances the clock by 600
		// minutes, or 10 game hours.
		time = time.AddMinutes(Time.deltaTime * minutesPerSecond);
		hours = time.Hour;
	}
}
