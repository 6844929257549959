/*
 * Starts a scene change on any key press by playing a sound and loading a scene 0.9 seconds later.
 * From EndRoll it returns to HomeScene, and from any other scene it loads scene "1".
 */
using UnityEngine;

public class HomeButtonManager : MonoBehaviour
{
    private bool isMove = false;//ボタンを押したかどうかフラグ
    public UIPlaySound _Sound = null;
    void Start()
    {

    }

    void Update()
    {
        if (Input.anyKeyDown)
        {
            _Sound.Play();
            GotoPlayScene();
        }
    }

    public void GotoPlayScene()
    {
        // isMove lets only the first press schedule a load, but the sound still plays on every
        // press.
        if (isMove)
        {
            return;
        }

        isMove = true;
        if (Application.loadedLevelName == "EndRoll")
        {
            Invoke("BackHome", 0.9f);
        }
        else
        {
            Invoke("SceneMove",0.9f);
        }
    }

    public void SceneMove()
    {
        Application.LoadLevel("1");
    }

    public void BackHome()
    {
        Application.LoadLevel("HomeScene");
    }
}
