/*
 * Drives the plunger that launches the ball: holding the mouse button shrinks the sprite's y
 * scale, and releasing it fires the ball with a force proportional to how far it shrank. A press
 * on the pause button is kept apart from plunger input. Update latches presses and releases into
 * flags that FixedUpdate consumes and then clears once per physics step, so input between physics
 * steps is not lost. Contacts with the Ball tag set ready and fire, which gate when a launch is
 * allowed, and the pause button's position is saved per level in PlayerPrefs.
 */
using UnityEngine;

public class Spring : MonoBehaviour
{

	public float speed = 1;
	public float shootForce;
	public bool ready;
	public bool fire;
	public float moveCount = 1;
	public GameObject ball;
	float maxMoveCount;
	SoundManager sm;
	public bool flipperReady;
	bool touchPause;
	public LayerMask layerPause;
	PauseMenu pm;
	float timeCount;
	bool haveclicked;
	Vector3 posPauseOld;
	// A press or release lasts one rendered frame; it is kept until the next physics step reads it.
	bool mouseDown, mouseUp;
	// Use this for initialization
	void Start ()
	{
		sm = GameMaster.Instance.sm;
		pm = FindObjectOfType<PauseMenu> ();
		// The starting y scale is the rest length, and compression is measured as the drop from
		// it.
		maxMoveCount = transform.localScale.y;
		moveCount = maxMoveCount;
		// Doubled once here, so the inspector value is half the force that is applied.
		shootForce *= 2;
		ready = true;
		// Limits the raycast in MainControl to the PauseButton layer.
		layerPause = 1 << LayerMask.NameToLayer ("PauseButton");
		// Loads this level's saved pause button position if all three components exist; otherwise
		// it stores the button's current position.
		if (pm && PlayerPrefs.HasKey ("posPauseOldX_" + pm.levelIndex) && PlayerPrefs.HasKey ("posPauseOldY_" + pm.levelIndex) && PlayerPrefs.HasKey ("posPauseOldZ_" + pm.levelIndex)) {
			posPauseOld = new Vector3 (PlayerPrefs.GetFloat ("posPauseOldX_" + pm.levelIndex), PlayerPrefs.GetFloat ("posPauseOldY_" + pm.levelIndex), PlayerPrefs.GetFloat ("posPauseOldZ_" + pm.levelIndex));
		} else if (pm) {
			posPauseOld = pm.pauseButton.transform.position;
			PlayerPrefs.SetFloat ("posPauseOldX_" + pm.levelIndex, posPauseOld.x);
			PlayerPrefs.SetFloat ("posPauseOldY_" + pm.levelIndex, posPauseOld.y);
			PlayerPrefs.SetFloat ("posPauseOldZ_" + pm.levelIndex, posPauseOld.z);
		}
    
	}

	void Update ()
	{
		mouseDown |= Input.GetKeyDown (KeyCode.Mouse0);
		mouseUp |= Input.GetKeyUp (KeyCode.Mouse0);
	}

	// Update is called once per frame
	void FixedUpdate ()
	{
		MainControl ();
		mouseDown = mouseUp = false;
	}

