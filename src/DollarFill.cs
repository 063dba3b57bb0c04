/*
 * Each ball hit adds a hundredth to an Image fill and pays score1Hit. When the fill reaches 1, it
 * empties, pays score, allows a slot spin if none is running and shows the payout message.
 */
using UnityEngine;
using UnityEngine.UI;

public class DollarFill : MonoBehaviour {
	public Image img;
	public int score = 50000;
	public int score1Hit = 100;
	ManagerScript msc;
	// Use this for initialization
	void Start () {
		msc = FindObjectOfType<ManagerScript>();
		img = GetComponent<Image>();
		img.fillAmount = 0;
	}
	
	void OnTriggerEnter2D (Collider2D col) {
		if (col.CompareTag("Ball"))
		{
			img.fillAmount+=0.01f;
			FillActivity();
			if(msc){
			msc.sc.AddScore(score1Hit,transform.position);
			}
		}
	}
	public void FillActivity(){
		if(img.fillAmount==1){
			img.fillAmount = 0;
			// A spin is granted only when one is not already allowed and none is running.
			if (msc && !msc.canSpinNow && !msc.areWeSpinning)
				{
					msc.canSpinNow = true;
				}
			if(msc){
				msc.sc.AddScore(score,transform.position);
				try{
								msc.info.text = LanguageDictionary.stringList["We paid you"]+" " + score + " $";
				}catch{
					Debug.Log("Error key: We paid you");
					msc.info.text = "We paid you " + score + " $";
				}
			}
			}
	}
}
