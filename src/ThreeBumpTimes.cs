/*
 * Holds sprite renderers, a counter and a score value for a bumper group, and takes the shared
 * Score from GameMaster at Start.
 */
using UnityEngine;

public class ThreeBumpTimes : MonoBehaviour
{
	public SpriteRenderer[] sps;
	public int count = 0;
	public int score = 3000;
	public Score sc;

	void Start ()
	{
		sc = GameMaster.Instance.sc;
	}
}
