/*
 * Removes this ball 0.1 s after it touches anything not tagged "Gun".
 */
using UnityEngine;

public class MiniBall : MonoBehaviour
{
	private void OnCollisionEnter2D(Collision2D col)
	{
		if (col.gameObject.tag != "Gun")
		{
			Destroy(gameObject, 0.1f);
		}
	}
}
