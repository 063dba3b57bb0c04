/*
 * Scrolls the renderer's texture sideways by currentSpeed units per second, every frame. The
 * sorting order is set to 7 so it draws over lower layers.
 */
using UnityEngine;
using System.Collections;

public class MusicWave : MonoBehaviour
{
	private Renderer rd;
	private Vector2 currentOffSet;
	public float currentSpeed = 0.2f;

	// Use this for initialization
	void Start ()
	{
		rd = GetComponent<Renderer> ();
		rd.sortingOrder = 7;
	}
	
	// Update is called once per frame
	void Update ()
	{
			Run ();
	}

	void Run ()
	{

		currentOffSet += new Vector2 (currentSpeed * Time.deltaTime, 0);
		// Because sharedMaterial is changed, every renderer using that material scrolls too.
		rd.sharedMaterial.SetTextureOffset ("_MainTex", currentOffSet);
	}

	IEnumerator runing ()
	{
		WaitForSeconds wait = new WaitForSeconds (0.05f);
		while (true) {
			currentOffSet += new Vector2 (currentSpeed * Time.deltaTime, 0);
			rd.sharedMaterial.SetTextureOffset ("_MainTex", currentOffSet);
			yield return wait;
		}
	}
}
