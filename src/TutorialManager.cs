/*
 * Steps a tutorial label through fixed messages. Start shows step 0, and each NextFlag call from a
 * Tutorial zone increments flag and refreshes the label. Steps 0 to 6 each set a message, step 7
 * hides the label, and any later step destroys this object's first child.
 */
using UnityEngine;

public class TutorialManager : MonoBehaviour {

    public UILabel TutorialLabel = null;
    private int flag;

	// Use this for initialization
	void Start () {
        FlagChange();
	}

    public void NextFlag()
    {
        flag++;
        FlagChange();
    }

    public void FlagChange()
    {
        switch (flag)
        {
            case 0:
                TutorialLabel.text = "左右矢印キーで方向移動";
                break;

            case 1:
                TutorialLabel.text = "スペースキーでジャンプ";
                break;
            case 2:
                TutorialLabel.text = "よくできました";
                break;
            case 3:
                TutorialLabel.text = "Zキーで攻撃";
                break;

            case 4:
                TutorialLabel.text = "お疲れ様でした";
                break;

            case 5:
                TutorialLabel.text = "端まで移動しましょう";
                break;
            case 6:
                TutorialLabel.text = "次のステージで\n折り返して";
                break;
            case 7:
                // Disabling the UILabel hides the text but keeps the object.
                TutorialLabel.enabled = false;
                break;
            default:
                // Runs on every call from step 8 onward, each time removing whichever child is
                // first.
                Destroy(transform.GetChild(0).gameObject);
                break;
        }
    }
}
