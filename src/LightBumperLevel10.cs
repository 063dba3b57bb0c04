/*
 * A bumper that toggles a shared gate sprite when a ball passes through its trigger, and keeps its
 * own animation and any sibling bumpers on the same gate in step. A hit from a ball moving upward,
 * while the gate is fully transparent and portOpen is false, fades the gate in. A hit while the
 * gate is fully opaque and portOpen is true fades it out. Fades change alpha by 5 per wait. The
 * gate's collider stays off while it is hidden and turns on only after a full fade-in. Each toggle
 * adds score and plays the clip.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class LightBumperLevel10 : MonoBehaviour {
	public SpriteRenderer portControl;
	/// <summary>
	/// Gate alpha on a 0 to 255 scale. Because 255 is a multiple of 5, a fade of 51 steps lands
	/// exactly on 0 or 255 and the loop ends.
	/// </summary>
	int alpha = 0;
	public bool portOpen = false;
	public bool statusOn = false;
	private Animator anim;
	private Sprite backupSprite;
	public SpriteRenderer sp;
	WaitForSeconds wait = new WaitForSeconds (0.01f);
	private Score sc;
	public int	score = 200;
	private SoundManager sm;
	public AudioClip clip;

	// Use this for initialization
	void Start () {
		sc = FindObjectOfType<Score> ();
		sp = GetComponent<SpriteRenderer> ();
		sm = FindObjectOfType<SoundManager>();
		backupSprite = sp.sprite;

		if (portControl)
		{
			portControl.gameObject.SetActive (true);
			portControl.GetComponent<Collider2D> ().enabled = false;
			// The checks are exact 0 or 1, so a gate left mid-fade in the scene matches neither
			// and starts no fade.
			if (portControl.color.a == 0)
			{
				alpha = 0;
				StartCoroutine (Show ());
			}
			else if (portControl.color.a == 1)
			{
				alpha = 255;
				StartCoroutine (Hide ());
			}
		}

		//Animation
		anim = GetComponent<Animator>();

		if (anim)
		{
			if (statusOn)
			{
				anim.enabled = true;
			}
			else
			{
				anim.enabled = false;
				sp.sprite = backupSprite;
			}


		}
	}

	void OnTriggerEnter2D(Collider2D col)
	{
		if (col.CompareTag("Ball"))
		{
			if (portControl)
			{
				// While alpha is between 0 and 1, neither branch fires. Hits during a fade leave
				// the gate alone, but the animator below is still refreshed.
				if (((portControl.color.a == 0) && !portOpen) && (col.GetComponent<Rigidbody2D>().velocity.y > 0))
				{
					alpha = 0;
					statusOn = !statusOn;
					restoreStatus ();
					StartCoroutine (Show ());
				}
				else if (((portControl.color.a == 1) && portOpen))
				{
					alpha = 255;
					statusOn = !statusOn;
					restoreStatus ();
					StartCoroutine (Hide ());
				}
			}


			//Animation
			if (anim)
			{
				if (statusOn)
				{
					anim.enabled = true;
				}
				else
				{
					anim.enabled = false;
					sp.sprite = backupSprite;
				}


			}
		}
	}

	IEnumerator Hide ()
	{
		while (alpha != 0)
		{
			alpha -= 5;
			portControl.color = new Color32 (255, 255, 255, (byte)alpha);
			yield return wait;
		}
		if ((alpha == 0) && portControl)
		{
			portControl.GetComponent<Collider2D> ().enabled = false;
		}
	}

	IEnumerator Show ()
	{
		while (alpha != 255)
		{
			alpha += 5;
			portControl.color = new Color32 (255, 255, 255, (byte)alpha);
			yield return wait;
		}
		if ((alpha == 255))
		{
			StartCoroutine (delayShow ());
		}
	}

	IEnumerator delayShow ()
	{
		// The collider turns solid one second after the gate is fully visible, not while it fades
		// in, and only if no Hide has begun to fade it out since.
		yield return new WaitForSeconds (1.0f);
		if (portControl.color.a == 1)
			portControl.GetComponent<Collider2D> ().enabled = true;
	}

	void restoreStatus()
	{
		if(sc)
		{
			sc.AddScore (score, transform.position);
		}
		if (sm && clip) {
			sm.PlaySoundUnlimit (clip, sm.volumeSound);
		}

		LightBumperLevel10[] LightBumpers = FindObjectsOfType<LightBumperLevel10> ();
		if (LightBumpers.Length > 0)
		{
			foreach (LightBumperLevel10 l in LightBumpers)
			{
				if ((l.portControl == portControl) && (l != this))
				{
					// Siblings take the opposite state. For example, if bumper A turns on, bumper
					// B on the same gate turns off.
					l.statusOn = !statusOn;
					if (l.anim)
					{
						if (l.statusOn)
						{
							l.anim.enabled = true;
						}
						else
						{
							l.anim.enabled = false;
							l.sp.sprite = l.backupSprite;
						}


					}

				}
			}
		}
	}
}
