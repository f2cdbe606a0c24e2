/*
 * Controls the player. Update runs the invincibility and stagger timers, reads input, moves the
 * main camera, and prepares the velocity and jump request. FixedUpdate applies them to the
 * Rigidbody2D and keeps the player inside the camera's horizontal view. Ground triggers carrying
 * groundedScript decide when a jump is allowed, Stagger starts knockback and both timers, and Die
 * saves the level once and loads the Death scene.
 */
using System;
using UnityEngine;

[Serializable]
public class PlayerScript : MonoBehaviour
{
    /// <summary>
    /// Raised to 100 at Start if lower, and MoreScore adds 1; when isBoss is set, reaching 0 calls
    /// Die every frame.
    /// </summary>
    public int Score;
    private float distToGround;
    public Vector2 speed = new Vector2(50, 50);
    public float jumpForce = 10;
    private bool oldDir = true;
    public Transform WeaponPrefab;
    public Transform SuperWeaponPrefab;
    public float x;
    public float y;
    public bool Staggering = false;
    public bool Invincible = false;
    public float InvincibleTime;
    private float OldInvincibleTime;
    public float StaggerTime;
    private float OldStaggerTime;
    private float OldGravityScale;
    public Transform Weapon;
    public float StaggerX = -1, StaggerY = -2000;
    private Animator animator;

    // Game Screen
    private float height;
    private float width;

    //HP UI is-Boss
    public bool isBoss;

    //Weapon
    public AudioClip[] HitSound;

    //Doorway to Bosses
    private float timeToEnd = 3f;
    private bool doOnce = true;


    private GameObject DoshPool;

    /// <summary>
    /// Set in Update and applied in FixedUpdate; its y copies the current vertical velocity so
    /// gravity and jumps are not overwritten.
    /// </summary>
    private Vector2 movement;

    //SaveStuff
    public GameObject StuffSaver;

    /// <summary>
    /// The jump request is latched by Update and consumed by the next physics step, so a press seen
    /// in a frame with no FixedUpdate is not lost.
    /// </summary>
    private bool jumpTime;
    private bool jumpDown;
    private bool oldjumpDown;
    private bool jumpZone;
    /// <summary>
    /// Viewport position computed in Update; x runs from 0 to 1 across the visible screen and
    /// drives the edge clamp in FixedUpdate.
    /// </summary>
    private Vector3 posInCamera;

    private Vector3 CameraPos;

    public Transform particleDeath;
    private float oldTime;

    public int whatWeapon;


	void Start ()
    {

        DoshPool = GameObject.FindGameObjectWithTag("DoshNC");
        if(Score < 100)
        {
            Score = 100;
        }
        animator = GetComponent<Animator>();
        // Add Axe
        Weapon = Instantiate(WeaponPrefab);
        Weapon.transform.parent = transform;
        Weapon.transform.localScale = Vector3.one;
        // The weapon is a child with a fixed offset, so it mirrors with the player's scale flip;
        // SetWeapon reuses the same offset.
        Weapon.transform.localPosition = new Vector3(0.252f, -0.078f, 0);
        OldStaggerTime = Time.time;
        // Screen edges
        height = Camera.main.orthographicSize;
        width = height * Camera.main.aspect;

        whatWeapon = 1;
	}
	
