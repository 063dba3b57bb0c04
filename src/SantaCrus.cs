/*
 * Spawns a temporary box, plays a sound and an animation, and adds score when a ball touches this
 * object. It allows one spawn per contact and none while an object named "Box(Clone)" exists.
 */
using UnityEngine;

public class SantaCrus : MonoBehaviour {
	public GameObject box;
	Score sc;
	public GameObject effectBox;
	public AudioClip sound;
	SoundManager sm;

	public int score;
	/// <summary>
	/// Set on spawn and cleared when the ball leaves, limiting each contact to one box.
	/// </summary>
	bool haveHit;
	void Start () {
		sc=GameMaster.Instance.sc;
		sm=GameMaster.Instance.sm;
	}
	void OnCollisionEnter2D(Collision2D col){
		if (col.gameObject.tag == "Ball") {
			if (box != null && haveHit == false&& GameObject.Find("Box(Clone)")==null) {
				haveHit=true;
				if(sound){
					sm.PlaySoundUnlimit(sound,sm.volumeSound);
				}
				GameObject cbox=Instantiate(box,transform.position,Quaternion .identity);
				if (sc !=null) {
					sc.AddScore(score,col.transform.position);
				}
				effectBox.GetComponent<Animator>().Play("SantaCrus2");
				Destroy(cbox,2.8f);
			}
		}
	}
	/// <summary>
	/// Repeats the enter logic so a ball that stays in contact still spawns a box once the previous
	/// one is destroyed after 2.8 seconds.
	/// </summary>
	void OnCollisionStay2D(Collision2D col){
		if (col.gameObject.tag == "Ball") {
			if (box != null && haveHit == false&& GameObject.Find("Box(Clone)")==null) {
				haveHit=true;
					if(sound){
						sm.PlaySoundUnlimit(sound,sm.volumeSound);
					}
					GameObject cbox=Instantiate(box,transform.position,Quaternion .identity);
					
					if (sc !=null) {
						sc.AddScore(score,col.transform.position);
					}
					effectBox.GetComponent<Animator>().Play("SantaCrus2");
					Destroy(cbox,2.8f);

			}
		}
	}
	void OnCollisionExit2D(Collision2D col){
		if (col.gameObject.tag == "Ball") {
			haveHit = false;
		}
	}
}
