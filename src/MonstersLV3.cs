/*
 * Drives a level-3 monster that cycles through its sprites and counts ball hits. On the hit that
 * reaches numberColliderForCatch it holds the ball at its centre, records the catch in
 * PlayerPrefs, and advances the run's catch list in TRAVEL, which unlocks the x2, x4 and x6
 * multipliers and bonus balls in turn. Two seconds later DelayUpdate resets the LV3Maps display,
 * releases the ball and destroys the monster. LV3Maps.countCollider always shows how many hits
 * remain.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class MonstersLV3 : MonoBehaviour
{
	public Sprite[] sprites;
	private TRAVEL tv;
	private LV3Maps lv3maps;
	public float speedAnimation = 0.5f;
	private SpriteRenderer sp;
	private bool runAnimation = false;
	private int count = 0;
	public int numberColliderForCatch = 3;
	public int countCollider = 0;
	private Vector3 scale;
	private GameObject ball;
	private PluginJava pj;
	private Diepoint dp;

	// Use this for initialization
	void Start ()
	{
		dp = FindObjectOfType<Diepoint> ();
		pj = Camera.main.GetComponent<PluginJava> ();
		sp = GetComponent<SpriteRenderer> ();
		tv = FindObjectOfType<TRAVEL> ();
		lv3maps = FindObjectOfType<LV3Maps> ();
		this.scale = this.transform.localScale;
		// Remaining hits equal required minus taken. statusFillNumber stays 2 while this monster
		// lives, and DelayUpdate sets it back to 0.
		lv3maps.countCollider = numberColliderForCatch - countCollider;
		lv3maps.statusFillNumber = 2;
		// The bonus-ball count is capped at 3 each time a monster spawns.
		if (dp.isBallBonusCount > 3)
			dp.isBallBonusCount = 3;
	}

	// Update is called once per frame
	void Update ()
	{
		if (sprites.Length > 0) {
			// With speedAnimation 0.5 the period is 1 s. The frame advances once on entering the
			// second half, [0.5, 1), and runAnimation blocks further steps until time is back in
			// the first half. So there is one sprite step per period.
			if (Time.time % (2 * speedAnimation) > speedAnimation && !runAnimation) {
				if (count >= 0 && count < sprites.Length - 1) {
					count++;
				} else
					count = 0;
				sp.sprite = sprites [count];
				runAnimation = true;
			}
			if (Time.time % (2 * speedAnimation) < speedAnimation && runAnimation) {
				runAnimation = false;
			}
		}
	}

	void OnCollisionEnter2D (Collision2D col)
	{
		if (col.gameObject.tag == "Ball") {
			countCollider++;
			lv3maps.countCollider = numberColliderForCatch - countCollider;
			// The monster shrinks to half size as hit feedback, and DelayScale restores the saved
			// scale after 0.2 s.
			this.transform.localScale = 0.5f * this.scale;
			StartCoroutine (DelayScale ());

			// The test uses equality, so the capture runs on the one hit that brings the count to
			// the target.
			if (countCollider == numberColliderForCatch && tv) {

				lv3maps.percent.enabled = false;
				// The ball is pinned and stopped here. It stays kinematic until DelayUpdate
				// releases it.
				col.gameObject.transform.position = this.transform.position;
				col.gameObject.GetComponent<Rigidbody2D> ().isKinematic = true;
				col.gameObject.GetComponent<Rigidbody2D> ().angularVelocity = 0;
				col.gameObject.GetComponent<Rigidbody2D> ().velocity = Vector2.zero;
				this.ball = col.gameObject;
				if (lv3maps.explose) {
					GameObject newObject = Instantiate (lv3maps.explose, this.transform.position, Quaternion.identity);
					Destroy (newObject, 2);
				}
				// If the localized text lookup throws, the raw key is shown instead.
				try{
					tv.travel.text = LanguageDictionary.stringList ["CATCHED POKEMON"];
				}catch{
					Debug.Log("Error key: CATCHED POKEMON");
					tv.travel.text = "CATCHED POKEMON";
				}
				tv.travel.color = Color.cyan;
				// A per-monster counter records repeat catches. Only a monster's first catch
				// raises PokemonFound, the number of distinct monsters caught, which is posted to
				// the leaderboard when its id is non-empty.
				if (!PlayerPrefs.HasKey ("PokemonCatch_" + lv3maps.lv3Direct.currentMonster)) {
					if (PlayerPrefs.HasKey ("PokemonFound")) {
						PlayerPrefs.SetInt ("PokemonFound", PlayerPrefs.GetInt ("PokemonFound") + 1);
					} else
						PlayerPrefs.SetInt ("PokemonFound", 1);
					if (Googleid.leaderboard_top_catch_pokemon != null && Googleid.leaderboard_top_catch_pokemon != string.Empty)
						pj.AddScore (PlayerPrefs.GetInt ("PokemonFound"), Googleid.leaderboard_top_catch_pokemon);
					PlayerPrefs.SetInt ("PokemonCatch_" + lv3maps.lv3Direct.currentMonster, 1);
				} else {
					int tem = PlayerPrefs.GetInt ("PokemonCatch_" + lv3maps.lv3Direct.currentMonster) + 1;
					PlayerPrefs.SetInt ("PokemonCatch_" + lv3maps.lv3Direct.currentMonster, tem);
				}
				// The catch list's length picks the step: the first catch of the run enables x2,
				// the second x4 and the third x6. Each step grants one bonus ball, at most once
				// per flag. The third and later catches also add scoreCatch.
				if (tv.numberCatched.Count == 0 && tv.x2) {
					tv.sc.x2 = true;
					tv.x2.color = Color.cyan;

					if (dp && !tv.haveExrtaBallX2LV3) {
						dp.isBallBonusCount++;
						tv.haveExrtaBallX2LV3 = true;
					}
					tv.numberCatched.Add (lv3maps.lv3Direct.currentMonster);
					StartCoroutine (DelayUpdate ("FINDING POKEMON"));

					if (lv3maps) {
						lv3maps.lv3Direct.catchEm = false;
					}
				} else if (tv.numberCatched.Count == 1 && tv.x4) {
					tv.sc.x4 = true;
					if (dp && !tv.haveExrtaBallX4LV3) {
						dp.isBallBonusCount++;
						tv.haveExrtaBallX4LV3 = true;
					}
					tv.x4.color = Color.cyan;
					tv.numberCatched.Add (lv3maps.lv3Direct.currentMonster);
					StartCoroutine (DelayUpdate ("FINDING POKEMON"));
					if (lv3maps) {
						lv3maps.lv3Direct.catchEm = false;
					}
				} else if (tv.numberCatched.Count == 2 && tv.x6) {
					tv.sc.x6 = true;
					if (dp && !tv.haveExrtaBallX6LV3) {
						dp.isBallBonusCount++;
						tv.haveExrtaBallX6LV3 = true;
					}
					tv.x6.color = Color.cyan;
					tv.numberCatched.Add (lv3maps.lv3Direct.currentMonster);
					// From the third catch on, the HUD message switches to the score-bonus text.
					StartCoroutine (DelayUpdate ("FINDING SCORE PLUS"));
					tv.sc.AddScore (lv3maps.scoreCatch, lv3maps.gameObject.transform.position);

					if (lv3maps) {
						lv3maps.lv3Direct.catchEm = false;
					}
				} else if (tv.numberCatched.Count > 2) {
					tv.numberCatched.Add (lv3maps.lv3Direct.currentMonster);
					StartCoroutine (DelayUpdate ("FINDING SCORE PLUS"));
					tv.sc.AddScore (lv3maps.scoreCatch, lv3maps.gameObject.transform.position);

					if (lv3maps) {
						lv3maps.lv3Direct.catchEm = false;
					}
				}
				// Achievements are tried only when the list holds exactly 5, 10 or 20 entries and
				// the player is online. The PlayerPrefs key stops a second unlock.
				if (tv.numberCatched.Count == 5 && !PlayerPrefs.HasKey (Googleid.achievement_catch_5_pokemons)) {
					if (pj.isOnline ()) {
						pj.UnlockAchievement (Googleid.achievement_catch_5_pokemons);
						PlayerPrefs.SetInt (Googleid.achievement_catch_5_pokemons, 1);
					}
				} else if (tv.numberCatched.Count == 10 && !PlayerPrefs.HasKey (Googleid.achievement_catch_10_pokemons)) {
					if (pj.isOnline ()) {
						pj.UnlockAchievement (Googleid.achievement_catch_10_pokemons);
						PlayerPrefs.SetInt (Googleid.achievement_catch_10_pokemons, 1);
					}
				} else if (tv.numberCatched.Count == 20 && !PlayerPrefs.HasKey (Googleid.achievement_catch_20_pokemons)) {
					if (pj.isOnline ()) {
						pj.UnlockAchievement (Googleid.achievement_catch_20_pokemons);
						PlayerPrefs.SetInt (Googleid.achievement_catch_20_pokemons, 1);
					}
				}
			}
		}
	}

	/// <summary>
	/// After 2 s this restores the white HUD text and refills both map images. It then releases the
	/// held ball with an upward impulse of 300 and destroys the monster.
	/// </summary>
	IEnumerator DelayUpdate (string st)
	{
		yield return new WaitForSeconds (2f);
		tv.travel.text = st;
		tv.travel.color = Color.white;
		lv3maps.imgOn.sprite = lv3maps.sprites [lv3maps.currentMap];
		lv3maps.imgOn.fillAmount = 1;
		lv3maps.img.fillAmount = 1;
		lv3maps.statusFillNumber = 0;
		if (ball) {
			ball.GetComponent<Rigidbody2D> ().isKinematic = false;
			ball.GetComponent<Rigidbody2D> ().AddForce (Vector2.up * 300);
			this.ball = null;
		}	
		DestroyObject (this.gameObject);
	}

	IEnumerator DelayScale ()
	{
		
		yield return new WaitForSeconds (0.2f);
		this.transform.localScale = this.scale;
	}
}
