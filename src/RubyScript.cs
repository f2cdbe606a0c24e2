using UnityEngine;

public class RubyScript : MonoBehaviour {

	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{

	}

	void OnTriggerEnter2D (Collider2D otherCollider)
	{
		// Only a collider that carries PlayerScript itself takes the ruby; weapon hits without it
		// leave it in place.
		if ((otherCollider.gameObject.tag == "Player") || (otherCollider.gameObject.tag == "Weapon"))
		{
			PlayerScript player = otherCollider.GetComponent<PlayerScript>();
			if (player != null)
			{
				// Switches the player to weapon 2.
				player.SetWeapon(2);
				Destroy(gameObject);
			}
		}
	}
}
