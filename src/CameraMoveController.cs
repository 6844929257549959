/*
 * Keeps the camera following the player horizontally at a fixed height, leading slightly in the
 * direction the player has been moving, and clamps it between MinX and MaxX. Start records the
 * camera's height and snaps the camera onto the player. FixedUpdate then reads Player.axisXFactor
 * each physics step, so a GameObject named "Player" carrying a Player component must exist.
 */
using UnityEngine;

public class CameraMoveController : MonoBehaviour {
    /// <summary>
    /// Camera height captured once in Start and reused by every later step.
    /// </summary>
    float y;
    /// <summary>
    /// Scales axisXFactor, which Player keeps within ±100, into a horizontal lead of at most ±0.5
    /// units.
    /// </summary>
    float allowance_x = 0.005f;
    public Transform _CameraTransform = null;
    public Transform _PlayerTransform = null;
    public float MaxX = 1894f;
    public float MinX = -1894f;
    Vector2 position;
    float _PlayerAxisXFactor;
    Player player;
	// Use this for initialization
	void Start () {
        // The starting y is kept as the fixed height and is also added to the player's y, but only
        // for this first placement.
        y = _CameraTransform.position.y;
        position = _PlayerTransform.position;
        position.y += y;
        _CameraTransform.position = position;
        player = GameObject.Find("Player").GetComponent<Player>();
        _PlayerAxisXFactor = player.axisXFactor;
	}
	
	void FixedUpdate () {
        // Restored each step so the camera stays at the height captured in Start instead of
        // following the player vertically.
        position.y = y;
        _PlayerAxisXFactor = player.axisXFactor;
        // Example: the player at x=10 with axisXFactor 60 puts the camera at x=10.3.
        position.x = _PlayerTransform.position.x + _PlayerAxisXFactor * allowance_x;

        _CameraTransform.position = position;

        // The position is set in world space, but the clamp reads and writes localPosition, so
        // MaxX and MinX are in the parent's space.
        if (MaxX < _CameraTransform.localPosition.x)
        {
            Vector2 tempMax = _CameraTransform.localPosition;
            tempMax.x = MaxX;
            _CameraTransform.localPosition = tempMax;
        }
        if (_CameraTransform.localPosition.x < MinX)
        {
            Vector2 tempMin = _CameraTransform.localPosition;
            tempMin.x = MinX;
            _CameraTransform.localPosition = tempMin;
        }
	}
}
