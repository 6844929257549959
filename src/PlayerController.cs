/*
 * Reads keyboard input each frame and forwards it to Player. The Horizontal axis goes to Move
 * every frame, and Space and Z presses go to Jump and Attack. GetKeyDown is true only on the frame
 * a key goes down, so holding a key gives one jump or attack.
 */
using UnityEngine;

public class PlayerController : MonoBehaviour {
    public Player _Player = null;

    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        float axisValue = Input.GetAxis("Horizontal");
        // Called even with zero input; Player ignores that case.
        Move(axisValue);

        //スペースキーが押された時
        bool isJumpKeyPress = Input.GetKeyDown(KeyCode.Space);
        Jump(isJumpKeyPress);

        bool isAttackKeyPress = Input.GetKeyDown(KeyCode.Z);
        Attack(isAttackKeyPress);
    }

    private void Attack(bool isAttackKeyPress)
    {
        if (isAttackKeyPress)
        {
            _Player.Attack();
        }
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
