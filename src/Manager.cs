using UnityEngine;

public class Manager : MonoBehaviour {

    /// <summary>
    /// Both start at 3, and nothing in this class changes them.
    /// </summary>
    public int life = 3;
    public int cafein = 3;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
