/*
 * Spawns one random diamond pattern. Each form in childGames marks diamond spots with its
 * descendants. AddDiamond picks a form and a color, spawns that color at each spot with the spot's
 * scale, parents the diamonds here, and schedules them to be destroyed.
 */
using UnityEngine;

public class RandomPanelDiamond : MonoBehaviour {

	public GameObject[] childGames;
	Transform[] childOfChilds;
	public GameObject[] diamondColors;
	
	
	int formType;
	
	LuckStonerGenCheck luckStonerGenCheck;
	GenDiamond gd;
	
	// Use this for initialization
	void Start () {
		luckStonerGenCheck = FindObjectOfType<LuckStonerGenCheck>();
		gd = FindObjectOfType<GenDiamond>();
		
		if(childGames.Length > 0){
			for (int i = 0; i < childGames.Length ; i++) {
				childGames[i].SetActive(false);
			}
			
		}
	}
	
	int randomForm(){
		return Random.Range(0,childGames.Length);
	}
	
	int randomColorDiamond(){
		return Random.Range(0,diamondColors.Length);
	}
	
	public void AddDiamond(){
		int form = randomForm();
		int color = randomColorDiamond();
		
		// GetComponentsInChildren skips inactive objects, so the form is shown for the read and
		// hidden again afterwards.
		childGames[form].SetActive(true);
		childOfChilds = childGames[form].GetComponentsInChildren<Transform>();
		if(childOfChilds.Length > 0){
			for (int i = 0; i < childOfChilds.Length ; i++) {
				// Transforms at the form's own position, the root among them, get no diamond.
				if(childOfChilds[i].position != childGames[form].transform.position){
					GameObject diamond = Instantiate(diamondColors[color],childOfChilds[i].position,Quaternion.identity);
					diamond.transform.parent = this.gameObject.transform;
					diamond.transform.localScale = childOfChilds[i].localScale;
					if(luckStonerGenCheck)
				      	Destroy(diamond,luckStonerGenCheck.timedelay);
					if(gd)
						Destroy(diamond,gd.timedelay);
				}
			}
		}
		childGames[form].SetActive(false);
	}
}
