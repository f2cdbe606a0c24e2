/*
 * Moves a body at a constant velocity of speed times direction, recomputed each frame and written
 * to the Rigidbody2D each physics step; bouncing reverses only the horizontal part and mirrors the
 * sprite.
 */
using UnityEngine;

public class MoveScript : MonoBehaviour
{
    public Vector2 speed = new Vector2(1, 1);
    public Vector2 direction = new Vector2(1, 1);
    public bool willBounce = true;
    private Vector2 movement;
    private int internalDir = 1;
	// Use this for initialization
	void Start ()
    {
     
    }
	
	// Update is called once per frame
	void Update ()
    {
        movement = new Vector2(speed.x * direction.x * internalDir, speed.y * direction.y);  
	}
    void FixedUpdate()
    {
        GetComponent<Rigidbody2D>().velocity = movement;
    }
    /// <summary>
    /// Bumper triggers flip direction only when willBounce is set, while contact with an
    /// Enemy-tagged body flips regardless. For example, speed (2, 0) with direction (1, 0) moves at
    /// (2, 0), then at (-2, 0) after a flip.
    /// </summary>
    void OnTriggerEnter2D(Collider2D otherCollider)
    {

        if (willBounce && otherCollider.tag == "Bumper")
        {
            internalDir = -internalDir;
            transform.localScale = new Vector3(-transform.localScale.x, transform.localScale.y, transform.localScale.z);
        }            
    }
    void OnCollisionEnter2D(Collision2D otherCollider)
    {

        if (otherCollider.gameObject.tag == "Enemy")
        {
            internalDir = -internalDir;
            transform.localScale = new Vector3(-transform.localScale.x, transform.localScale.y, transform.localScale.z);
        }
    }
}
