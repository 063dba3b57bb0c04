/*
 * Joins the texts of several small Text elements into this object's Text every frame, wrapping
 * those whose color equals colorChange in red rich-text tags. Once all of them have that color, it
 * asks lv3Maps for a random map, replaces the text with a localized message, awards score and sets
 * haveFinishTravel, which stops further updates. Without lv3Maps nothing completes and the text
 * keeps being rebuilt.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class TRAVEL : MonoBehaviour
{
	public Color colorChange = Color.red;
	public Text[] travelSmalls;
	public Text travel;
	public LV3Maps lv3Maps;
	public bool haveFinishTravel;
	public int score = 20000;
	public Score sc;

	public List<int> numberCatched;
	public List<int> numberEvo1;
	public List<int> numberEvo2;
	public Text x2;
	public Text x4;
	public Text x6;

	public bool haveExrtaBallX2LV3;
	public bool haveExrtaBallX4LV3;
	public bool haveExrtaBallX6LV3;

	// Use this for initialization
	void Start ()
	{
		travel = GetComponent<Text> ();
		sc = GameMaster.Instance.sc;
	}

	// Update is called once per frame
	void Update ()
	{
		if (travelSmalls.Length > 0 && !haveFinishTravel) {
			textTravel ();
		}
	}

	void textTravel ()
	{
		string temp = string.Empty;
		int countRed = 0;
		for (int i = 0; i < travelSmalls.Length; i++) {
			if (travelSmalls [i].color == colorChange) {
				temp += "<color=red>" + travelSmalls [i].text + "</color>";
				countRed++;
			} else {
				temp += travelSmalls [i].text;
			}
		}
		travel.text = temp;
		if (countRed == travelSmalls.Length) {
			if (lv3Maps) {
				lv3Maps.randomMap ();
				// A missing key throws from the dictionary lookup, and the catch falls back to
				// showing the key text itself.
				try {
					travel.text =  LanguageDictionary.stringList ["FINDING POKEMON"];
 
				} catch {
					Debug.Log ("Error key: FINDING POKEMON");
					travel.text = "FINDING POKEMON";
				}
				sc.AddScore (score, transform.position);
				haveFinishTravel = true;
			}

		}

	}

}
