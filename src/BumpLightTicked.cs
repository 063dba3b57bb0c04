/*
 * Runs one light in a group under a ThreeBumpLight parent. A Ball entering the trigger turns the
 * light on by enabling its Animator and takes one from the parent's ticked count; the light that
 * brings the count to zero calls GetScore. RestoreTicked blinks the light and turns it off.
 */
using System.Collections;
using UnityEngine;

public class BumpLightTicked : MonoBehaviour
{

    public bool statusOn;
    private Animator anim;
    private Sprite backupSprite;
    public SpriteRenderer sp;
    private ThreeBumpLight tbl;
    private SoundManager sm;
    public AudioClip clip;

    private void Start()
    {
        sp = GetComponent<SpriteRenderer>();
        backupSprite = sp.sprite;
        anim = GetComponent<Animator>();
        tbl = GetComponentInParent<ThreeBumpLight>();
        sm = FindObjectOfType<SoundManager>();
        if (anim)
        {
            if (statusOn)
            {
                anim.enabled = true;
            }
            else
            {
                anim.enabled = false;
                sp.sprite = backupSprite;
            }
        }
    }


    /// <summary>
    /// Only an off light with an Animator reacts, so each light counts once until it is restored.
    /// </summary>
    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.CompareTag("Ball"))
        {
            if (!statusOn)
            {
                if (anim)
                {
                    statusOn = true;
                    if (tbl)
                    {
                        tbl.ticked--;
                    }
                    anim.enabled = true;
                    if (sm && clip)
                    {
                        sm.PlaySoundUnlimit(clip, sm.volumeSound);
                    }
                    if (tbl && tbl.ticked == 0)
                    {
                        tbl.GetScore();
                    }
                }
            }
        }
    }

    public void RestoreTicked()
    {
        StartCoroutine(effect());
    }

    /// <summary>
    /// blinkTime goes from 6 down to 0 over seven 0.1 s steps. Even values show the idle sprite and
    /// odd ones the animation, so the light ends off after 0.7 s. statusOn stays true until then,
    /// so a ball cannot relight it mid-blink.
    /// </summary>
    IEnumerator effect()
    {
        int blinkTime = 7;
        WaitForSeconds wait = new WaitForSeconds(0.1f);
        while (blinkTime > 0)
        {
            blinkTime--;
            if (blinkTime % 2 == 0)
            {
                anim.enabled = false;
                sp.sprite = backupSprite;
            }
            else
            {
                anim.enabled = true;
            }
            yield return wait;
        }
        statusOn = false;
    }
}
