/*
 * Runs a bumper bonus: once the cooldown has passed, EventBumper shows a random sprite, sets the
 * score from its index and starts a countdown of timeDelay seconds. Update shows the countdown in
 * whole seconds until it ends.
 */
using UnityEngine;
using UnityEngine.UI;

public class Galaxy : MonoBehaviour
{
    public int score = 500;
    public Sprite[] sps;
    int spLenght;
    public Text scoreText;
    public Text timeText;
    public float timecount;
    public float timeDelay = 30f;
    public Image img;

    public Score sc;
    // Use this for initialization
    void Start ()
    {
        spLenght = sps.Length;


        sc = FindObjectOfType<Score>();
	}
	
	// Update is called once per frame
	void Update ()
    {
        if (timecount > Time.time && timeText)
        {
            timeText.text = string.Empty + Mathf.RoundToInt(timecount - Time.time);
        }
        else if (timeText)
        {
            timeText.text = string.Empty;
        }
    }


    public void EventBumper()
    {
        // Calls made during the countdown are ignored, so the bonus cannot be rerolled until it
        // runs out.
        if (img && timecount <= Time.time)
        {
            int t = random();
            img.sprite = sps[t];
            timecount = Time.time + timeDelay;
            // The score rises with the sprite index, e.g. index 2 gives 1500.
            score = 500 * (t + 1);
            scoreText.text = string.Empty + score;
        }
    }

    int random()
    {
        int x = 0;
        if (spLenght > 0)
        {
            x = Random.Range(0, spLenght);
        }
        return x;
    }
}
