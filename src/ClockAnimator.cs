using UnityEngine;
using System;

public class ClockAnimator : MonoBehaviour {
	const float
		hoursToDegrees = 360f / 12f,
		minutesToDegrees = 360f / 60f,
		secondsToDegrees = 360f / 60f;
	public DateTime time;
	public timeType timeType;
	public Transform hours, minutes, seconds;
	public bool analog;
	public bool canActive;
	private LuclacDongho lldh;

	// Found in Awake, so ActiveClock works from any other script's Start.
	void Awake() {
		lldh = FindObjectOfType<LuclacDongho>();
	}
	/// <summary>
	/// Analog mode sweeps the hands using fractional hours, minutes and seconds; otherwise they
	/// jump in whole units of the chosen clock.
	/// </summary>
	void Update() {
		if(!canActive) {
			return;
		}
		if(analog) {
			// time is kept as well: the cuckoo clock and the bumpers pay by its second.
			time = DateTime.Now;
			TimeSpan timespan = time.TimeOfDay;
			hours.localRotation = Quaternion.Euler(0, 0, (float)timespan.TotalHours * -hoursToDegrees);
			minutes.localRotation = Quaternion.Euler(0,0, (float)timespan.TotalMinutes * -minutesToDegrees);
			seconds.localRotation = Quaternion.Euler(0, 0, (float)timespan.TotalSeconds * -secondsToDegrees);
		} else {
			if (this.timeType == timeType.currentTime) {
				time = DateTime.Now;
			} else if (this.timeType == timeType.newYorkTime) {
				// Fixed UTC offsets with no daylight saving; the 20 s shifts are applied as
				// written.
				time = DateTime.UtcNow.AddHours(-5).AddSeconds(20);
			} else if (this.timeType == timeType.tokyoTime) {
				time = DateTime.UtcNow.AddHours(9).AddSeconds(-20);
			} else if (this.timeType == timeType.londonTime) {
				time = DateTime.UtcNow;
			}
			hours.localRotation = Quaternion.Euler(0,0,time.Hour * -hoursToDegrees);
			minutes.localRotation = Quaternion.Euler(0,0,time.Minute * -minutesToDegrees);
			seconds.localRotation = Quaternion.Euler(0,0,time.Second * -secondsToDegrees);
		}
	}
	/// <summary>
	/// lldh is found in Awake, so this may run from any Start.
	/// </summary>
	public void ActiveClock() {
		canActive=true;
		lldh.canActive = true;
	}
}
