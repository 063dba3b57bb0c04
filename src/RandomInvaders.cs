/*
 * Spawns a wave of invaders on layout points and sweeps the wave sideways. Start records the world
 * position of each placeholder under childGames and then destroys the placeholders. AddInvaders
 * picks one random prefab and spawns it at every point, 0.01 s apart. After the last spawn, moveX
 * shifts the group by speedMove per frame and reverses direction when it touches a Wall.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class RandomInvaders : MonoBehaviour {

	public GameObject childGames;
	
	Vector3 scale = new Vector3(1,1,1);
	
	public GameObject[] invaders;
	
	
	GenInvader gi;
	
	public List<Vector2> listPos = new List<Vector2>();
	
	int directMove = 1;
	public bool canMoveX;
	
	WaitForSeconds wait = new WaitForSeconds(0.01f);
	public float speedMove;
	
	Vector3 posBackUp;
	
		// Use this for initialization
	void Start () {
		if(childGames){
			childGames.SetActive(true);
			Transform[] childOfChild = childGames.GetComponentsInChildren<Transform>();
			if(childOfChild.Length > 0){
				for (int i = 0; i < childOfChild.Length ; i++) {
					// GetComponentsInChildren includes childGames itself; the name check skips it,
					// along with any child that shares its name.
					if(childOfChild[i].gameObject.name != childGames.gameObject.name){
						listPos.Add(childOfChild[i].transform.position);
						Destroy(childOfChild[i].gameObject);
					}
				}
			}
		}
		
		gi = FindObjectOfType<GenInvader>();
		
		posBackUp = transform.position;
	}
	
	IEnumerator moveX(){
		while(canMoveX){
			transform.position += Vector3.right * directMove * speedMove;
			yield return null;
		}
	}
	
	void OnTriggerEnter2D(Collider2D col){
		if(col.CompareTag("Wall")){
			directMove = -directMove;
		}
	}
	
	int randomInvaders(){
		return Random.Range(0,invaders.Length);
	}
	
	public void AddInvaders(){
		int invader = randomInvaders();
		
		if(listPos.Count > 0){
			StartCoroutine(Gening(invader));
		}
		canMoveX = true;
	}
	
	IEnumerator Gening(int invader){
		// Each wave starts from the position saved in Start.
		transform.position = posBackUp;
		for (int i = 0; i < listPos.Count ; i++) {
			GameObject enemyInvader = Instantiate(invaders[invader],listPos[i],Quaternion.identity);
			enemyInvader.transform.parent = childGames.transform;
			enemyInvader.transform.localScale = scale;
			if(gi){
				// Invaders expire after GenInvader's timedelay when a GenInvader is present.
				Destroy(enemyInvader,gi.timedelay);
			}
			if(i == listPos.Count - 1){
				StartCoroutine(moveX());
			}
			yield return wait;
		}
	}
}