	void MainControl ()
	{
		if (ready) {
			if (mouseDown) {

				// A hit on the pause layer marks the press as a pause touch and records its time,
				// while a miss marks it as a plunger press.
				Ray ray = Camera.main.ScreenPointToRay (Input.mousePosition);
				RaycastHit2D hit = Physics2D.Raycast (ray.origin, ray.direction, Mathf.Infinity, layerPause);
				haveclicked = true;
				if (hit) {
					if (hit.collider.gameObject.name == "PauseButon") {
						touchPause = true;
						timeCount = Time.time;
						fire = false;
						restoreSpring ();
                       
					}
				} else {
					touchPause = false;
				}

		
			}
			if (mouseUp && haveclicked) {
				if (touchPause) {
					fire = false;
					restoreSpring ();
					// A tap shorter than 0.2 s opens the pause menu and a hold longer than 0.3 s
					// saves the button position, so a release between 0.2 and 0.3 s does neither.
					if (Time.time - timeCount < 0.2f) {
						pm.PauseButton ();
                       
					}
					if (Time.time - timeCount > 0.3f && pm) {
						posPauseOld = pm.pauseButton.transform.position;
						PlayerPrefs.SetFloat ("posPauseOldX_" + pm.levelIndex, posPauseOld.x);
						PlayerPrefs.SetFloat ("posPauseOldY_" + pm.levelIndex, posPauseOld.y);
						PlayerPrefs.SetFloat ("posPauseOldZ_" + pm.levelIndex, posPauseOld.z);
					}
                    
				} else if (!touchPause && pm && !pm.isPause) {
					shoot ();

				}
				// Cleared so that a later release without a press seen here does nothing.
				haveclicked = false;
				touchPause = false;
			}

			if (Input.GetKey (KeyCode.Mouse0) && haveclicked) {
				if (touchPause) {
					fire = false;
					restoreSpring ();
					if (Time.time - timeCount > 0.3f && pm) {
						Vector3 posPause = Camera.main.ScreenToWorldPoint (Input.mousePosition);
					}
				} else if (!touchPause) {
					// Shrinks by speed per second of fixed time down to a floor of 66% of rest
					// length: with rest 1.0 and speed 1 this takes 0.34 s, or 17 steps of 0.02 s.
					if (moveCount <= maxMoveCount & moveCount >= 0.66f * maxMoveCount) {
						moveCount -= speed * Time.fixedDeltaTime;
						transform.localScale = new Vector3 (transform.localScale.x, moveCount, transform.localScale.z);
						fire = true;
					}
					// Clamp, since the last step can take the spring below the floor.
					if (moveCount < 0.66f * maxMoveCount) {	
						moveCount = 0.66f * maxMoveCount;
					}

				}

			}

		} else if (!touchPause) {
			restoreSpring ();
		}
	}

	void shoot ()
	{
		if (fire && ready) {
			// The force scales with compression: rest 1.0 squeezed to 0.66 with an inspector
			// shootForce of 100, which is 200 after Start, gives 0.34 × 200 = 68 upward.
			ball.GetComponent<Rigidbody2D> ().AddForce (new Vector2 (0, (maxMoveCount - moveCount) * shootForce));
			fire = false;
			// ready stays false until the ball touches the spring again through the collision
			// callbacks.
			ready = false;
			sm.PlaySoundUnlimit (sm.spring, sm.volumeSound);
		}

	}

	void restoreSpring ()
	{
		// The spring returns at 30 units per second, capped at rest; this is skipped while fire is
		// set, so a charged spring stays compressed.
		if (!fire) {
			moveCount += 30 * Time.fixedDeltaTime;
			if (moveCount > maxMoveCount) {
				moveCount = maxMoveCount;
			}
			transform.localScale = new Vector3 (transform.localScale.x, moveCount, transform.localScale.z);
		}
	}

	/// <summary>
	/// Runs the same charge-and-release cycle, driven directly by the space key or a held mouse
	/// button, and fires as soon as both are released.
	/// </summary>
	void keyControl ()
	{
		if (ready) {
			if (Input.GetKey (KeyCode.Space) || Input.GetMouseButton (0)) {
                if (moveCount <= maxMoveCount & moveCount >= 0.66f * maxMoveCount) {
					moveCount -= speed * Time.fixedDeltaTime;
					transform.localScale = new Vector3 (transform.localScale.x, moveCount, transform.localScale.z);
					fire = true;
				}
				if (moveCount < 0.66f * maxMoveCount) {	
					moveCount = 0.66f * maxMoveCount;
				}


			} else if (fire) {
				ball.GetComponent<Rigidbody2D> ().AddForce (new Vector2 (0, (maxMoveCount - moveCount) * shootForce));
				fire = false;
				ready = false;
				sm.PlaySoundUnlimit (sm.spring, sm.volumeSound);
			}

		} else if (!fire) {
			moveCount += 30 * Time.fixedDeltaTime;
			if (moveCount > maxMoveCount) {
				moveCount = maxMoveCount;
			}
			transform.localScale = new Vector3 (transform.localScale.x, moveCount, transform.localScale.z);
		}

	}

