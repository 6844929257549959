/*
 * Editor helper that reparents this object under the scene object for its lane, Objects0 to
 * Objects3, matching the Lane value 0 to 3. Because it relies on GameObject.Find, those objects
 * must exist and be active in the open scene.
 */
using UnityEngine;

public class MonsterPostionSetManager : MonoBehaviour {

    public enum Lane
    {
        lane1 = 0,
        lane2 = 1,
        lane3 = 2,
        lane4 = 3,
    }

    public Lane m_Lane;

    [ContextMenu("MonsterLaneSet")]
    public void MonsterLaneSet()
    {
        GameObject target = null;
        switch (m_Lane)
        {
            case Lane.lane1: target = GameObject.Find("Objects0"); break;
            case Lane.lane2: target = GameObject.Find("Objects1"); break;
            case Lane.lane3: target = GameObject.Find("Objects2"); break;
            case Lane.lane4: target = GameObject.Find("Objects3"); break;
            default: break;
        }
        transform.parent = target.transform;
    }
}
