// Stand-in for the server-time plug-in: GetServerTime asks the URL (a real request through WWW)
// and, when that fails or gives no time, takes this machine's clock.
using System;
using System.Collections;
using System.Globalization;
using System.Text.RegularExpressions;
using UnityEngine;

public static class EZ_Time {
	public static DateTime myDateTime;
	public static bool isReady;

	public static IEnumerator GetServerTime (string url) {
		WWW www = new WWW(url);
		yield return www;
		DateTime parsed;
		Match m = www.error == null ? Regex.Match(www.text, @"\d{4}-\d{2}-\d{2}[ T]\d{2}:\d{2}:\d{2}") : Match.Empty;
		if (m.Success && DateTime.TryParse(m.Value, CultureInfo.InvariantCulture, DateTimeStyles.None, out parsed)) {
			myDateTime = parsed;
		} else {
			Debug.Log("EZ_Time: server time not read (" + (www.error ?? "no time in the answer") + "), using this machine's clock");
			myDateTime = DateTime.Now;
		}
		isReady = true;
	}
}
