/*
 * A trigger zone that advances TutorialManager one step when the player enters, then destroys
 * itself so each zone counts only once.
 */
using UnityEngine;

public class Tutorial : MonoBehaviour {
    public TutorialManager m_TutorialManager;

	// Use this for initialization
	void Start () {
	
	}

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "Player")
        {
            m_TutorialManager.NextFlag();
            Destroy(gameObject);
        }
    }
}
