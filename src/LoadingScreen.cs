/*
 * Resets time scale on scene start, mirrors isLoading onto a loading panel every frame, and shows
 * a face panel for half a second.
 */
using UnityEngine;
using System.Collections;

public class LoadingScreen : MonoBehaviour
{
    public bool isLoading;
    public GameObject loadingPanel;
    public GameObject facePanel;

    void Awake()
    {
        // WaitForSeconds runs on scaled time, so a time scale of 0 left from a pause would stall
        // delayFacePanel forever.
        Time.timeScale = 1;
        if (loadingPanel != null)
            loadingPanel.SetActive(isLoading);
        if (facePanel != null)
        {
            facePanel.SetActive(true);
            StartCoroutine(delayFacePanel());
        }
    }

    void Update()
    {
        if (loadingPanel != null)
            loadingPanel.SetActive(isLoading);
    }

    IEnumerator delayFacePanel()
    {
        yield return new WaitForSeconds(0.5f);
        facePanel.SetActive(false);
    }
}
