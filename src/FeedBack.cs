/*
 * Shows and hides a feedback prompt in turn, and opens a prefilled mail draft when the player
 * clicks this object while the prompt is shown. The unshowFB coroutine switches between the
 * "Feedback" and "FeedbackRevert" animations every timeUnshowFeedback seconds and flips
 * showFeedback, which Update checks before acting on a click.
 */
using UnityEngine;
using System.Collections;

public class FeedBack : MonoBehaviour
{
    Animator anim;
    bool showFeedback;
    public LayerMask layerSet;

    public float timeUnshowFeedback = 10f;
    WaitForSeconds wait;

	// Use this for initialization
	void Start ()
    {
        anim = GetComponent<Animator>();
        // Created only once, so changing timeUnshowFeedback after Start does not change the cycle.
        wait = new WaitForSeconds(timeUnshowFeedback);
        StartCoroutine(unshowFB());
	}
	
	void Update ()
    {
	    if (Input.GetKeyDown(KeyCode.Mouse0))
        {
            // Only colliders on layerSet are hit, and the click counts only if the first hit is
            // this object.
            RaycastHit2D hit = Physics2D.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition).origin, Camera.main.ScreenPointToRay(Input.mousePosition).direction, Mathf.Infinity, layerSet);
            if (hit && hit.collider.gameObject == this.gameObject)
            {
                if (anim)
                {
                    if (showFeedback)
                    {
                        EmailUs();
                    }
                }
            }
        }
	}

    IEnumerator unshowFB()
    {
        yield return wait;
        // Each pass starts the next one. Because showFeedback starts false, the first pass after a
        // full wait shows the prompt; without an Animator the cycle stops.
        if (anim)
        {
            if (showFeedback)
            {
                anim.Play("FeedbackRevert");
                showFeedback = false;
                StartCoroutine(unshowFB());
            }
            else
            {
                anim.Play("Feedback");
                showFeedback = true;
                StartCoroutine(unshowFB());
            }

        }
    }


    public void EmailUs()
    {

        string email = "feedback@mail.example";
        string subject = MyEscapeURL("FEEDBACK/SUGGESTION (" + SystemInfo.operatingSystem + ")");
        string body = MyEscapeURL("Please Enter your message here" + "\n\n\n\n________\n\n" + "Please Do Not Modify This\n\n" + "Model: " + SystemInfo.deviceModel + "\n\n" + "OS: " + SystemInfo.operatingSystem + "\n\n________");
        // The body includes the device model and OS.
        Application.OpenURL("mailto:" + email + "?subject=" + subject + "&body=" + body);
    }


    string MyEscapeURL(string url)
    {
        // EscapeURL encodes spaces as '+', so these are changed to %20 for the mailto link; a
        // literal plus sign is already encoded as %2B and stays unchanged.
        return WWW.EscapeURL(url).Replace("+", "%20");
    }
}
