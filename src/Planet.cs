/*
 * Whenever a Ball-tagged collider enters this trigger, fires the parent Galaxy's bumper event and
 * adds its score at the ball's position, provided the Galaxy has a score object.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Planet : MonoBehaviour {
    Galaxy gx;
    void Start() {
        gx = GetComponentInParent<Galaxy>();
    }
    void OnTriggerEnter2D(Collider2D col) {
        if (col.CompareTag("Ball") && gx.sc) {
            gx.EventBumper();
            gx.sc.AddScore(gx.score, col.transform.position);
        }
    }
}
