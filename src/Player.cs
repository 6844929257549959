/*
 * Drives the player character. PlayerController calls Move, Jump and Attack from input, and
 * physics callbacks handle landing and damage. Touching a DamageObject switches the state to
 * Damaged, reports the hit to HPManager and knocks the player back; about 0.9 seconds later the
 * state returns to Normal, and movement and jumping are refused until then. axisXFactor
 * accumulates horizontal input and gives CameraMoveController its lead. Awake links the end of the
 * TweenPosition to RoadManager.PlayerMoveToUnderMedama, so a root object named Script holding
 * HPManager and RoadManager must exist.
 */
using UnityEngine;
using System.Collections;

public class Player : MonoBehaviour {
    private enum State
    {
        Normal,//通常時
        Damaged,//ダメージ中
        Invincible,//無敵モード
    }
    /// <summary>
    /// Set on jumping and cleared only by touching an object tagged "ground", so it also serves as
    /// the grounded flag.
    /// </summary>
    private bool isJump = false;
    private bool isAttack = false;
    private State m_state = State.Normal;
    public Rigidbody2D m_rigidbody2D;
    private Animator m_animator;
    private bool m_isGround;
    private UI2DSprite sprite2D = null;
    private SpriteRenderer renderer = null;
    private HPManager m_HPManager;
    /// <summary>
    /// Signed measure of recent horizontal input, kept between -100 and 100.
    /// </summary>
    public float axisXFactor = 0f;
    private AudioSource m_AudioSource;
    public AudioClip _Attack = null;
    [SerializeField]
    private float speed = 100;
    [SerializeField]
    private float jumpSpeed = 0.01f;
    /// <summary>
    /// Knockback velocity. Its x is multiplied by transform.right.x, so the push always goes
    /// opposite to the facing direction.
    /// </summary>
    Vector2 backwardForce = new Vector2(-1.3f,1.2f);

    void Awake()
    {
        m_AudioSource = GetComponent<AudioSource>();
        m_animator = GetComponent<Animator>();
        m_rigidbody2D = GetComponent<Rigidbody2D>();
        // A leading slash makes Find look only for a root-level object named Script.
        m_HPManager = GameObject.Find("/Script").GetComponent<HPManager>();

        TweenPosition tween_p = GetComponent<TweenPosition>();
        EventDelegate.Add(tween_p.onFinished, GameObject.Find("/Script").GetComponent<RoadManager>().PlayerMoveToUnderMedama);
    }


    void Start()
    {
        sprite2D = GetComponent<UI2DSprite>();
        renderer = GetComponent<SpriteRenderer>();
    }

    public void Move(float axisValue)
    {
        // Zero input returns early, so axisXFactor does not decay and the facing direction stays
        // as it was.
        if (axisValue == 0f || m_rigidbody2D == null || m_state == State.Damaged)
            return;

        m_rigidbody2D.velocity = new Vector2(axisValue * speed, rigidbody2D.velocity.y);

        // Strong input adds to the factor on each call, while weaker non-zero input shrinks it by
        // 5%. Example: holding full right for 100 frames reaches the cap of 100.
        if (axisValue < -0.5f || 0.5f < axisValue)
        {
            axisXFactor = axisXFactor + axisValue;
        }
        else
        {
            axisXFactor = axisXFactor * 0.95f;
        }

        if (axisXFactor < -100)
            axisXFactor = -100;
        if (axisXFactor > 100)
            axisXFactor = 100;

        bool isRight = 0 < axisValue;
        UpdateDirection(isRight);
    }

    void Update()
    {
        // Copies the sprite the Animator sets on the SpriteRenderer into the UI2DSprite each
        // frame, so the displayed image follows the animation.
        sprite2D.sprite2D = renderer.sprite;
    }

    private void UpdateDirection(bool isRight)
    {
        if (isRight)
        {
            transform.localEulerAngles = new Vector2(0, 0);
        }
        else
        {
            // A 180-degree turn about y mirrors the character to face left.
            transform.localEulerAngles = new Vector2(0, 180);
        }
    }

    public bool isGround()
    {
        return !isJump;
    }

    public void Jump()
    {
        if (isJump || m_state == State.Damaged)
        {
            return;
        }

        Debug.Log("Jump");

        isJump = true;
        // Gives one upward impulse per airborne period, since isJump blocks further jumps until
        // landing.
        m_rigidbody2D.AddForce(Vector2.up * jumpSpeed);
        Invoke("JumpEnd", 0.7f);
    }
    private void JumpEnd()
    {

    }

    public void Dead()
    {
        GetComponent<Animator>().SetBool("isDead", true);
    }

    public void Attack()
    {
        if (isAttack)
        {
            return;
        }

        Debug.Log("Attack");

        // Blocks a new attack until AttackEnd runs 0.4 seconds later. Attacking is not blocked
        // while Damaged.
        isAttack = true;
        m_AudioSource.PlayOneShot(_Attack);
        // Requires a direct child named AttackCollider.
        GameObject AttackCollider = transform.Find("AttackCollider").gameObject;
        AttackCollider.SetActiveRecursively(true);
        GetComponent<Animator>().SetBool("isAttack",true);

        // Enlarges the sprite for the attack pose; AttackEnd restores it to 128 by 170.
        sprite2D.SetDimensions(184, 201);
        Invoke("AttackEnd", 0.4f);
    }

    private void AttackEnd()
    {
        isAttack = false;
        GameObject AttackCollider = transform.Find("AttackCollider").gameObject;
        AttackCollider.SetActiveRecursively(false);
        GetComponent<Animator>().SetBool("isAttack", false);
        sprite2D.SetDimensions(128, 170);
    }

    void OnTriggerStay2D(Collider2D other)
    {
        // Only the Normal state takes damage, so the whole Damaged period acts as invincibility.
        if (other.tag == "DamageObject" && m_state == State.Normal)
        {
            m_state = State.Damaged;
            StartCoroutine(INTERNAL_OnDamage());
        }
    }

    void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.gameObject.tag == "ground")
        {
            Debug.Log("ground*");
            isJump = false;
        }
    }

    IEnumerator INTERNAL_OnDamage()
    {
        m_HPManager.Damage();
        // Turning off the box collider stops further collisions for the 0.3 seconds of the hit.
        GetComponent<BoxCollider2D>().enabled = false;
        GetComponent<Animator>().SetBool("isDamage",true);
        // Waiting one physics step makes the knockback velocity take effect after the current
        // physics update.
        yield return new WaitForFixedUpdate();
        // Example: facing right gives right.x = 1 and a velocity of (-1.3, 1.2); facing left
        // changes x to +1.3.
        m_rigidbody2D.velocity = new Vector2(transform.right.x * backwardForce.x, transform.up.y * backwardForce.y);
        yield return new WaitForSeconds(0.3f);
        GetComponent<BoxCollider2D>().enabled = true;
        GetComponent<Animator>().SetBool("isDamage", false);
        // The state returns to Normal 0.6 seconds after the collider comes back, about 0.9 seconds
        // after the hit.
        Invoke("OnFinishedInvincibleMode",0.6f);
    }

    void OnFinishedInvincibleMode()
    {
        m_state = State.Normal;
    }
}
