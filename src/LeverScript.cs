/*
 * Toggleable lever. A chopping weapon in its trigger flips LeverState, and the sprite follows the
 * state each frame. DoorScript reads LeverState through a matching Link.
 */
using UnityEngine;

public class LeverScript : MonoBehaviour 
{

	public bool LeverState;
	public string Link; //Which door should be opened
	public Sprite UpState; 
	public Sprite DownState; 
	
	bool MayChange = true; 

	// Use this for initialization
	void Start () 
	{

	}
	
	// Update is called once per frame
	void Update () 
	{
		if (LeverState)
		{
			gameObject.GetComponent<SpriteRenderer>().sprite = DownState;
		} 
		else
		{
			gameObject.GetComponent<SpriteRenderer>().sprite = UpState;
		}

	}

	void OnTriggerStay2D(Collider2D otherCollider)
	{
		 if (MayChange && otherCollider.tag=="Weapon" && otherCollider.GetComponent<chopScript>().chopping)
		{
			// MayChange allows one flip per contact; it resets only when a Weapon-tagged collider
			// leaves, so a held chop does not toggle on every physics step.
			MayChange=false; 
			if (LeverState) 
			{
				LeverState = false; 
			}
			else 
			{
				LeverState=true; 
			}
		}

	}

	void OnTriggerExit2D(Collider2D otherCollider)
	{
		if (otherCollider.tag=="Weapon")
			MayChange=true;
	}

}
