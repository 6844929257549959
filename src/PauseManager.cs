/*
 * Toggles a pause overlay and stops game time. The Return key presses the pause button unless the
 * game is over.
 */
using UnityEngine;

public class PauseManager : MonoBehaviour {

    bool isPause;

    public GameObject PauseBackground;
    public GameObject PauseTitle;
    public GameObject Button;

    public HPManager m_HPManager = null;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        if (Input.GetKeyDown(KeyCode.Return))
        {
            if(m_HPManager.isGameOver)
            {
                return;
            }
            // Update still runs when timeScale is 0, so Return reaches the button while paused.
            Button.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
        }
	}

    public void Pause()
    {
        // Applies the opposite of the current state and then flips the flag. A timeScale of 0
        // halts physics and any motion scaled by game time.
        if (isPause)
        {
            PauseBackground.SetActive(false);
            PauseTitle.SetActive(false);
            Time.timeScale = 1f;
        }
        else
        {
            PauseBackground.SetActive(true);
            PauseTitle.SetActive(true);
            Time.timeScale = 0;
        }

        isPause = !isPause;
    }
}
