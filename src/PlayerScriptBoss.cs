/*
 * Player controller built like PlayerScript but without score or saving. Update runs the
 * invincibility and stagger timers, reads input, makes the main camera follow the player's height,
 * and prepares the velocity and a jump request. FixedUpdate applies these while keeping the player
 * inside the view's width. Ground triggers with groundedScript allow jumping, and Die spawns
 * particles and loads the Menu scene.
 */
using UnityEngine;

public class PlayerScriptBoss : MonoBehaviour
{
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

    /// <summary>
    /// Built in Update and written to the Rigidbody2D in FixedUpdate, keeping the current vertical
    /// velocity.
    /// </summary>
    private Vector2 movement;

    /// <summary>
    /// Set on a fresh Jump press inside a jump zone, and cleared once FixedUpdate has applied it.
    /// </summary>
    private bool jumpTime;
    private bool jumpDown;
    private bool oldjumpDown;
    private bool jumpZone;
    private Vector3 posInCamera;

    private Vector3 CameraPos;

    public Transform particleDeath;

	void Start ()
    {
        animator = GetComponent<Animator>();
        // Add Axe
        Weapon = Instantiate(WeaponPrefab);
        Weapon.transform.parent = transform;
        Weapon.transform.localScale = Vector3.one;
        // A fixed child offset shared with SetWeapon, so the weapon turns with the player's scale
        // flip.
        Weapon.transform.localPosition = new Vector3(0.252f, -0.078f, 0);
        OldStaggerTime = Time.time;
        // Screen edges
        height = Camera.main.orthographicSize;
        width = height * Camera.main.aspect;
	}
    void Awake()
    {


    }
	// Update is called once per frame
	void Update ()
    {
        
        if(Invincible)
        {
            // Layer 11 while Invincible and 8 otherwise, rewritten each frame until InvincibleTime
            // has passed since Stagger.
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
            // Ending stagger lets FixedUpdate resume setting velocity; until then the knockback
            // impulse moves the body.
            if(Time.time > OldStaggerTime + StaggerTime)
            {
                Staggering = false;
                animator.SetBool("IsStaggering", false);
            }


        }

        float movex = Input.GetAxis("Horizontal");
        jumpDown = Input.GetButton("Jump");

        posInCamera = Camera.main.WorldToViewportPoint(transform.position);


        CameraPos = Camera.main.transform.position;
        // Velocity starts at zero on each call, so SmoothDamp covers part of the gap per frame.
        // Restoring x afterwards leaves only vertical following; for example, a player 2 units
        // above centre raises the camera partway toward that.
        Vector3 cameraVelocity = Vector3.zero;
        Vector3 delta = transform.position - Camera.main.ViewportToWorldPoint(new Vector3(0.5f, 0.5f, CameraPos.z));
        Vector3 destination = Camera.main.transform.position + delta * 1f;
        Camera.main.transform.position = Vector3.SmoothDamp(Camera.main.transform.position, destination, ref cameraVelocity, 0.05f);
        Camera.main.transform.position = new Vector3(CameraPos.x, Camera.main.transform.position.y, CameraPos.z);

        movement = new Vector2(speed.x * movex, GetComponent<Rigidbody2D>().velocity.y);

        // Change GameobjektDirection
        if (oldDir != FacingRight())
        {
            // Uses the physics velocity: a flip happens when its sign disagrees with oldDir, and
            // never while standing still.
            if (!StandingStill())
            {
                
                Vector3 Scalemove = transform.localScale;
                Scalemove.x = Scalemove.x * -1f;
                transform.localScale = Scalemove;
                oldDir = FacingRight();
            }
        }

        // Edge test: the jump is requested only on the frame the button goes down.
        if (jumpZone && jumpDown && jumpDown != oldjumpDown)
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
            
            // Once outside the viewport, the player snaps onto the crossed edge. The half-width is
            // orthographicSize times aspect, for example 5 × 2 = 10 from camera x.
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
            if (jumpTime)
            {
                // Vertical velocity is zeroed first, so the impulse gives the same jump from any
                // falling speed.
                GetComponent<Rigidbody2D>().velocity = new Vector2(GetComponent<Rigidbody2D>().velocity.x, 0);
                GetComponent<Rigidbody2D>().AddForce(new Vector2(0, jumpForce), ForceMode2D.Impulse);
                jumpTime = false;
            }
        }

    }
    void OnTriggerEnter2D(Collider2D otherCollider)
    {
        // Checks this object's own name.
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
        // Stay keeps jumpZone true while the player overlaps ground, and Exit clears it.
        groundedScript ground = otherCollider.gameObject.GetComponent<groundedScript>();
        if (ground != null)
        {
            jumpZone = true;
        }
    }
    void OnCollisionEnter2D(Collision2D collision)
    {

        // Enemies only: the enemy takes damage equal to its hp and the player takes its
        // collideDamage; other tags do nothing here.
        if (collision.gameObject.tag == "Enemy")
        {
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
        
        // Spawns particles, then loads the Menu scene, on every call.
        Instantiate(particleDeath, transform.position, transform.rotation);

        Application.LoadLevel("Menu");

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
        // Both timers start now. Velocity is zeroed before the knockback impulse so earlier motion
        // does not add to it, and the animator gets the current hp.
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
        // The old weapon is destroyed first; weaponNumber 1 or 2 picks the prefab, and no number
        // is stored.
        Destroy(Weapon.gameObject);
        if(weaponNumber == 1)
        {
            Weapon = Instantiate(WeaponPrefab);
        }
        if(weaponNumber == 2)
        {
            Weapon = Instantiate(SuperWeaponPrefab);
        }
        Weapon.transform.parent = transform;
        Weapon.transform.localScale = Vector3.one;
        Weapon.transform.localPosition = new Vector3(0.252f, -0.078f, 0);
    }
}
