/*
 * Level exit. A Player or Weapon touching the door destroys every edgeGoblin found at start and
 * begins the end sequence by setting the Animator's Opening flag. Update then plays the open sound
 * once, waits soonEndTime seconds (3 by default), calls SaveAll on the saver object and loads
 * NextLevel.
 */
using UnityEngine;

public class ExitDoorScript : MonoBehaviour 
{
	public string NextLevel; 
	private bool doOnce = true;
	bool endHasBegun; 

	GameObject[] doomGoblins;

	float endTime; 
	float soonEndTime = 3.0f;

	AudioSource audio;
	public AudioClip OpenSound;

	public GameObject saver; 
	// Use this for initialization	
	void Start () 
	{
		audio = gameObject.GetComponent<AudioSource>();
		// Gathered once in Start, so goblins created later are not destroyed on exit.
		doomGoblins = GameObject.FindGameObjectsWithTag ("edgeGoblin");
		
	}
	
	// Update is called once per frame
	void Update () 
	{

		if (endHasBegun) 
		{
			if (doOnce) {
				endTime = Time.time;
				doOnce = false;
				audio.PlayOneShot (OpenSound);
			}

			if (endTime + soonEndTime < Time.time) 
			{
				saver.GetComponent<StuffSaverScript> ().SaveAll ();
				Application.LoadLevel (NextLevel);
			}
		}
	}
	
	void OnTriggerEnter2D(Collider2D otherCollider)
	{
		if(otherCollider.gameObject.tag == "Player" || otherCollider.gameObject.tag == "Weapon")
		{
			
			foreach (GameObject doomGoblin in doomGoblins) 
			{
				Destroy(doomGoblin);
			}
			
			ExitAnimation();
		}
	}
	
	void ExitAnimation ()
	{
		endHasBegun = true; 

		GetComponent<Animator> ().SetBool ("Opening", true);
	}
}
