/*
 * Sizes the orthographic camera so that its visible width stays at screenWidth / 100 world units
 * for any aspect ratio, recomputing every frame to follow resolution changes.
 */
using UnityEngine;

[RequireComponent(typeof(Camera))]
public class FixedWidthCamera : MonoBehaviour
{
    public float screenWidth = 600;

    Camera c;
    float size;
    float ratio;
    float screenHeight;

    void Awake()
    {
        c = GetComponent<Camera>();
        ratio = (float)Screen.height / Screen.width;
        screenHeight = screenWidth * ratio;
        // Orthographic size is half the view height, e.g. 600 on a 1080×1920 screen gives about
        // 5.33.
        size = screenHeight / 200;
        c.orthographicSize = size;
    }

    void Update ()
    {
        c = GetComponent<Camera>();
        ratio = (float)Screen.height / Screen.width;
        screenHeight = screenWidth * ratio;
        size = screenHeight / 200;
        c.orthographicSize = size;
    }
}
