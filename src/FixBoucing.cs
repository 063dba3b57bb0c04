/*
 * Sets a landing flag and logs it on any collision, then clears the flag at the first physics step
 * where the body moves downward.
 */
using UnityEngine;

public class FixBoucing : MonoBehaviour
{
    bool landing;

    void OnCollisionEnter2D(Collision2D collision)
    {
        landing = true;
        print(landing);
    }

    void FixedUpdate()
    {
        if (!landing) return;
        if (GetComponent<Rigidbody2D>().velocity.y < 0)
        {
            landing = false;
        }
    }


}
