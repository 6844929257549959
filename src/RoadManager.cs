/*
 * Advances the stage. Each upRoad call moves to the next road, shows only that road's object
 * group, switches between two road layouts, and makes the eyeball larger, lower and more opaque.
 * When the count reaches clearType, BossScene reveals the boss, and any other scene runs Clear.
 * Clear hands the player over to a tween and loads the next scene after 4.5 seconds. After the
 * tween finishes, Update drifts the player toward a fixed point. SceneMove maps 1 to 2, 2 to
 * BossScene and BossScene to EndRoll.
 */
using UnityEngine;

public class RoadManager : MonoBehaviour {
    private int roadtype; //[0]から上に数えて[4] にするか
    public int clearType = 4;
    public Transform m_RoadParent;
    public Transform m_RoadParentReverse;
    public Transform m_EyeBall;
    public GameObject[] ObjectRoots;
    public GameObject m_Player;
    public EyeManager m_EyeManager;
    public GameObject GoalLight;
    public GameObject Boss;

    bool isUnderMedama;

	// Use this for initialization
	void Start () {
        // Shows only group 0, matching the starting roadtype of 0.
        for (int i = 1; i < ObjectRoots.Length; i++)
        {
            ObjectRoots[i].SetActive(false);
        }
	}

    public int getRoadType()
    {
        return roadtype;
    }

    public void upRoad()
    {
        // The static BossKodomoManager.isBoss is true only after the final upRoad in BossScene.
        BossKodomoManager.isBoss = false;
        roadtype++;
        if (roadtype == clearType)
        {
            if (Application.loadedLevelName == "BossScene")
            {
                BossKodomoManager.isBoss = true;
                Boss.GetComponent<UI2DSprite>().enabled = false;
                Boss.transform.GetChild(0).gameObject.SetActive(true);
                m_EyeManager.CancelInvoke();
                m_EyeManager.Move();

            }
            else
            {
                BossKodomoManager.isBoss = false;
                Clear();
            }
        }
        else
        {
            m_EyeManager.CancelInvoke();
            m_EyeManager.Move();

            // textureの並び変え
            if (roadtype % 2 == 0)
            {
                // Even counts use the normal layout and odd counts the reversed one, and the first
                // roadtype children are hidden. Example: roadtype 3 shows the reversed parent with
                // children 0 to 2 turned off.
                m_RoadParent.gameObject.SetActive(true);
                m_RoadParentReverse.gameObject.SetActive(false);
                for (int i = 0; i < roadtype; i++)
                {
                    m_RoadParent.GetChild(i).gameObject.SetActive(false);
                }
            }
            else
            {

                m_RoadParent.gameObject.SetActive(false);
                m_RoadParentReverse.gameObject.SetActive(true);

                for (int i = 0; i < roadtype; i++)
                {
                    m_RoadParentReverse.GetChild(i).gameObject.SetActive(false);
                }
            }
        }
        // Only the group at index roadtype stays active; if roadtype is past the end of the array,
        // none are.
        for (int i = 0; i < ObjectRoots.Length; i++)
        {
            if (i == roadtype)
            {
                ObjectRoots[i].SetActive(true);
            }
            else
            {
                ObjectRoots[i].SetActive(false);
            }
        }
        
        // 眼球を少しづつ拡大して下に移動、不透明にする
        Vector3 scale = m_EyeBall.localScale;
        // Compounds on each call: after four calls the scale is 1.3^4, about 2.86 times the start,
        // and alpha has risen by 0.8.
        scale *= 1.3f;
        m_EyeBall.localScale = scale;

        Vector2 pos = m_EyeBall.localPosition;
        pos.y -= 20;
        m_EyeBall.localPosition = pos;
        
        Color color = m_EyeBall.GetComponent<UI2DSprite>().color;
        color.a += 0.2f;
        m_EyeBall.GetComponent<UI2DSprite>().color = color;
    }

    void Clear()
    {
        // The PlayerController and CameraMoveController turned off here sit on this same object,
        // so input and camera following stop.
        GetComponent<PlayerController>().enabled = false;
        GoalLight.SetActive(true);
        GetComponent<CameraMoveController>().enabled = false;
        // Removing the Rigidbody2D keeps physics from moving the player while the TweenPosition
        // runs; its finish calls PlayerMoveToUnderMedama, as registered in Player.Awake.
        Destroy(m_Player.GetComponent<Rigidbody2D>());
        m_Player.GetComponent<Player>().enabled = false;
        m_Player.GetComponent<TweenPosition>().enabled = true;
        Debug.Log("Clear");
        GetComponent<EyeManager>().isGoal = true;
        Invoke("SceneMove",4.5f);
    }

    public void SceneMove()
    {  
        if (Application.loadedLevelName == "BossScene")
        {
            Application.LoadLevel("EndRoll");
            return;
        }

        // Scene names other than BossScene must be integers, or int.Parse throws.
        int num = int.Parse(Application.loadedLevelName);
        string next = string.Empty;

        if (num == 1)
        {
            next = "2";
        }
        else if (num == 2)
        {
            next = "BossScene";
        }

        Application.LoadLevel(next);
    }

    public void PlayerMoveToUnderMedama()
    {
        isUnderMedama = true;
        m_Player.GetComponent<TweenAlpha>().enabled = true;
        m_Player.GetComponent<TweenRotation>().enabled = true;
    }

    void Update()
    {
        if (isUnderMedama)
        {
            // Fixed target in the player's parent space; the player moves toward it at 50 units
            // per second.
            Vector2 medama = new Vector2(-1949f,274f);
            Vector2 player = m_Player.transform.localPosition;

            Vector2 direction = (medama - player).normalized;

            player += direction * Time.deltaTime * 50;
            m_Player.transform.localPosition = player;
        }
    }
}
