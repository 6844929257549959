/*
 * Follows the player with a horizontal dead zone, and vertically by the highest ground altitude
 * reported by PlayerControllerSelrozo. Each Update shifts the camera x only when the player strays
 * more than allowance_x from it, and sets y to that altitude plus a small offset.
 */
using UnityEngine;

public class CameraMoveControllerSelrozo : MonoBehaviour {

    private float y = 0.1f;
    private float allowance_x = 0.3f;

    public Transform _CameraTransform = null;
    public Transform _PlayerTransform = null;
    public PlayerControllerSelrozo _PlayerController = null;

    Vector2 position;
	// Use this for initialization
	void Start () {
        position = _PlayerTransform.position;
        position.y += y;
        _CameraTransform.position = position;
	}
	
	// Update is called once per frame
	void Update () {
        // Example: the camera at 0.5 and the player at 1.0 differ by 0.5, which is more than 0.3,
        // so the camera moves to 0.7 and the player sits at the edge of the dead zone.
        if (_PlayerTransform.position.x - position.x > allowance_x)
        {
            position.x = _PlayerTransform.position.x - allowance_x;
        }
        if (position.x - _PlayerTransform.position.x > allowance_x)
        {
            position.x = _PlayerTransform.position.x + allowance_x;
        }
        // Altitude never drops, so the camera stays put when the player jumps or falls.
        position.y = _PlayerController.Altitude() + y;
        _CameraTransform.position = position;
	}
}
