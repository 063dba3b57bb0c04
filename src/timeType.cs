/// <summary>Which clock a ClockAnimator shows.</summary>
public enum timeType {
	currentTime,
	newYorkTime,
	tokyoTime,
	londonTime
}
