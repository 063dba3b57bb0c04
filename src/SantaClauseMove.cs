/*
 * Drives a figure that swings left and right and, when a ball enters its trigger, may drop pieces
 * onto either a snowman or a Santa figure, chosen once in Start from a saved preference. Start
 * picks the mode, caches the active figure's child sprite renderers and launches the Move
 * coroutine. Ball hits go through EventSnowMan or EventSanta, which roll a chance and pick an
 * index whose prefab has not yet been placed. SantaItemDrop and SantaColorItemDrop then lay the
 * spawned piece over the matching figure part. Once the last color piece is placed, the score's x6
 * flag is set and an extra ball is granted.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections.Generic;
using System.Linq;
public class SantaClauseMove : MonoBehaviour
{
	/// <summary>
	/// Flipped by Move after each animation it plays, so the next swing goes the other way.
	/// </summary>
	private bool left;
	private Animator anim;
	public GameObject[] itemsDrop;
	public GameObject[] itemsDropColor;

	public GameObject[] itemsDropSanta;
	public GameObject[] itemsDropColorSanta;
	/// <summary>
	/// Each slot is replaced by a dropped piece's renderer when that piece takes its spot, so later
	/// name matches find the new object.
	/// </summary>
	SpriteRenderer[] itemsOnGame;
	SpriteRenderer[] itemsOnGameSanta;
	public GameObject snowMan;
	public GameObject santa;
	Transform tranTemp;
	/// <summary>
	/// Compared against the length of the current mode's arrays to tell whether any slot is left;
	/// SantaColorItemDrop uses equality to detect completion. Both modes share these counters, but
	/// only one mode is chosen per Start.
	/// </summary>
	private int countItemsDroped;
	private int countItemsColorDroped;
	/// <summary>
	/// Seconds before the first swing and between later swings.
	/// </summary>
	public float delay=60;
	/// <summary>
	/// Chances out of 101, because random() returns 0 to 100: with rateDrop 20, rolls 0 to 19 pass,
	/// about 19.8%.
	/// </summary>
	public int rateDrop=20;
	public int rateDropSanta=30;
	Score sc;
	public Text x6;
	PortSpring ps;
	public AudioClip soundCompleted;
	Diepoint dp;
	public Sprite ballBonus;
	public bool modePlay;
	public bool haveExtraball;
	void Start ()
	{
		// A stored value of 1 selects Santa mode; any other value selects snowman, and a missing
		// key is saved as 0.
		if (PlayerPrefs.HasKey ("santabuildOn")) {
			
			if (PlayerPrefs.GetFloat ("santabuildOn") == 1) {
				modePlay = true;
			} else {
				modePlay = false;
			}

		} else {
			modePlay = false;
			PlayerPrefs.SetFloat ("santabuildOn", 0);
		}
		dp=FindObjectOfType<Diepoint>();
		ps=FindObjectOfType<PortSpring>();
		sc=GameMaster.Instance.sc;
		anim = GetComponent<Animator> ();
		StartCoroutine (Move ());
		tranTemp=transform;
		// Only the active figure's renderers are cached, so the drop methods must run in the same
		// mode, and the other array stays null.
		if (!modePlay) {
			snowMan.SetActive (true);
			santa.SetActive (false);
			if (snowMan) {
				itemsOnGame = snowMan.GetComponentsInChildren<SpriteRenderer> ();
			}
		} else {
			snowMan.SetActive (false);
			santa.SetActive (true);
			if (santa) {
				itemsOnGameSanta = santa.GetComponentsInChildren<SpriteRenderer> ();
			}
		}
	}
	/// <summary>
	/// Waits delay seconds, then on each delay alternates the two animations. While ps.opening is
	/// true it skips that turn without flipping direction, and the loop ends once the Animator is
	/// destroyed.
	/// </summary>
	IEnumerator Move(){
		WaitForSeconds wait = new WaitForSeconds(delay);
		yield return wait;
		while(anim){
			if(!ps.opening){
				if(left){
					anim.Play("SantaClausMoveToLeft");
					left=false;
				}else{
					anim.Play("SantaClausMoveToRight");
					left=true;
				}
			}
			yield return wait;
		}
	}
	void OnTriggerEnter2D(Collider2D col){
		if(col.CompareTag("Ball")){
			if (!modePlay) {
				EventSnowMan ();
			} else {
				EventSanta ();
			}
		}
	}
	/// <summary>
	/// The int overload of Range excludes its maximum, so this yields 0 to 100 inclusive.
	/// </summary>
	int random(){
		return UnityEngine.Random.Range(0,101);
	}
	void EventSnowMan(){
		// Nothing drops while an extra ball is held. Regular pieces go first, and color pieces
		// only once countItemsDroped reaches itemsDrop.Length.
		if(random()<rateDrop && !haveExtraball){
			if (itemsDrop.Length > 0 && countItemsDroped < itemsDrop.Length) {
				int temp = UnityEngine.Random.Range (0, itemsDrop.Length);
				// Retries random indices until it finds a non-null slot; placed pieces leave null
				// slots behind.
				while (itemsDrop [temp] == null) {
					temp = UnityEngine.Random.Range (0, itemsDrop.Length);
				}
				SantaItemDrop (temp);
			} else {
				if (itemsDropColor.Length>0 && countItemsColorDroped<itemsDropColor.Length) {
					int temp = UnityEngine.Random.Range (0, itemsDropColor.Length);
					while (itemsDropColor [temp] == null) {
						temp = UnityEngine.Random.Range (0, itemsDropColor.Length);
					}
					SantaColorItemDrop(temp);
				}
			}
		}
	}
	void EventSanta(){
		if(random()<rateDropSanta && !haveExtraball){
			// Santa counterpart of EventSnowMan, using rateDropSanta and the Santa arrays.
			if (itemsDropSanta.Length > 0 && countItemsDroped < itemsDropSanta.Length) {
				int temp = UnityEngine.Random.Range (0, itemsDropSanta.Length);
				while (itemsDropSanta [temp] == null) {
					temp = UnityEngine.Random.Range (0, itemsDropSanta.Length);
				}
				SantaItemDrop (temp);
			} else {
				if (itemsDropColorSanta.Length>0 && countItemsColorDroped<itemsDropColorSanta.Length) {
					int temp = UnityEngine.Random.Range (0, itemsDropColorSanta.Length);
					while (itemsDropColorSanta [temp] == null) {
						temp = UnityEngine.Random.Range (0, itemsDropColorSanta.Length);
					}
					SantaColorItemDrop(temp);
				}
			}
		}
	}
	/// <summary>
	/// Spawns the piece at this object's position, then finds the first figure part whose name is
	/// contained in the spawned name, e.g. clone "A(Clone)" matches part "A". Only on a match is
	/// the slot nulled and counted. The piece then takes the part's name, parent, local rotation
	/// and scale, and SnowManItems receives the target local position and the part to remove.
	/// </summary>
	public void SantaItemDrop(int temp){
		if (!modePlay) {
			GameObject items = Instantiate (itemsDrop [temp], tranTemp.position, Quaternion.identity);
			for (int i = 0; i < itemsOnGame.Length; i++) {
				if (items.name.ToString ().Contains (itemsOnGame [i].name.ToString ())) {
					itemsDrop [temp] = null;
					countItemsDroped++;
					GameObject temp2 = itemsOnGame [i].gameObject;
					items.name = temp2.name;
					// Keeps the cached array pointing at whatever now occupies that spot.
					itemsOnGame [i] = items.GetComponent<SpriteRenderer> ();
					items.transform.parent = temp2.transform.parent;
					items.transform.localRotation = temp2.transform.localRotation;
					items.transform.localScale = temp2.transform.localScale;
					items.GetComponent<SnowManItems> ().posTo = temp2.transform.localPosition;
					items.GetComponent<SnowManItems> ().itemsRemove = temp2;
					break;
				}
			}
		
		} else {
			GameObject items = Instantiate (itemsDropSanta [temp], tranTemp.position, Quaternion.identity);
			for (int i = 0; i < itemsOnGameSanta.Length; i++) {
				if (items.name.ToString ().Contains (itemsOnGameSanta [i].name.ToString ())) {
					itemsDropSanta [temp] = null;
					countItemsDroped++;
					GameObject temp2 = itemsOnGameSanta [i].gameObject;
					items.name = temp2.name;
					itemsOnGameSanta [i] = items.GetComponent<SpriteRenderer> ();
					items.transform.parent = temp2.transform.parent;
					items.transform.localRotation = temp2.transform.localRotation;
					items.transform.localScale = temp2.transform.localScale;
					items.GetComponent<SnowManItems> ().posTo = temp2.transform.localPosition;
					items.GetComponent<SnowManItems> ().itemsRemove = temp2;
					break;
				}
			}
		}

	}
	/// <summary>
	/// Places color pieces the same way as SantaItemDrop. When the count equals the color array
	/// length, every color piece has been placed and the reward runs.
	/// </summary>
	public void SantaColorItemDrop(int temp){
		if (modePlay) {
			GameObject items = Instantiate (itemsDropColorSanta [temp], tranTemp.position, Quaternion.identity);
			for(int i=0;i<itemsOnGameSanta.Length;i++){
				if(items.name.ToString().Contains(itemsOnGameSanta[i].name.ToString())){
					itemsDropColorSanta[temp]=null;
					countItemsColorDroped++;
					GameObject temp2=itemsOnGameSanta[i].gameObject;
					items.name=temp2.name;
					itemsOnGameSanta[i]=items.GetComponent<SpriteRenderer>();
					items.transform.parent=temp2.transform.parent;
					items.transform.localRotation=temp2.transform.localRotation;
					items.transform.localScale=temp2.transform.localScale;
					items.GetComponent<SnowManItems>().posTo=temp2.transform.localPosition;
					items.GetComponent<SnowManItems>().itemsRemove=temp2;
					// Reward: sets sc.x6, shows a red "Extra Ball" text for one second, adds a
					// bonus ball, swaps the ball sprite, plays the sound and makes the x6 label
					// fully opaque.
					if(countItemsColorDroped==itemsDropColorSanta.Length){
						sc.x6=true;
						if(sc.scoreTextEffect){
							GameObject effectObj=Instantiate(sc.scoreTextEffect,transform.position,Quaternion.identity);
							// Falls back to the literal text when the dictionary lookup throws,
							// e.g. for a missing key.
							try{
								effectObj.GetComponent<AddScoreTextEffect>().score.text = LanguageDictionary.stringList ["Extra Ball"];
							}catch{
								UnityEngine.Debug.Log ("Error key: Extra Ball");
								effectObj.GetComponent<AddScoreTextEffect>().score.text ="Extra Ball";
							}
							effectObj.GetComponent<AddScoreTextEffect>().score.fontSize=50;
							effectObj.GetComponent<AddScoreTextEffect>().score.color=Color.red;
							Destroy(effectObj,1);
						}
						if(dp){
							// Adds the bonus only while haveExtraball is false, then sets it,
							// which also stops further drops in EventSnowMan and EventSanta.
							if (!haveExtraball) {
								dp.isBallBonusCount +=1;
								haveExtraball=true;
							}
							if(ballBonus){
								dp.ball.GetComponent<SpriteRenderer>().sprite=ballBonus;
							}
						}
						if(soundCompleted){
							GameMaster.Instance.sm.PlaySoundUnlimit(soundCompleted,GameMaster.Instance.sm.volumeSound);
						}
						if(x6){
							Color32 c=x6.color;
							c.a=255;
							x6.color=c;
						}
					}
					break;
				}
			}
		} else {
			GameObject items = Instantiate (itemsDropColor [temp], tranTemp.position, Quaternion.identity);
			for(int i=0;i<itemsOnGame.Length;i++){
				if(items.name.ToString().Contains(itemsOnGame[i].name.ToString())){
					itemsDropColor[temp]=null;
					countItemsColorDroped++;
					GameObject temp2=itemsOnGame[i].gameObject;
					items.name=temp2.name;
					itemsOnGame[i]=items.GetComponent<SpriteRenderer>();
					items.transform.parent=temp2.transform.parent;
					items.transform.localRotation=temp2.transform.localRotation;
					items.transform.localScale=temp2.transform.localScale;
					items.GetComponent<SnowManItems>().posTo=temp2.transform.localPosition;
					items.GetComponent<SnowManItems>().itemsRemove=temp2;
					// Unlike the Santa branch, here the text effect shows only when dp exists.
					if(countItemsColorDroped==itemsDropColor.Length){
						sc.x6=true;
						if(dp){
							if(sc.scoreTextEffect){
								GameObject effectObj=Instantiate(sc.scoreTextEffect,transform.position,Quaternion.identity);
								try{
									effectObj.GetComponent<AddScoreTextEffect>().score.text = LanguageDictionary.stringList ["Extra Ball"];
								}catch{
									UnityEngine.Debug.Log ("Error key: Extra Ball");
									effectObj.GetComponent<AddScoreTextEffect>().score.text ="Extra Ball";
								}
								effectObj.GetComponent<AddScoreTextEffect>().score.fontSize=50;
								effectObj.GetComponent<AddScoreTextEffect>().score.color=Color.red;
								Destroy(effectObj,1);
							}
							if(!haveExtraball){
								dp.isBallBonusCount +=1;
								haveExtraball=true;
							}
							if(ballBonus){
								dp.ball.GetComponent<SpriteRenderer>().sprite=ballBonus;
							}
						}
						if(soundCompleted){
							GameMaster.Instance.sm.PlaySoundUnlimit(soundCompleted,GameMaster.Instance.sm.volumeSound);
						}
						if(x6){
							Color32 c=x6.color;
							c.a=255;
							x6.color=c;
						}
					}
					break;
				}
			}
		}
	}
}
