/*
 * Relays player contact with this child trigger to its parent: it sends FindPlayer with the
 * player's transform on entry and LoseSightOfPlayer on exit. DontRequireReceiver keeps this silent
 * when the parent has no such method.
 */
using UnityEngine;

public class FIndTriggerManager : MonoBehaviour {
    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "Player")
        {
            transform.parent.SendMessage("FindPlayer", other.transform, SendMessageOptions.DontRequireReceiver);
        }
    }

    void OnTriggerExit2D(Collider2D other)
    {
        if (other.tag == "Player")
        {
            transform.parent.SendMessage("LoseSightOfPlayer", SendMessageOptions.DontRequireReceiver);
        }
    }
}
