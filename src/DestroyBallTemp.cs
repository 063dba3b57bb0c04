/*
 * In solo mode with balls left, each ball reaching this trigger is destroyed and counted down, and
 * ChangebackgroundPoint ends solo when the count hits zero.
 */
using UnityEngine;

public class DestroyBallTemp : MonoBehaviour {

	private ChangebackgroundPoint cbp;
	public CircleCollider2D center;
	// Use this for initialization
	void Start () {
		cbp = GetComponentInParent<ChangebackgroundPoint>();
	}

	void OnTriggerEnter2D(Collider2D col)
	{
		//Nếu là bóng
		if(col.CompareTag("Ball"))
		{
			if(cbp && cbp.isSolo){
				if(cbp.ballSoloNumber>0){
					DestroyObject(col.gameObject);
					cbp.ballSoloNumber--;
					if(cbp.ballSoloNumber == 0){
						cbp.EndSolo();
					}
				}
			}
		}
	}
}
