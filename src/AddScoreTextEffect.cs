using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The score popup prefab: callers write the points, a letter or a message into its label.
/// </summary>
public class AddScoreTextEffect : MonoBehaviour {
	public Text score;
}