	/// <summary>
	/// Runs the same cycle from the first touch; a phase of Ended or Canceled fires a charged
	/// spring.
	/// </summary>
	void touchControl ()
	{
		if (ready) {
			int touches = Input.touchCount;
			if (touches > 0) {

				if (Input.GetTouch (0).phase == TouchPhase.Began || Input.GetTouch (0).phase == TouchPhase.Moved || Input.GetTouch (0).phase == TouchPhase.Stationary) {

					if (moveCount <= maxMoveCount & moveCount >= 0.66f * maxMoveCount) {
						moveCount -= speed * Time.fixedDeltaTime;
						transform.localScale = new Vector3 (transform.localScale.x, moveCount, transform.localScale.z);
						fire = true;
					}
					if (moveCount < 0.66f * maxMoveCount) {	
						moveCount = 0.66f * maxMoveCount;
					}

				} else if (fire) {
					ball.GetComponent<Rigidbody2D> ().AddForce (new Vector2 (0, (maxMoveCount - moveCount) * shootForce));
					fire = false;
					ready = false;
					sm.PlaySoundUnlimit (sm.spring, sm.volumeSound);
				}
			}
		} else if (!fire) {
			moveCount += 30 * Time.fixedDeltaTime;
			if (moveCount > maxMoveCount) {
				moveCount = maxMoveCount;
			}
			transform.localScale = new Vector3 (transform.localScale.x, moveCount, transform.localScale.z);
		}
	}






	/// <summary>
	/// While the ball is inside the trigger, flipperReady stays false and the ball's sorting order
	/// is set to 5.
	/// </summary>
	void OnTriggerEnter2D (Collider2D col)
	{
		if (col.CompareTag ("Ball")) {
			flipperReady = false;
			col.GetComponent<SpriteRenderer> ().sortingOrder = 5;
		}
	}

	void OnTriggerStay2D (Collider2D col)
	{
		if (col.CompareTag ("Ball")) {
			flipperReady = false;
			col.GetComponent<SpriteRenderer> ().sortingOrder = 5;
		}
	}

	/// <summary>
	/// Only a ball leaving upward counts as launched: it sets flipperReady and disables the plunger
	/// until the ball comes back.
	/// </summary>
	void OnTriggerExit2D (Collider2D col)
	{
		if (col.CompareTag ("Ball")) {
			if (col.gameObject.GetComponent<Rigidbody2D> ().velocity.y > 0) {
				flipperReady = true;
				ready = false;
				fire = false;
				col.GetComponent<SpriteRenderer> ().sortingOrder = 5;
			}
		}
	}

	/// <summary>
	/// Ball contact re-arms the plunger, and on first contact each InOutGo in the scene is reset
	/// through UpdateEvent(false).
	/// </summary>
	void OnCollisionEnter2D (Collision2D col)
	{
		if (col.gameObject.tag == "Ball") {
			ready = true;
			restoreInGoOut ();
		}
	}

	void OnCollisionStay2D (Collision2D col)
	{
		if (col.gameObject.tag == "Ball") {
			ready = true;
		}
	}

	/// <summary>
	/// A ball leaving with upward velocity disarms the plunger and drops any pending charge.
	/// </summary>
	void OnCollisionExit2D (Collision2D col)
	{
		if (col.gameObject.tag == "Ball") {
			if (col.gameObject.GetComponent<Rigidbody2D> ().velocity.y > 0) {
				ready = false;
				fire = false;
			}
		}
	}

	public void restoreInGoOut ()
	{
		InOutGo[] ing = FindObjectsOfType<InOutGo> ();
		foreach (InOutGo item in ing) {
			item.UpdateEvent (false);
		}
	}
}
