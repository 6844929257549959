/*
 * Waits for FadeIn to be called, then turns the next key press into a single GameOverEnd call on
 * HPManager.
 */
using UnityEngine;

public class DeathManager : MonoBehaviour {

    public HPManager m_HPManager = null;
    private bool isClick;//クリックしたかどうか
    private bool isFadeIn;

	// Update is called once per frame
	void Update () {
        if (isFadeIn)
        {
            if (Input.anyKeyDown)
            {
                OnClick();
            }
        }
	}

    private void OnClick()
    {
        // Once fading has begun, isClick stops repeated key presses from calling GameOverEnd
        // again.
        if (isFadeIn && isClick)
        {
            return;
        }

        isClick = true;
        m_HPManager.GameOverEnd();
    }

    public void FadeIn()
    {
        isFadeIn = true;
    }
}
