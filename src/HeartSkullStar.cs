/*
 * Tracks six progress rows (skull, heart, star, x2, x4, x6), each a GameObject with a GetChilds
 * row, and keeps a public hit counter for each. HearthSkullStarBump raises a counter and then
 * calls the matching On method. Each On method shows only its own row and lights as many sprites
 * as the counter says. When the counter equals the row length, GetChilds awards the row score and
 * the counter is reset to 0. Completing x2, x4 or x6 also sets that multiplier flag on the score
 * object, whitens its label and the lower ones, and grants a bonus ball through Diepoint.
 */
using UnityEngine;
public class HeartSkullStar : MonoBehaviour {
	
	public GameObject skull;
	public GameObject heart;
	public GameObject star;
	public GameObject x2;
	public GameObject x4;
	public GameObject x6;
	
	/// <summary>
	/// Because HearthSkullStarBump adds one per hit and then calls the On method, each counter
	/// stays between 0 and its row length.
	/// </summary>
	public int skullCount,heartCount,starCount,x2Count,x4Count,x6Count;

	public SpriteRenderer x2Text,x4Text,x6Text;
	Diepoint dp;
	public Sprite ballBonus;
	/// <summary>
	/// Latches, so each multiplier row grants its extra ball only on its first completion for this
	/// instance.
	/// </summary>
	public bool haveExtraBallX2LV8,haveExtraBallX4LV8,haveExtraBallX6LV8;
	void Start ()
    {
		dp = FindObjectOfType<Diepoint> ();
	}

	public void SkullOn()
	{
		skull.SetActive (true);
		heart.SetActive (false);
		star.SetActive (false);
		x2.SetActive (false);
		x4.SetActive (false);
		x6.SetActive (false);
		skull.GetComponent<GetChilds> ().UpdateSpriteRender (skullCount);
		if (skullCount == skull.GetComponent<GetChilds> ().childs.Length) {
			skullCount = 0;
		}
	}
	public void HeartOn()
	{
		skull.SetActive (false);
		heart.SetActive (true);
		star.SetActive (false);
		x2.SetActive (false);
		x4.SetActive (false);
		x6.SetActive (false);
		heart.GetComponent<GetChilds> ().UpdateSpriteRender (heartCount);
		if (heartCount == heart.GetComponent<GetChilds> ().childs.Length) {
			heartCount = 0;
		}
	}
	public void StarOn()
	{
		skull.SetActive (false);
		heart.SetActive (false);
		star.SetActive (true);
		x2.SetActive (false);
		x4.SetActive (false);
		x6.SetActive (false);
		star.GetComponent<GetChilds> ().UpdateSpriteRender (starCount);
		if (starCount == star.GetComponent<GetChilds> ().childs.Length) {
			starCount = 0;
		}
	}
	
	public void X2On()
	{
		skull.SetActive (false);
		heart.SetActive (false);
		star.SetActive (false);
		x2.SetActive (true);
		x4.SetActive (false);
		x6.SetActive (false);
		x2.GetComponent<GetChilds> ().UpdateSpriteRender (x2Count);
		if (x2Count == x2.GetComponent<GetChilds> ().childs.Length) {
			if(x2Text)
			{	
				x2Text.color = Color.white;
			}
			// For example, with a four-sprite row the fourth hit lights all four, awards the row
			// score, sets sc.x2 and resets x2Count, so the fifth hit starts the row again at one
			// sprite.
			GameMaster.Instance.sc.x2 = true;
			x2Count = 0;
			if(dp)
			{
				if(!haveExtraBallX2LV8)
				{
					haveExtraBallX2LV8 = true;
					dp.isBallBonusCount ++;
				}
				if(ballBonus)
				{
					dp.ball.GetComponent<SpriteRenderer>().sprite = ballBonus;
				}
			}
		}
	}
	
	public void X4On()
	{
		skull.SetActive (false);
		heart.SetActive (false);
		star.SetActive (false);
		x2.SetActive (false);
		x4.SetActive (true);
		x6.SetActive (false);
		x4.GetComponent<GetChilds> ().UpdateSpriteRender (x4Count);
		if (x4Count == x4.GetComponent<GetChilds> ().childs.Length) {
			if(x4Text)
			{
				x4Text.color = Color.white;
			}
			if(x2Text)
			{	
				x2Text.color = Color.white;
			}
			GameMaster.Instance.sc.x4 = true;
			x4Count = 0;
			if(dp)
			{
				if(!haveExtraBallX4LV8)
				{
					haveExtraBallX4LV8 = true;
					dp.isBallBonusCount ++;
				}
				if(ballBonus)
				{
					dp.ball.GetComponent<SpriteRenderer>().sprite = ballBonus;
				}
			}
		}
	}
	
	public void X6On()
	{
		skull.SetActive (false);
		heart.SetActive (false);
		star.SetActive (false);
		x2.SetActive (false);
		x4.SetActive (false);
		x6.SetActive (true);
		x6.GetComponent<GetChilds> ().UpdateSpriteRender (x6Count);
		if (x6Count == x6.GetComponent<GetChilds> ().childs.Length) {
			if (x6Text) {
				x6Text.color = Color.white;
			}
			if(x4Text)
			{
				x4Text.color = Color.white;
			}
			if(x2Text)
			{	
				x2Text.color = Color.white;
			}
			GameMaster.Instance.sc.x6 = true;
			x6Count = 0;
			if(dp)
			{
				if(!haveExtraBallX6LV8)
				{
					haveExtraBallX6LV8 = true;
					dp.isBallBonusCount ++;
				}
				if(ballBonus)
				{
					dp.ball.GetComponent<SpriteRenderer>().sprite = ballBonus;
				}
			}
		}
	}

	/// <summary>
	/// Redraws every row that has progress. Each On call hides the other rows, so the last nonzero
	/// row in skull, heart, star, x2, x4, x6 order stays visible; skullCount 2 and x2Count 1 leave
	/// the x2 row shown.
	/// </summary>
	public void FullUpdate()
	{
		if (skullCount > 0) {
			SkullOn();
		}
		if (heartCount > 0) {
			HeartOn();
		}
		if (starCount > 0) {
			StarOn();
		}
		if (x2Count > 0) {
			X2On();
		}
		if (x4Count > 0) {
			X4On(); 
		}
		if (x6Count > 0) {
			X6On();
		}

	}
}
