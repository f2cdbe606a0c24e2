/*
 * Fades one intro UI element (Image and/or Text) in and out by the IntroStateController's State.
 * When State reaches startState, it waits StartTime seconds, then fades in. It then fades out
 * either EndTime seconds later (timeProgress) or when State reaches endState. With controlMouse,
 * it also blocks clicks on the controller until mouseClickTime seconds after showing, and stops
 * touching mayClick once faded out.
 */
using UnityEngine;
using UnityEngine.UI;

public class IntroControllerScript : MonoBehaviour 
{

	GameObject Controller; 
	int State; 

	bool startOnce = true;
	bool endOnce = true;
	bool clickOnce = true;

	Image image;
	Text text; 

	public int startState;
	public int endState; 

	public bool timeProgress; 

	float oldTime; 
	public float StartTime;
	public float EndTime;

	public bool controlMouse;
	float oldClickTime = 10000000000f;
	bool hasBeenShown; 

	bool mayClick; 
	bool StopFiddling;
	public float mouseClickTime; 



	// Use this for initialization
	void Start () 
	{
		Controller = GameObject.FindGameObjectWithTag ("IntroController");

		image = gameObject.GetComponent<Image>();
		if (image!=null)
		{
			// A zero-duration fade hides the element from the first frame.
			image.CrossFadeAlpha(0,0, false);
		}

		text = gameObject.GetComponent<Text>();
		if (text!=null)
		{
			text.CrossFadeAlpha(0,0, false);
		}


	}
	
	// Update is called once per frame
	void Update () 
	{
		State = Controller.GetComponent<IntroStateController> ().State; 

		mayClick = Controller.GetComponent<IntroStateController> ().mayClick; 


		//Condition for starting 
		if (startState == State) 
		{
			if (startOnce)
			{
				oldTime = Time.time; 
				startOnce=false;
			}

			// hasBeenShown keeps the fade-in to a single time even while State stays at
			// startState.
			if (oldTime + StartTime < Time.time && !hasBeenShown)
			{
				Show ();
				hasBeenShown=true;
			}
		}


		//Conditions for ending. 
		if (hasBeenShown) 
		{
			// MOUSE CONTROL
			if (controlMouse)
			{
				if (clickOnce)
				{
					clickOnce=false;
					// The click timer starts on the first frame after the element is shown.
					oldClickTime=Time.time;
				}
				else if (!StopFiddling)
				{
					// Example: with mouseClickTime 2 and the element shown at 10 s, clicks stay
					// blocked until 12 s.
					if (oldClickTime + mouseClickTime < Time.time)
					{
						Controller.GetComponent<IntroStateController>().mayClick = true;
					}
					else
					{

						Controller.GetComponent<IntroStateController>().mayClick = false;
					}
				}
			}

			//TIME CONTROL
			if (timeProgress)
			{
				if (endOnce)
				{
					// The end timer restarts here, so EndTime counts from the first frame after
					// showing, not from startState.
					oldTime = Time.time; 
					endOnce=false;
				}
				
				if (oldTime + EndTime < Time.time)
				{
					Remove ();
					StopFiddling=true;
				}

			} 

			//EVENT CONTROL
			else if ( State == endState ) 
			{
				Remove (); 
				StopFiddling=true;
			}
				
		}


		

			
	}

	public void Show ()
	{
		if (image!=null)
		{
			image.CrossFadeAlpha(1, 0.8f, false);
		}

		
		if (text!=null)
		{
			text.CrossFadeAlpha(1, 0.8f, false);
		}
	}

	public void Remove ()
	{
		if (image!=null)
		{
			image.CrossFadeAlpha(0, 0.8f, false);
		}
		
		
		if (text!=null)
		{
			text.CrossFadeAlpha(0, 0.8f, false);
		}
	}
}
