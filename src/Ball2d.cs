/*
 * Holds a ball's alive flag, sprite object and cached Transform and Rigidbody2D; entering a
 * trigger does nothing.
 */
using UnityEngine;
using UnityEngine.UI;

public class Ball2d : MonoBehaviour {

	[Tooltip("Define If This Ball Is Inside The Game")]
	public bool isAlive;

	[Tooltip("Caching Transform")]
	public Transform tr;

	[Tooltip("Caching Rigidbody")]
	public Rigidbody2D rb;

	[Tooltip("Ball Sprite GameObject")]
	public GameObject ballSprite;

	void Awake (){

		// Overwrites any Inspector-assigned references when the object wakes.
		tr = GetComponent<Transform>();

		rb = GetComponent<Rigidbody2D>();

	}

    void OnTriggerEnter2D (Collider2D __c){
        
	}
}
