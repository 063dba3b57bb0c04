/*
 * Shows a row of indicator sprites as progress. UpdateSpriteRender(count) lights the first count
 * sprites at their original scale in opaque white and hides the rest. When the row is full it also
 * shows the score sprite, awards addScore at this position and plays the "SkullEffectAddScore"
 * animation. The original scales are captured once, so each lit sprite returns to its starting
 * size.
 */
using UnityEngine;
using System.Collections;

public class GetChilds : MonoBehaviour {

	public SpriteRenderer[] childs;
	public SpriteRenderer score;
	Animation anim;
	Score sc;
	public int addScore = 5000;
	/// <summary>
	/// Starting scales indexed like childs; this stays null when childs is empty.
	/// </summary>
	Vector3[] localScales;
	public float delayOff = 0.5F;
	void Start () {
		anim = GetComponent<Animation>();
		sc = GameMaster.Instance.sc;
		GetValueStart ();
		score.enabled = false;
	}

	void GetValueStart()
	{
		if (childs.Length > 0) {
			localScales = new Vector3[childs.Length];
			for(int i=0;i<childs.Length;i++)
			{
				localScales [i] = childs [i].transform.localScale;
			}
		}
	}
	
	public void reset()
	{
		if(childs.Length > 0)
		{
			for(int i=0;i<childs.Length;i++)
			{
				childs[i].enabled = false;
			}
		}
		score.enabled = false;
	}
	
	/// <summary>
	/// count must lie between 0 and childs.Length, since a higher value reads past both arrays.
	/// With 5 childs, count 3 lights childs 0–2 and hides 3–4, while count 5 also awards the score.
	/// With an empty childs array, count 0 counts as a full row.
	/// </summary>
	public void UpdateSpriteRender(int count)
	{
		// A row activated in this frame has not run its Start yet.
		if (localScales == null) {
			GetValueStart ();
		}
		if (sc == null) {
			sc = GameMaster.Instance.sc;
		}
		for (int j=0; j<count; j++) {
			if(childs[j] != null)
			{
				childs [j].enabled = true;
				childs[j].gameObject.transform.localScale = localScales[j];
				childs[j].color = new Color32(255,255,255,255);
			}
		}
		for (int i= count; i<childs.Length; i++) {
			childs [i].enabled = false;
		}
		
		if (count == childs.Length) {
			score.enabled = true;
			sc.AddScore (addScore, transform.position);
			if (anim == null) {
				anim = GetComponent<Animation>();
			}
			if (anim != null) {
				anim.Play ("SkullEffectAddScore");
			}
			
		} else {
			score.enabled = false;
		}
	}
	
	/// <summary>
	/// Waits the given number of seconds, then deactivates this object.
	/// </summary>
	IEnumerator delay(float delay)
	{
		yield return new WaitForSeconds(delay);
		gameObject.SetActive(false);
	}
}
