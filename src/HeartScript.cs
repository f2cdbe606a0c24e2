/*
 * Shows one heart of a health bar. Start places it along the top-left of the main camera's view
 * according to HeartNumber and takes the first Player-tagged object. Each physics step then shows
 * or hides the sprite from that player's HealthScript hp. A heart that goes from shown to hidden,
 * or whose player is gone, spawns DeathParticles once, and a random-interval timer drives the pump
 * animation.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class HeartScript : MonoBehaviour
{
    public float HeartNumber = 1;
    private GameObject[] allPlayers;
    private GameObject player;
    public Transform DeathParticles;
    /// <summary>
    /// True while the heart is shown, so Explode runs only on the first hidden step after the heart
    /// was visible.
    /// </summary>
    private bool justDieOnce;
    public float x = 1;
    public float y = 1;
    public float distance = 1;
    private float pumpFreq;
    private float oldTime;
    public float pumpFreqLower = 5;
    public float pumpFrewHigher = 10;
    //Game Camera
    private Camera cam;

    //Screen Width and Height
    private float height;
    private float width;
    private Animator animator;

	// Use this for initialization
	void Start ()
    {
        animator = GetComponent<Animator>();
        pumpFreq = UnityEngine.Random.Range(pumpFreqLower, pumpFrewHigher);
        oldTime = Time.time;
        cam = Camera.main;

    //Screen Edges
        height = cam.orthographicSize;
        // These are the half-extents of the orthographic view. With orthographicSize 5 and aspect
        // 1.6, height is 5 and width is 8, so with x = y = 1 heart 1 goes to (-7, 4) and heart 2
        // sits one distance further right; HeartNumber values other than 1 to 3 keep their
        // position.
        width = height * cam.aspect;

        allPlayers = GameObject.FindGameObjectsWithTag("Player");
        // Needs at least one Player-tagged object to exist at Start.
        player = allPlayers[0];
        if(HeartNumber == 1)
        {
            transform.localPosition = new Vector3(x - width, height - y, transform.localPosition.z);
        }
        if(HeartNumber == 2)
        {
            transform.localPosition = new Vector3(x + distance - width, height - y, transform.localPosition.z);
        }
        if(HeartNumber == 3)
        {
            transform.localPosition = new Vector3(x + 2 * distance - width, height - y, transform.localPosition.z);
        }


	}
	
	// Update is called once per frame
	void Update ()
    {
	
	}
    void FixedUpdate()
    {
        if (player != null)
        {
            HealthScript playerHealth = player.GetComponent<HealthScript>();
            if (playerHealth != null)
            {
                // Heart n stays visible only while hp is above n: with hp 3, hearts 1 and 2 show
                // and heart 3 hides.
                if (playerHealth.hp - 1  >= HeartNumber)
                {
                    GetComponent<SpriteRenderer>().enabled = true;
                    justDieOnce = true;
                }
                else
                {
                    GetComponent<SpriteRenderer>().enabled = false;
                    if (justDieOnce)
                    {
                        Explode();
                        justDieOnce = false;
                    }

                }
                // Sets pumpTime true for a single physics step, then draws a new wait between
                // pumpFreqLower and pumpFrewHigher.
                if(Time.time > oldTime + pumpFreq)
                {
                    animator.SetBool("pumpTime", true);
                    pumpFreq = UnityEngine.Random.Range(pumpFreqLower, pumpFrewHigher);
                    oldTime = Time.time;

                }
                else
                {
                    animator.SetBool("pumpTime", false);
                }

            }
        }
        else
        {
            GetComponent<SpriteRenderer>().enabled = false;
            if (justDieOnce)
            {
                Explode();
                justDieOnce = false;
            }

        }

    }
    void Explode()
    {
        Transform Explosion;
        Explosion = Instantiate(DeathParticles);
        Explosion.position = transform.position;
    }
}
