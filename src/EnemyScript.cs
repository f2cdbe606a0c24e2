/*
 * Enemy behaviour. With SpawnOnCameraEntry set, the enemy stays hidden and its MoveScript disabled
 * until it nears the view; then it plays one random awake sound (not for bosses) and becomes
 * visible and mobile. It is destroyed once well left of the view. Die spawns death particles, a
 * sound object playing a random splat and an optional heart, then destroys the enemy.
 */
using UnityEngine;

public class EnemyScript : MonoBehaviour 
{
	public int collideDamage = 1;

	public Transform DeathParticles;

	public bool WillSpawnHeart; 
	public Transform newHeart; 

	bool staggering;

	public AudioClip[] awake;
	public AudioClip[] SplatSounds;
	AudioSource audio;

	public bool isBoss;

	public bool SpawnOnCameraEntry = true; 
	bool playSoundOnce=true;
	Vector2 posInCamera;

	public Transform deathSound;

	void Start () 
	{
		audio = GetComponent<AudioSource>();

		if (SpawnOnCameraEntry) 
		{
			gameObject.GetComponent<SpriteRenderer>().enabled=false;

			if (GetComponent<MoveScript>() != null)
			{
				GetComponent<MoveScript>().enabled=false;
			}
		}
	}
	
	// Update is called once per frame
	void Update () 
	{

		SpawnContinuous spawner = GetComponent<SpawnContinuous> ();
		if (spawner != null) {
			spawner.Spawn ();
		}

		// Viewport coordinates run 0 to 1 across the screen, so the 1.1 limits wake the enemy
		// slightly before it is on screen, e.g. x = 1.05 already counts.
		posInCamera = Camera.main.WorldToViewportPoint (transform.position); 
		if (SpawnOnCameraEntry)
		{
			if (posInCamera.x < 1.1f )
			{
				if (posInCamera.y<1.1f) 
				{
					if (!isBoss && playSoundOnce)
					{
						audio.PlayOneShot(awake[Random.Range(0,awake.Length)], 1f);
						playSoundOnce=false;
					}
					gameObject.GetComponent<SpriteRenderer>().enabled=true;
					if (gameObject.GetComponent<MoveScript>() != null)
					{
						gameObject.GetComponent<MoveScript>().enabled=true;
					}
				}
			}
		}

		

		// Below -1 the enemy is a full screen width past the left edge.
		if (posInCamera.x < -1f) 
		{
			Destroy (gameObject);
		}

	}

	public void Die()
	{
		Transform particles = Instantiate (DeathParticles); 
		particles.position = transform.position;

		// The splat plays on its own instantiated object rather than on this enemy, which is
		// destroyed at the end of Die.
		Transform death = Instantiate (deathSound);
		death.GetComponent<AudioSource> ().PlayOneShot (SplatSounds [Random.Range (0, SplatSounds.Length)], 1f);

		if (WillSpawnHeart) 
		{
			Transform heart = Instantiate (newHeart);
			heart.position = transform.position; 
		}

		Destroy (gameObject);
	}

	public void SetDropHeart(bool willIt)
	{
		if (willIt) 
		{
			WillSpawnHeart =  true; 
		}else 
		{
			WillSpawnHeart = false; 
		}
	}


}
