using UnityEngine;

public class Lid : MonoBehaviour {

    public UI2DSprite ui2dsprite = null;
    public float lethargy_level = 600.0f;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        // The height shrinks 10 per second from 600, reaching 0 after 60 s and continuing below
        // that.
        lethargy_level -= Time.deltaTime * 10;
        ui2dsprite.SetDimensions(900, (int)lethargy_level);
	
	}
}
