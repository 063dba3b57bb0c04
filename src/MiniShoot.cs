/*
 * Shows a bumper's score and fires projectiles from spawn points on request. Start copies the
 * score from the sibling Bumper2d. After that, Update writes this score back into it every frame
 * and refreshes the label and a fill bar.
 */
using UnityEngine;
using UnityEngine.UI;

public class MiniShoot : MonoBehaviour
{
	public Transform[] posShoots;
	public GameObject miniShoot;
	public float forceShoot = 100;
	public long score = 2;
	private Bumper2d bp;
	public AudioClip clip;
	public Text scoreT;
	private Score sc;
	public RectTransform scoreFill;

	void Start ()
	{
		sc = FindObjectOfType<Score> ();
		bp = GetComponent<Bumper2d> ();
		score = bp.score_ex;
		scoreT.text = "Current: " + score;
	}

	void Update ()
	{
		if (sc && scoreFill) {
			// The bar's x scale is the global score's share of maxValue.
			float scoreValue = (float)sc.score_ex / sc.maxValue;
			scoreFill.localScale = new Vector3 (scoreValue, 1, 1);
		}

		bp.score_ex = score;
		if (score < 1000000000) {
			scoreT.text = "Current: " + score;
		} else
			scoreT.text = RoundTextScore (score);
	}

	public void shoot (int i)
	{
		if (i < posShoots.Length) {
			if (clip) {
				Vector2 direction = posShoots [i].position - transform.position;
				direction.Normalize ();
				GameObject bullet = Instantiate (miniShoot, posShoots [i].position, Quaternion.identity);
				// The push runs along the unit vector from this object out to the spawn point.
				bullet.GetComponent<Rigidbody2D> ().AddForce (forceShoot * direction);
				GameMaster.Instance.sm.PlaySoundUnlimit (clip, GameMaster.Instance.sm.volumeSound);
			}
		}
	}

	string RoundTextScore (long sore)
	{
		string result = "0";
		// Only values above 99,999,999,999 are shortened: 123456789012 / 1000000000 = 123, giving
		// "123 B+".
		if (sore > 99999999999) {
			result = (sore / 1000000000).ToString ().Split (new string[]{ "\r\n", "." }, System.StringSplitOptions.RemoveEmptyEntries) [0] + " B+";
		} else
			result = sore + string.Empty;
		return result;
	}
}
