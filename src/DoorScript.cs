using UnityEngine;

/// <summary>
/// Door whose open state follows a linked lever each frame.
/// </summary>
public class DoorScript : MonoBehaviour {

	public Sprite OpenSprite; 
	public Sprite ClosedSprite; 

	public string Link; 

	GameObject[] allLevers;
	GameObject MyLever; 

	public bool DoorState;  // false = closed; true = open


	// Use this for initialization
	void Start () {

		// Pairs with the first lever whose Link string equals this door's; with none, the door
		// keeps its inspector state.
		allLevers = GameObject.FindGameObjectsWithTag ("Lever"); 

		foreach (GameObject lever in allLevers) {
			if (lever.GetComponent<LeverScript>().Link == Link) {
				MyLever=lever;
				break; 
			}
			else {
				// Cleared on every non-match, and the break after a match keeps this from
				// overwriting it.
				MyLever = null; 
			}
		}

	}
	
	// Update is called once per frame
	void Update () {

		if (DoorState) {
			gameObject.GetComponent<SpriteRenderer> ().sprite = OpenSprite; 
			// Layer 15 lets an open door pass through other doors; layer 0 restores collision.
			gameObject.layer = 15; // Make Door goThrough other doors
		}
		else {
			gameObject.GetComponent<SpriteRenderer> ().sprite = ClosedSprite; 
			gameObject.layer = 0; // Make Door collide with others 
		}

		if (MyLever != null) {
			// Read after applying the sprite, so the lever's state shows one frame later.
			DoorState = MyLever.GetComponent<LeverScript>().LeverState; 
		}
	
	}
}
