/*
 * Drives one 2D pinball flipper from screen touches: a press on the flipper's half of the screen
 * pushes its Rigidbody2D up with flipForce, and anything else pushes it down. Each physics step
 * applies forces from the press flags first and reads input second, and input is only read while
 * the Spring reports flipperReady. Update watches the ball of dp to block upward force once the
 * ball falls below the flipper. On level 7 a saved setting can disable upward force entirely.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Simple Mobile Touch Inputs For Using 2D Flippers
/// </summary>
public class Flipper2d : MonoBehaviour {

	[Tooltip("Force Used When Moving Flipper")]
	public float flipForce = 500;

	[Tooltip("Boolean That Define If Can Play Flipper Sound")]
	public bool canPlaySound;

	[Tooltip("Caching Rigidbody")]
	Rigidbody2D rb;

	[Tooltip("Defines If Left Screen Pressed")]
	public bool isLeftScreenPressed;
	[Tooltip("Defines If Right Screen Pressed")]
	public bool isRightScreenPressed;

	[Tooltip("Caching Size Of Half Screen")]
	float screenHalfWidth;

	public bool isLeftFlipper;

	SoundManager sm;
	Spring sp;

	bool notUseWhenBallOn;
	public Diepoint dp;
    Collider2D coll;
    public bool isLv7;

    bool subflipperOn;
    bool touchPause;
    public LayerMask layerPause;
    PauseMenu pm;

	void Awake (){

		rb = GetComponent<Rigidbody2D>();

		// Sets the frame-rate target for the whole application, not just this flipper.
		Application.targetFrameRate = 60;

		// Cached once when the object wakes, so a later change of resolution or orientation keeps
		// the old split point.
		screenHalfWidth = Screen.width * 0.5f;

	}

	void Start () {

        if (isLv7)
        {
            // On level 7 a stored value of 1 enables upward flips and any other stored value
            // disables them; a missing key is written as 0, so flips start disabled.
            if (PlayerPrefs.HasKey("subflipperOn"))
            {
                if (PlayerPrefs.GetFloat("subflipperOn") == 1)
                {
                    subflipperOn = true;
                }
                else
                {
                    subflipperOn = false;
                }
            }
            else
            {
                subflipperOn = false;
                PlayerPrefs.SetFloat("subflipperOn", 0);
            }
        }
        else
        {
            subflipperOn = true;
        }

        sp = FindObjectOfType<Spring>();

        sm = FindObjectOfType<SoundManager>();

        coll = GetComponent<Collider2D>();

        pm = FindObjectOfType<PauseMenu>();

        // Replaces any Inspector value with the single bit for the PauseButton layer.
        layerPause = (1 << LayerMask.NameToLayer("PauseButton"));
    }

	void FixedUpdate () {
		
		// Forces use the flags set during the previous step, because input is read after this
		// call.
		HandleFlippers();

		HandlePlayerInput();

	}

	void Update () {

		// The two thresholds form a band: with the flipper at y 0, a ball above 1 re-enables
		// upward force, a ball at or below -1 blocks it, and between them the last state holds.
		if (dp) {
			if (dp.ball) {
				if (dp.ball.transform.position.y > transform.position.y + 1) {
					notUseWhenBallOn = false;
				}
			}

			if (dp.ball) {
				if (dp.ball.transform.position.y <= transform.position.y - 1) {
					notUseWhenBallOn = true;
				}
			}
		}
	}

	void HandleFlippers(){
	
		if (isLeftFlipper) {
			if (isLeftScreenPressed) {
				FlipUp ();
			} else {
				FlipDown ();
			}
		}

		if (!isLeftFlipper) {
			if (isRightScreenPressed) {
				FlipUp ();
			} else {
				FlipDown ();
			}
		}
	}

	void HandlePlayerInput(){

        // Flags are cleared on every step, so the flipper falls when flipperReady is false or no
        // touch is active.
        isLeftScreenPressed = false;
		isRightScreenPressed = false;
		
		if (sp.flipperReady) {
			int touchCount = Input.touchCount;

			if (touchCount > 0) {
				for (int i = 0; i < touchCount; i++) {

					if (Input.touches[i].phase == TouchPhase.Began || Input.touches[i].phase == TouchPhase.Stationary || Input.touches[i].phase == TouchPhase.Moved){

						Vector3 pos = Input.touches[i].position;

                            // A touch exactly on the midline sets neither flag; on a
                            // 1080-pixel-wide screen, x 540 presses nothing.
                            if (pos.x < screenHalfWidth)
                            {
                                isLeftScreenPressed = true;
                            }

                            if (pos.x > screenHalfWidth)
                            {
                                isRightScreenPressed = true;
                            }

                    }
                    else if (Input.touches[i].phase == TouchPhase.Ended) {
                        touchPause = false;
                    }
				}
			}
		}
    }

   

    /// <summary>
    /// Mouse form of the input read: a click on the pause object sets touchPause and pauses the
    /// game, and while touchPause stays set a held button presses no flipper until it is released.
    /// </summary>
    void MainControl()
    {
        
        isLeftScreenPressed = false;
        isRightScreenPressed = false;

        if (sp.flipperReady)
        {
            

            if (Input.GetMouseButtonDown(0))
            {
                Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);

                RaycastHit2D hit = Physics2D.Raycast(ray.origin,
                    ray.direction,
                    Mathf.Infinity, layerPause);

                if (hit)
                {
                    if (hit.collider.gameObject.name == "PauseButon")
                    {
                        touchPause = true;
                        pm.PauseButton();
                    }

                }

                else
                {
                    Vector3 pos = Input.mousePosition;

                    if (pos.x < screenHalfWidth)
                    {
                        isLeftScreenPressed = true;

                    }

                    if (pos.x > screenHalfWidth)
                    {
                        isRightScreenPressed = true;

                    }
                    touchPause = false;
                   
                }
            }
            if (Input.GetMouseButtonUp(0))
            {
                touchPause = false;
            }
            if (Input.GetMouseButton(0) && !touchPause)
            {
                Vector3 pos = Input.mousePosition;

                if (pos.x < screenHalfWidth)
                {
                    isLeftScreenPressed = true;

                }

                if (pos.x > screenHalfWidth)
                {
                    isRightScreenPressed = true;

                }
            }

            

        }
    }


    void FlipUp(){
		
		// The sound plays once per press, because canPlaySound is cleared here and only FlipDown
		// sets it again.
		if (!notUseWhenBallOn &&subflipperOn) {
			rb.AddForce (new Vector2 (0, flipForce));
			if (canPlaySound) {
				sm.PlaySoundUnlimit (sm.flippers, sm.volumeSound);
				canPlaySound = false;
			}
		}
	}

	void FlipDown(){
		// Runs on every step while the flipper is not pressed, so a constant force holds it down.
		rb.AddForce(new Vector2(0, - flipForce));
		canPlaySound = true;
	}
}
