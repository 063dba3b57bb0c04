using UnityEngine;

public class ModeBumper : MonoBehaviour
{
	public Sprite[] sprites;
	public SpriteRenderer[] colorChoose;
	public SpriteRenderer sp;
	private SpriteRenderer thisSp;
	public int currentMode = 0;
	public Animator anim;
	public Collider2D coll;
	public AudioClip clip;

	// Use this for initialization
	void Start ()
	{
		thisSp = GetComponent<SpriteRenderer> ();
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}

	void OnTriggerEnter2D (Collider2D col)
	{
		if (col.CompareTag ("Ball") && sprites.Length > 0) {
			if (clip) {
				GameMaster.Instance.sm.PlaySoundUnlimit (clip, GameMaster.Instance.sm.volumeSound);
			}
			int t = 0;
			// t starts at 0, so a new mode is drawn only while currentMode is 0. The result always
			// differs from currentMode when there are at least two sprites; one sprite stays as it is.
			while (currentMode == t && sprites.Length > 1) {
				t = Random.Range (0, sprites.Length);
			}
			sp.sprite = sprites [t];
			thisSp.sprite = sprites [t];
			// colorChoose needs at least as many entries as sprites. Only the chosen mode's marker
			// stays on.
			for (int i = 0; i < sprites.Length; i++) {
				if (t == i) {
					colorChoose [i].enabled = true;
				} else
					colorChoose [i].enabled = false;
			}
			currentMode = t;
			if (coll) {
				// In mode 3 the ball passes through the collider.
				if (t == 3)
					coll.isTrigger = true;
				else
					coll.isTrigger = false;
			}
			if (anim) {
				// Modes 0 and 4 share animator status 0.
				if (t == 0 || t == 4)
					anim.SetInteger ("status", 0);
				else
					anim.SetInteger ("status", t);
			}

		}
	}
}
