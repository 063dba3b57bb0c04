/*
 * Rotates this transform around a centre point in fixed steps while canRotate is true.
 * updateRotation starts or restarts a single coroutine that steps every 0.03 seconds; it ends on
 * its own once canRotate is false, and must be called again to resume. UpdateValue reads two OnOff
 * toggles to flip direction and scale speed.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class LuckyStoner : MonoBehaviour
{

    public Transform center;
    public bool canRotate;
    public bool revert = true;
    public float amplitureRotation;
    private float speedRotation;
    private bool tempRevert;
    public OnOff onOffReversal;
    public OnOff onOffSpeedUp;
    private PauseMenu pause;
    private Transform tranTemp;
    float scale;
    WaitForSeconds wait;
    Coroutine rot;

    void Start()
    {
        wait = new WaitForSeconds(0.03f);
        pause = FindObjectOfType<PauseMenu>();
        speedRotation = amplitureRotation;
        tempRevert = revert;
        tranTemp = transform;
        // The x scale multiplies the step, so a mirrored object with negative x turns the opposite
        // way.
        scale = tranTemp.localScale.x;
        updateRotation();
    }

    public void updateRotation()
    {
        if (canRotate)
        {
            // Stopping the old coroutine first keeps exactly one rotation loop running.
            if (rot != null)
            {
                StopCoroutine(rot);
                rot = StartCoroutine(rotation());
            }
            else
            {
                rot = StartCoroutine(rotation());
            }
        }
    }

    /// <summary>
    /// Same step as the coroutine but without the 1.5 factor, for a single call.
    /// </summary>
    void rotationUpdate()
    {
        if (tempRevert)
        {
            if (pause && !pause.isPause)
                tranTemp.RotateAround(center.position, Vector3.forward, scale * speedRotation);
        }
        else
        {
            if (pause && !pause.isPause)
                tranTemp.RotateAround(center.position, -Vector3.forward, scale * speedRotation);
        }
    }

    IEnumerator rotation()
    {
        while (canRotate)
        {
            if (tempRevert)
            {
                // Each step is scale times speed times 1.5 degrees; with scale 1 and speed 2 that
                // is 3 degrees per 0.03 seconds, about 100 degrees per second at most, since steps
                // cannot come faster than frames. Steps are skipped while paused or when no
                // PauseMenu was found.
                if (pause && !pause.isPause)
                    tranTemp.RotateAround(center.position, Vector3.forward, scale * speedRotation * 1.5f);
            }
            else
            {
                if (pause && !pause.isPause)
                    tranTemp.RotateAround(center.position, -Vector3.forward, scale * speedRotation * 1.5f);
            }
            yield return wait;
        }
    }

    public void UpdateValue()
    {
        if (onOffReversal)
        {
            if (onOffReversal.onoff)
            {
                // The reversal toggle inverts the configured direction rather than forcing one.
                tempRevert = !revert;
            }
            else
                tempRevert = revert;
        }
        if (onOffSpeedUp)
        {
            if (onOffSpeedUp.onoff)
            {
                // Speed is always recomputed from amplitureRotation, so repeated calls do not
                // compound the multiplier.
                speedRotation = onOffSpeedUp.speedUp * amplitureRotation;
            }
            else
            {
                speedRotation = amplitureRotation;
            }
        }
    }
}
