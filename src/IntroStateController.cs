/*
 * Drives the intro sequence. Each left click while mayClick is true advances State by one. States
 * 0, 3, 5, 7, 9 and 11 each play their sound once, and reaching 12 loads nextLevel.
 * IntroControllerScript elements read State and set mayClick to hold back clicks.
 */
using UnityEngine;

public class IntroStateController : MonoBehaviour 
{

	public int State;
	public string nextLevel;
	public AudioClip[] Sounds; 

	AudioSource Boom; 

	bool MouseState; 
	public bool mayClick;

	bool[] doOnce  = new bool[]{ true,true,true,true,true,true,true};
	// Use this for initialization
	void Start () 
	{
		State = 0; 
		Boom = gameObject.GetComponent<AudioSource>();

		mayClick = true; 
	}
	
	// Update is called once per frame
	void Update () 
	{
		if (Boom.isPlaying) print("Spelar"); 

		MouseState = Input.GetMouseButtonDown (0);
		if (MouseState && mayClick)
		{
			State++; 
			print (State); 
		}

		switch (State)
		{
			case 0: 
				if (doOnce [0])
				{
					// Sounds[0] to Sounds[5] map in order to states 0, 3, 5, 7, 9 and 11, so their
					// index follows the doOnce slot, not State.
					Boom.PlayOneShot (Sounds[0]); 
					doOnce [0] = false; 
				}
				break; 

			case 3: 
				if (doOnce [1])
				{
					Boom.PlayOneShot (Sounds[1]); 
					doOnce [1] = false; 
				}
				break; 

			case 5: 
				if (doOnce [2])
				{
					Boom.PlayOneShot (Sounds[2]); 
					doOnce [2] = false; 
				}
				break; 

			case 7: 
				if (doOnce [3])
				{
					Boom.PlayOneShot (Sounds[3]); 
					doOnce [3] = false; 
				}
				break; 

			case 9: 
				if (doOnce [4])
				{
					Boom.PlayOneShot (Sounds[4]); 
					doOnce [4] = false; 
				}
				break; 

			case 11: 
				if (doOnce [5])
				{
					Boom.PlayOneShot (Sounds[5]); 
					doOnce [5] = false; 
				}
				break; 

			case 12: 
				EndIt ();
				break; 
		}

	}


	void EndIt ()
	{
		Application.LoadLevel (nextLevel); 
	}
}
