/*
 * Makes this object vanish after its first touch by the player or an attack, as MagadamaManager
 * does but with a box collider. isDeath is set, the collider is turned off and the TweenAlpha fade
 * starts; Death destroys the object.
 */
using UnityEngine;

public class SpiderManager : MonoBehaviour {

    bool isDeath;

    void OnTriggerStay2D(Collider2D other)
    {
        // Needed because OnTriggerStay2D repeats every physics step while objects overlap.
        if (isDeath)
        {
            return;
        }

        if (other.tag == "Player" || other.tag == "AttackCollider")
        {
            isDeath = true;
            GetComponent<BoxCollider2D>().enabled = false;
            GetComponent<TweenAlpha>().enabled = true;
        }
    }

    public void Death()
    {
        Destroy(gameObject);
    }
}
