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

	void Start() {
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
			TimeSpan timespan = DateTime.Now.TimeOfDay;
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
	/// lldh is found in Start, so this must not run before Start, or lldh is still null.
	/// </summary>
	public void ActiveClock() {
		canActive=true;
		lldh.canActive = true;
	}
}
