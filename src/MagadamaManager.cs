/*
 * Makes this object vanish after its first touch by the player or an attack. The collider is
 * switched off and a TweenAlpha fade starts, and the fade's finish callback, set up by
 * SetTweenFinishMethod, destroys the object.
 */
using UnityEngine;

public class MagadamaManager : MonoBehaviour {

    bool isDeath;

    void OnTriggerStay2D(Collider2D other)
    {
        // Needed because OnTriggerStay2D fires every physics step while objects overlap; without
        // it the fade would restart repeatedly.
        if (isDeath)
        {
            return;
        }

        if (other.tag == "Player" || other.tag == "AttackCollider")
        {
            isDeath = true;
            GetComponent<CircleCollider2D>().enabled = false;
            GetComponent<TweenAlpha>().enabled = true;
        }
    }

    public void Death()
    {
        Destroy(gameObject);
    }

    /// <summary>
    /// Editor helper run from the context menu. It sets the fade to go from opaque to transparent,
    /// registers Death for when the fade ends, and leaves the tween off until a hit enables it.
    /// </summary>
    [ContextMenu("Test")]
    public void SetTweenFinishMethod()
    {
        TweenAlpha tween_a = GetComponent<TweenAlpha>();
        tween_a.from = 1f;
        tween_a.to = 0f;
        EventDelegate.Add(tween_a.onFinished, Death);
        tween_a.enabled = false;
    }
}
