/*
 * A controller with movement and jumping but no attack. It also tracks the highest height at which
 * the player has stood, for CameraMoveControllerSelrozo. The value starts at -30 and only ever
 * rises.
 */
using UnityEngine;

public class PlayerControllerSelrozo : MonoBehaviour {

    private float altitude = -30.0f;
    public Player _Player = null;
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        float axisValue = Input.GetAxis("Horizontal");
        Move(axisValue);

        bool isJumpKeyPress = Input.GetKeyDown(KeyCode.Space);
        Jump(isJumpKeyPress);

        // isGround is false from a jump until landing on a ground object, so heights reached
        // mid-jump are ignored. Example: landing on a ledge at y=2 from y=0 raises altitude to 2,
        // and dropping back down keeps it at 2.
        if (_Player.isGround())
        {
            if (altitude < _Player.transform.position.y)
            {
                altitude = _Player.transform.position.y;
            }
        }
        
	}

    public float Altitude()
    {
        return altitude;
    }
    private void Jump(bool isJumpKeyPress)
    {
        if (isJumpKeyPress)
        {
            _Player.Jump();
        }
    }

    private void Move(float axisValue)
    {
        _Player.Move(axisValue);
    }
}
