/*
 * Checks each frame for a ball crossing this object with three horizontal linecasts on ballLayer.
 * When a Ball first touches, it shows the sprite or image, plays a sound, and reads the first
 * active narrow slot: a number adds score, and a letter marks a matching pokemonWord slot.
 * UpdateColorText then colors the marked letters. The first five marked letters set sc.x2, all
 * seven set sc.x4, and each adds a bonus ball at most once. When no line touches anymore, the
 * visuals hide, at once or after delayAnimation.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class WordPokeMon : MonoBehaviour {
	public Text[] elementsWord;
	public Text[] pokemonWord;
	public Text[] xScore;
	public GameObject[] narrows;
	public Score sc;
	public int[] checkWord; 
	public int score = 10000;
	private bool x6 = false;
	private bool x4 = false;
	public bool canAnimationBySprite;
	private SpriteRenderer sp;
	private Image img;
	public AudioClip sound;
	private SoundManager sm;
	public float delayAnimation = 0.5f;
	private Coroutine coroutine;
	public bool delay = true;
	public Transform position;
	private PluginJava pj;
	private Diepoint dp;
	public bool haveExtraBallX2LV2;
	public bool haveExtraBallX4LV2;
	private Vector2 boundSize;
	private Collider2D coll;
	private Transform tran;
	public LayerMask ballLayer;
	private Vector2 LefTop;
	private Vector2 LefMid;
	private Vector2 LefBottom;
	private Vector2 RightTop;
	private Vector2 RightMid;
	private Vector2 RightBottom;
	private RaycastHit2D checkTop;
	private RaycastHit2D checkMid;
	private RaycastHit2D checkBottom;
	private bool haveHit;

	// Use this for initialization
	void Start () {
		dp = FindObjectOfType<Diepoint> ();
		pj = Camera.main.GetComponent<PluginJava>();
		sp = GetComponent<SpriteRenderer> ();
		sc = GameMaster.Instance.sc;
		sm = GameMaster.Instance.sm;
		img = GetComponent<Image> ();
		if (sp != null && canAnimationBySprite) {
			sp.enabled = false;
		}
		if (img != null && canAnimationBySprite) {
			img.enabled = false;
		}
		if (pokemonWord.Length > 0) {
			checkWord = new int[pokemonWord.Length];
		}
		coll = GetComponent<Collider2D>();
		if (coll) {
			// Half-extents are measured once, so later scaling or moving of the collider is not
			// seen.
			boundSize.x = coll.bounds.size.x / 2f;
			boundSize.y = coll.bounds.size.y / 2f;
		}
		tran = transform;
		// Caps the Diepoint bonus-ball count at 2 when this object starts.
		if (dp.isBallBonusCount > 2) {
			dp.isBallBonusCount = 2;
		}
	}

	void Update(){
		TriggerHitLineCast ();
	}

	void TriggerHitLineCast(){
		// The LefTop/RightTop line sits at y minus half the height and the Bottom line at y plus
		// half, with the Mid line through the center.
		LefTop = new Vector2 (tran.position.x - boundSize.x, tran.position.y - boundSize.y);
		LefMid = new Vector2 (tran.position.x - boundSize.x, tran.position.y);
		LefBottom = new Vector2 (tran.position.x - boundSize.x, tran.position.y + boundSize.y);
		RightTop = new Vector2 (tran.position.x + boundSize.x, tran.position.y - boundSize.y);
		RightMid = new Vector2 (tran.position.x + boundSize.x, tran.position.y);
		RightBottom = new Vector2 (tran.position.x + boundSize.x, tran.position.y + boundSize.y);

		checkTop = Physics2D.Linecast (LefTop,RightTop,ballLayer);
		checkMid = Physics2D.Linecast (LefMid,RightMid, ballLayer);
		checkBottom = Physics2D.Linecast (LefBottom,RightBottom, ballLayer);

		if (checkTop || checkMid || checkBottom) {
			// If several lines hit, the Top line's hit is used first, then Mid, then Bottom.
			RaycastHit2D hit = checkTop;
			if (checkTop) {
				hit = checkTop;
			} else if (checkMid) {
				hit = checkMid;
			} else if (checkBottom) {
				hit = checkBottom;
			}
			// haveHit makes a touch count once; it resets only after no line touches.
			if (!haveHit) {
				TriggerHit (hit.collider);
			}
		} else if(!checkTop && !checkMid && !checkBottom && haveHit){
			// Once no line touches the ball that hit, the sprite or image hides, after
			// delayAnimation seconds when delay is set.
			haveHit = false;
			if (delay) {
				coroutine = StartCoroutine (Delay (delayAnimation));
			} else {
				DeActivityEvent ();
			}
		}
	}

	void TriggerHit(Collider2D col){
		// A collider on ballLayer without the Ball tag leaves haveHit false, so it is tested again
		// every frame.
		if (col.CompareTag ("Ball") && !haveHit) {
			haveHit = true;
			// A new hit cancels a pending hide, so the visuals stay on.
			if (delay && coroutine != null) {
				StopCoroutine (coroutine);
			}
			if (canAnimationBySprite) {
				if (sp != null) {
					sp.enabled = true;
				}
				if (img != null) {
					img.enabled = true;
				}
			}
			if (sound && sm) {
				sm.PlaySoundUnlimit (sound, sm.volumeSound);
			}
			GetCurrent(col.transform.position);
		}
	}

	void GetCurrent(Vector3 pos){
		// elementsWord and narrows are parallel arrays, and only the first active narrow is read.
		// If their lengths differ, nothing is scored, but the colors are still refreshed.
		if (narrows.Length > 0 && elementsWord.Length > 0 && elementsWord.Length == narrows.Length) {
			for (int i = 0; i < narrows.Length; i++) {
				if (narrows [i].activeSelf && sc) {
					// Text longer than one character is a score value and must parse as an int. A
					// single character is a letter, marked on the first equal slot of pokemonWord
					// that is not marked yet, so a repeated letter is collected once per slot.
					if (elementsWord [i].text.Length > 1) {
						sc.AddScore (int.Parse (elementsWord [i].text), pos);
						break;
					} else {
						for (int k = 0; k < pokemonWord.Length; k++) {
							if (elementsWord [i].text == pokemonWord [k].text && checkWord [k] == 0) {
								checkWord [k] = 1;
								break;
							}
						}
						break;
					}
				}
			}
		}
		UpdateColorText();
	}

	public void UpdateColorText(){
		if (checkWord.Length > 0) {
			int count = 0;
			for (int i = 0; i < checkWord.Length; i++) {
				// count rises only for marked slots in order, so a bonus needs every earlier slot
				// marked. With slots 0–4 marked, count is 5 at i = 4 and x2 is granted. With slot
				// 2 unmarked, count is only 4 there.
				if (i >= 0 && i < 5) {
					// After x4 is set, no slot is counted or recolored again.
					if (checkWord [i] == 1 && !x4) {
						count++;
						pokemonWord [i].color = Color.yellow;
						if (i == 4 && count == 5) {
							// sc.x2 lets the bonus apply once per Score, and haveExtraBallX2LV2
							// limits the extra ball to once for this object.
							if (sc && !sc.x2) {
								sc.x2 = true;
								if (dp && !haveExtraBallX2LV2) {
									dp.isBallBonusCount++;
									haveExtraBallX2LV2 = true;
								}
								xScore [0].color = Color.yellow;
							}
						}
					}
				} else if (i >= 5 && i < 7) {
					if (checkWord [i] == 1 && !x4) {
						count++;
						pokemonWord [i].color = Color.red;
						if (i == 6 && count == 7) {
							if (sc && !sc.x4) {
								sc.x4 = true;
								if (dp && !haveExtraBallX4LV2) {
									dp.isBallBonusCount++;
									haveExtraBallX4LV2 = true;
								}
								x4 = true;
								xScore [1].color = Color.yellow;
								// The PlayerPrefs key limits the unlock to once per device, and
								// only while pj reports online.
								if (pj.isOnline () && !PlayerPrefs.HasKey (Googleid.achievement_complete_search_word_pokemon) && pj.isOnline ()) {
									pj.UnlockAchievement (Googleid.achievement_complete_search_word_pokemon);
									PlayerPrefs.SetInt (Googleid.achievement_complete_search_word_pokemon, 1);
								}
							}
						}
					}
				}
			}
		}
	}

	IEnumerator Delay(float delay){
		yield return new WaitForSeconds (delay);
		DeActivityEvent ();
	}

	public void DeActivityEvent(){
		if (canAnimationBySprite) {
			if (sp != null) {
				sp.enabled = false;
			}
			if (img != null) {
				img.enabled = false;
			}
		}
	}
}
