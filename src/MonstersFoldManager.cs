/*
 * Editor helper that runs MonsterLaneSet on each direct child, and each child must carry
 * MonsterPostionSetManager.
 */
using UnityEngine;

public class MonstersFoldManager : MonoBehaviour {

    [ContextMenu("MonsterSetUp")]
    public void MonsterSetUp()
    {
        // All children are collected before any is moved, because MonsterLaneSet reparents each
        // one; moving them inside the loop would shrink childCount and shift the indices.
        GameObject[] Monsters = new GameObject[transform.childCount];
        for (int i = 0; i < transform.childCount; i++)
        {
            Monsters[i] = transform.GetChild(i).gameObject;
        }

        for (int i = 0; i < Monsters.Length; i++)
        {
            Monsters[i].GetComponent<MonsterPostionSetManager>().MonsterLaneSet();
        }
    }
}