	// Update is called once per frame
	void Update ()
    {
        if(isBoss && Score <= 0)
        {
            Die();
        }
        if(Invincible)
        {
            // The layer is rewritten every frame: 11 while Invincible and 8 otherwise, until
            // InvincibleTime has passed since Stagger.
            gameObject.layer = 11;
            if(Time.time > OldInvincibleTime + InvincibleTime)
            {
                Invincible = false;
                animator.SetBool("IsInvincible", false);
            }
        }
        else
        {
            gameObject.layer = 8;
        }
        if(Staggering)
        {
            // While Staggering, FixedUpdate leaves the velocity alone so the knockback impulse
            // plays out for StaggerTime seconds.
            if(Time.time > OldStaggerTime + StaggerTime)
            {
                Staggering = false;
                animator.SetBool("IsStaggering", false);
            }


        }

        float movex = Input.GetAxis("Horizontal");
        jumpDown = Input.GetButton("Jump");

        posInCamera = Camera.main.WorldToViewportPoint(transform.position);


        if (!isBoss)
        {
            CameraPos = Camera.main.transform.position;
            Vector3 cameraVelocity = Vector3.zero;
            Vector3 delta = transform.position - Camera.main.ViewportToWorldPoint(new Vector3(0.5f, 0.5f, CameraPos.z));
            Vector3 destination = Camera.main.transform.position + delta * 1f;
            Camera.main.transform.position = Vector3.SmoothDamp(Camera.main.transform.position, destination, ref cameraVelocity, 0.05f);
            Camera.main.transform.position = new Vector3(CameraPos.x, Camera.main.transform.position.y, CameraPos.z);
        }
        else
        {
            Camera.main.transform.position = new Vector3(-81, -93, -10);
        }

        movement = new Vector2(speed.x * movex, GetComponent<Rigidbody2D>().velocity.y);

        // Change GameobjektDirection
        if (oldDir != FacingRight())
        {
            // Facing follows the last physics velocity, not the input. Moving left with oldDir
            // true flips the scale and stores false, and standing still never flips.
            if (!StandingStill())
            {
                
                Vector3 Scalemove = transform.localScale;
                Scalemove.x = Scalemove.x * -1f;
                transform.localScale = Scalemove;
                oldDir = FacingRight();
            }
        }

        // Only a fresh press counts: holding Jump does not repeat, because oldjumpDown must have
        // been false on the frame before.
        if(jumpZone && jumpDown && jumpDown != oldjumpDown)
        {
            jumpTime = true;
        }
        oldjumpDown = jumpDown;
    }
    void FixedUpdate()
    {
        if(!Staggering)
        {
            GetComponent<Rigidbody2D>().velocity = movement;
            
            // Past the right edge, the player snaps onto it: orthographicSize 5, aspect 2 and
            // camera x 0 give x = 10, and the left edge works the same way.
            if (posInCamera.x > 1f)
            {
                float screenHeight = Camera.main.orthographicSize;

                float screenWidth = screenHeight * Camera.main.aspect;
                transform.position = new Vector3(Camera.main.transform.position.x + screenWidth, transform.position.y, transform.position.z);
            }
            if (posInCamera.x < 0f)
            {
                float screenHeight = Camera.main.orthographicSize;

                float screenWidth = screenHeight * Camera.main.aspect;

                transform.position = new Vector3(Camera.main.transform.position.x - screenWidth, transform.position.y, transform.position.z);


            }
            if(jumpTime)
            {
                // Clearing vertical velocity first gives every jump the same upward speed, whether
                // the player was rising or falling.
                GetComponent<Rigidbody2D>().velocity = new Vector2(GetComponent<Rigidbody2D>().velocity.x, 0);
                GetComponent<Rigidbody2D>().AddForce(new Vector2(0, jumpForce), ForceMode2D.Impulse);
                jumpTime = false;
            }
        }

    }
    void OnTriggerEnter2D(Collider2D otherCollider)
    {
        // Compares this object's own name, not the other collider's.
        if (name != "Weapon")
        {
            groundedScript ground = otherCollider.gameObject.GetComponent<groundedScript>();
            if (ground != null)
            {
                jumpZone = true;
            }

        }

    }
    void OnTriggerStay2D(Collider2D otherCollider)
    {
        // Stay re-sets jumpZone each physics step, so leaving one of two overlapping ground
        // triggers only clears it until the next step.
        groundedScript ground = otherCollider.gameObject.GetComponent<groundedScript>();
        if (ground != null)
        {
            jumpZone = true;
        }
    }
    void OnCollisionEnter2D(Collision2D collision)
    {

        if (collision.gameObject.tag == "Enemy")
        {
            // Touching an enemy kills it by dealing damage equal to its full hp, then costs the
            // player that enemy's collideDamage; a Boss contact costs 1.
            EnemyScript attacker = collision.gameObject.GetComponent<EnemyScript>();
            if (attacker != null && attacker.tag == "Enemy")
            {
                //Kill Enemy
                HealthScript healthSelf = attacker.GetComponent<HealthScript>();
                healthSelf.Damage(healthSelf.hp);

                HealthScript health = GetComponent<HealthScript>();
                if (health != null)
                {
                    health.Damage(attacker.collideDamage);
                }
            }
        }
        else if (collision.gameObject.tag == "Boss")
        {
            HealthScript health = GetComponent<HealthScript>();
            health.Damage(1);
        }
    }
    void OnTriggerExit2D(Collider2D otherCollider)
    {
        groundedScript ground = otherCollider.gameObject.GetComponent<groundedScript>();
        if (ground != null)
        {
            jumpZone = false;
        }
    }
    public void Die()
    {
        
        Instantiate(particleDeath, transform.position, transform.rotation);
        // Particles spawn and the Death scene loads on every call, but the level is saved under
        // the current scene name only on the first call.
        if(doOnce)
        {
            oldTime = Time.time;
            

            doOnce = false;

            // save level
            StuffSaver.GetComponent<StuffSaverScript>().SaveLevel(Application.loadedLevelName);

            
        }
        
        Application.LoadLevel("Death");


    }

    

    bool FacingRight()
    {
        if (GetComponent<Rigidbody2D>().velocity.x > 0)
        {
            return true;
        }
        return false;
    }
    bool StandingStill()
    {
        if (GetComponent<Rigidbody2D>().velocity.x == 0)
        {
            return true;
        }
        return false;
    }

    public void Stagger()
    {
        // Starts stagger and invincibility at the same moment, replaces any velocity with the
        // StaggerX/StaggerY impulse, and passes the current hp to the animator.
        Staggering = true;
        Invincible = true;
        OldInvincibleTime = Time.time;
        OldStaggerTime = Time.time;

        GetComponent<Rigidbody2D>().velocity = Vector2.zero;
        GetComponent<Rigidbody2D>().AddForce(new Vector2(StaggerX, StaggerY), ForceMode2D.Impulse);
        animator.SetBool("IsStaggering", true);
        animator.SetBool("IsInvincible", true);
        animator.SetInteger("PlayerHp", GetComponent<HealthScript>().hp);
    }
    public void SetWeapon(int weaponNumber)
    {
        // Only 1 and 2 choose a prefab, and whatWeapon records the choice.
        Destroy(Weapon.gameObject);
        if(weaponNumber == 1)
        {
            whatWeapon = 1;
            Weapon = Instantiate(WeaponPrefab);
        }
        if(weaponNumber == 2)
        {
            whatWeapon = 2;
            Weapon = Instantiate(SuperWeaponPrefab);
        }
        Weapon.transform.parent = transform;
        Weapon.transform.localScale = Vector3.one;
        Weapon.transform.localPosition = new Vector3(0.252f, -0.078f, 0);
    }
    public void MoreScore()
    {
        Score += 1;
    }
    public void LessScore()
    {
        // Does not change Score; it calls GetDosh on the DoshNC-tagged object found at Start,
        // passing the player's position and 3.
        DoshPool.GetComponent<DoshPoolScript>().GetDosh(transform.position, 3);
    }
}
