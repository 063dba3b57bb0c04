/*
 * Switches a zone between two visual and collision states, depending on whether the ball entered
 * it moving upward. OnTriggerEnter2D sets isEnter, plays a sound and counts entries toward four
 * achievement tiers. While the public haveEnter flag is also set, FixedUpdate shows goldZoom,
 * hides goldZoomOn and turns off physics between the configured layers and the Ball layer. Once
 * haveEnter is cleared, the next FixedUpdate clears isEnter and restores everything.
 */
using UnityEngine;

public class CheckZoom : MonoBehaviour
{
    public bool isEnter;

    public LayerMask layerIgnore;

    public LayerMask mainLayerIgnore;

    public GameObject goldZoom;

    public GameObject goldZoomOn;

    public bool haveEnter;

    public AudioClip sound;

    private SoundManager sm;

    public bool canIgnoreMainLayer;

    private int count;

    private PluginJava pj;

    /// <summary>
    /// Is this level1
    /// </summary>
    public bool isLevel1 = true;

    void Start()
    {
        pj = Camera.main.GetComponent<PluginJava>();

        if (goldZoom)
        {
            goldZoom.SetActive(false);
        }

        if (goldZoomOn != null)
        {
            goldZoomOn.SetActive(true);
        }
        sm = GameMaster.Instance.sm;
    }

    private void FixedUpdate()
    {
        if (!isEnter)
        {
            return;
        }

        // isEnter is cleared here only when haveEnter is false. That pass falls into the else
        // branch and restores the normal state, and later passes return early above.
        if (!haveEnter && isEnter) isEnter = false;

        if (isEnter == true && haveEnter == true)
        {
            if (goldZoom != null)
            {
                if (!goldZoom.activeSelf)
                {
                    goldZoom.SetActive(true);
                    // Sprites on Bumper2d children stay hidden when the zone is shown.
                    foreach (var s in goldZoom.GetComponentsInChildren<SpriteRenderer>())
                    {
                        if (s.GetComponent<Bumper2d>() != null) s.enabled = false;
                    }
                }
            }

            if (goldZoomOn != null)
            {
                if (goldZoomOn.activeSelf)
                {
                    goldZoomOn.SetActive(false);
                }
            }
            // Mathf.Log(value, 2) turns a single-layer mask into its layer index; for example, a
            // mask value of 256 gives layer 8. The call repeats on every physics step while the
            // zone is active.
            Physics2D.IgnoreLayerCollision(Mathf.RoundToInt(Mathf.Log(layerIgnore.value, 2)), LayerMask.NameToLayer("Ball"), true);

            if (canIgnoreMainLayer)
            {
                Physics2D.IgnoreLayerCollision(Mathf.RoundToInt(Mathf.Log(mainLayerIgnore.value, 2)), LayerMask.NameToLayer("Ball"), true);
            }
        }
        else
        {
            if (goldZoom != null)
            {
                if (goldZoom.activeSelf)
                {
                    goldZoom.SetActive(false);
                }    
            }

            if (goldZoomOn != null)
            {
                if (!goldZoomOn.activeSelf)
                {
                    goldZoomOn.SetActive(true);
                }
            }
            Physics2D.IgnoreLayerCollision(Mathf.RoundToInt(Mathf.Log(layerIgnore.value, 2)), LayerMask.NameToLayer("Ball"), false);

            if (canIgnoreMainLayer)
            {
                Physics2D.IgnoreLayerCollision(Mathf.RoundToInt(Mathf.Log(mainLayerIgnore.value, 2)), LayerMask.NameToLayer("Ball"), false);
            }
        }
    }

    private void OnTriggerEnter2D(Collider2D col)
    {
        if (col.CompareTag("Ball"))
        {
            // Only an upward-moving ball arms the zone, and only once until FixedUpdate clears
            // isEnter.
            if (col.gameObject.GetComponent<Rigidbody2D>().velocity.y > 0 && isEnter == false)
            {
                isEnter = true;
                if (sound)
                {
                    sm.PlaySoundUnlimit(sound, sm.volumeSound);
                }

                if (isEnter && haveEnter && isLevel1)
                {
                    // count starts at zero for each instance and is not saved. The else-if chain
                    // unlocks at most one tier per entry: the highest tier whose threshold count
                    // meets and whose PlayerPrefs key is unset.
                    count++;
                    if (count >= 20 && !PlayerPrefs.HasKey(Googleid.achievement_enter_secret_zoom_20_times))
                    {
                        // When offline nothing is stored, so the tier is tried again on the next
                        // entry. Example: offline for entries 1 to 4, then online at count 5, the
                        // 5-times tier unlocks. At count 6 its key is set, so the chain falls
                        // through to the 1-time tier.
                        if (pj.isOnline())
                        {
                            pj.UnlockAchievement(Googleid.achievement_enter_secret_zoom_20_times);
                            PlayerPrefs.SetInt(Googleid.achievement_enter_secret_zoom_20_times, 1);
                        }
                    }
                    else if (count >= 10 && !PlayerPrefs.HasKey(Googleid.achievement_enter_secret_zoom_10_times))
                    {
                        if (pj.isOnline())
                        {
                            pj.UnlockAchievement(Googleid.achievement_enter_secret_zoom_10_times);
                            PlayerPrefs.SetInt(Googleid.achievement_enter_secret_zoom_10_times, 1);
                        }
                    }
                    else if (count >= 5 && !PlayerPrefs.HasKey(Googleid.achievement_enter_secret_zoom_5_times))
                    {
                        if (pj.isOnline())
                        {
                            pj.UnlockAchievement(Googleid.achievement_enter_secret_zoom_5_times);
                            PlayerPrefs.SetInt(Googleid.achievement_enter_secret_zoom_5_times, 1);
                        }
                    }
                    else if (count >= 1 && !PlayerPrefs.HasKey(Googleid.achievement_enter_secret_zoom_1_time))
                    {
                        if (pj.isOnline())
                        {
                            pj.UnlockAchievement(Googleid.achievement_enter_secret_zoom_1_time);
                            PlayerPrefs.SetInt(Googleid.achievement_enter_secret_zoom_1_time, 1);
                        }
                    }
                }
            }
        }
    }

    void OnDestroy()
    {
        // Physics2D keeps the ignore setting globally, so Ball collisions with both layers are
        // restored when this object goes away.
        Physics2D.IgnoreLayerCollision(Mathf.RoundToInt(Mathf.Log(layerIgnore.value, 2)), LayerMask.NameToLayer("Ball"), false);
        if (canIgnoreMainLayer)
        {
            Physics2D.IgnoreLayerCollision(Mathf.RoundToInt(Mathf.Log(mainLayerIgnore.value, 2)), LayerMask.NameToLayer("Ball"), false);
        }    
    }
}
