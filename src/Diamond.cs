using UnityEngine;

public class Diamond : MonoBehaviour {

	public GameObject scoreEffect;
	public Sprite score;
	private Score sc;
	private SoundManager sm;
	public int scoreNumber=200;
	public AudioClip sound;
	// Use this for initialization
	void Start () {
		//Giữ cho object này có tỷ lệ 1-1-1
		transform.localScale = new Vector3(1, 1, 1);
		sc = GameMaster.Instance.sc;
		sm = GameMaster.Instance.sm;
	}
	void OnTriggerEnter2D(Collider2D col)
	{
		//Nếu là bóng
		if(col.CompareTag("Ball") && scoreEffect && score != null)
		{
			//Hiển thị số điểm nhận được và tồn tại trong 2 giây
			GameObject textScore = Instantiate(scoreEffect, transform.position, Quaternion.identity);
			textScore.GetComponent<SpriteRenderer>().sprite = score;
			Destroy(textScore, 2f);
			// This adds to sc.score directly rather than through AddScore.
			sc.score += scoreNumber;
			if(sound){
                    sm.PlaySoundUnlimit(sound,sm.volumeSound);
            }
			//Xóa object này
			DestroyObject(gameObject);
		}
	}
}
