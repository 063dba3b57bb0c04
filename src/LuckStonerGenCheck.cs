using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Turns on collision between the ball and the ignoreLayder layer only while the ball rises through
/// this trigger, and adds a diamond at most once per timedelay seconds.
/// </summary>
public class LuckStonerGenCheck : MonoBehaviour
{
    public LayerMask ignoreLayder;
    RandomPanelDiamond rd;
    SoundManager sm;
    public AudioClip sound;
    public float timedelay = 10;
    public Text time;
    float timeCount;
    public bool canVibrate;
    public Transform checkLocation;
    public Diepoint dp;
    GameObject ball;

    // Use this for initialization
    void Start()
    {
        dp = FindObjectOfType<Diepoint>();
        sm = GameMaster.Instance.sm;
        rd = FindObjectOfType<RandomPanelDiamond>();
        // Log base 2 of the mask value gives the layer index; this assumes the mask holds exactly
        // one layer, e.g. value 256 gives layer 8.
        Physics2D.IgnoreLayerCollision(Mathf.RoundToInt(Mathf.Log(ignoreLayder.value, 2)), LayerMask.NameToLayer("Ball"), true);
    }

    void Update()
    {
        // Follows Diepoint's current ball, which may be replaced after a drain.
        if (ball != dp.ball)
        {
            ball = dp.ball;
        }
        if (ball)
        {
            // Above checkLocation the ball passes through again, so it cannot be stopped from
            // above.
            if (ball.transform.position.y > checkLocation.position.y)
            {
                Physics2D.IgnoreLayerCollision(Mathf.RoundToInt(Mathf.Log(ignoreLayder.value, 2)), LayerMask.NameToLayer("Ball"), true);
            }
        }

        // Shows remaining cooldown in whole seconds, or 0 when a diamond can be earned again.
        if (timeCount > Time.time)
            time.text = "" + Mathf.RoundToInt(timeCount - Time.time);
        else
            time.text = "0";
    }

    //kiểm tra va chạm với Ball:
    private void OnTriggerEnter2D(Collider2D col)
    {
        if (col.CompareTag("Ball"))
        {
            if (col.gameObject.GetComponent<Rigidbody2D>().velocity.y >= 0)
            {
                if (canVibrate)
                {
                    Vibration.Vibrate(20);
                }
                //Kích hoạt va chạm giữa Ball và Gen:
                Physics2D.IgnoreLayerCollision(Mathf.RoundToInt(Mathf.Log(ignoreLayder.value, 2)), LayerMask.NameToLayer("Ball"), false);

                //Kiểm tra Ball rơi trên Gen và thời gian delay:
                if ((col.gameObject.GetComponent<Rigidbody2D>().velocity.y > 0) && (timeCount <= Time.time))
                {
                    //PlaySound lên Rd tại đây:
                    if (sound)
                    {
                        sm.PlaySoundUnlimit(sound, sm.volumeSound);
                    }

                    rd.AddDiamond();
                    // Starts the cooldown; entries before Time.time reaches this still enable
                    // collision but add no diamond.
                    timeCount = Time.time + timedelay;
                } 
            }
        }
    }

    private void OnTriggerExit2D(Collider2D col)
    {
        if (col.CompareTag("Ball"))
        {
            //Kiểm tra tốc độ của Ball:
            if (col.gameObject.GetComponent<Rigidbody2D>().velocity.y <= 0)
            {
                //Ball ra quá Gen hoạc Ball nằm trên Gen: => hủy va chạm giữa Ball và GenCheck (Gen không hoạt động).
                Physics2D.IgnoreLayerCollision(Mathf.RoundToInt(Mathf.Log(ignoreLayder.value, 2)), LayerMask.NameToLayer("Ball"), true);
            }
        }
    }
}
