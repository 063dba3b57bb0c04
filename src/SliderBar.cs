/*
 * Links a UI slider to the stored "performance" preference through a linear mapping where slider 0
 * means 0.01 and slider 1 means 0.005.
 */
using UnityEngine;
using UnityEngine.UI;

public class SliderBar : MonoBehaviour
{
	Slider sld;
	float oldvalue;

	// Use this for initialization
	void Start ()
	{
		sld = GetComponent<Slider> ();
		
		if (sld != null) {
			if (PlayerPrefs.HasKey ("performance")) {
				// This is the inverse of the mapping in Update: a stored 0.0075 gives (0.01 -
				// 0.0075) / 0.005 = 0.5.
				sld.value = (0.01f - PlayerPrefs.GetFloat ("performance")) / (0.01f - 0.005f);
			} else {
				sld.value = 0;
			}
		}
		oldvalue = sld.value;
	}
	
	// Update is called once per frame
	void Update ()
	{
		// The preference is written only when the value differs from the last one written.
		if (sld.value != oldvalue) {
			PlayerPrefs.SetFloat ("performance", -(0.01f - 0.005f) * sld.value + 0.01f);
			oldvalue = sld.value;
		}
	}
}
