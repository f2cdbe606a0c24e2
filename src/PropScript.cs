/*
 * Breakable prop: the first time a chopping weapon overlaps it, it plays the crush sound, spills
 * nrCoins+1 pieces from both the Dosh and DoshNC pools, sets its gravity scale and is knocked up
 * and to the right with a spin.
 */
using UnityEngine;

public class PropScript : MonoBehaviour {

	public Transform Dosh;
	public int nrCoins; 

	GameObject Doshpool; 
	GameObject DoshpoolNC; 
	public float gravity;
	GameObject soundPlayer;
	bool doOnce = true; 


	// Use this for initialization
	void Start () 
	{
		soundPlayer = GameObject.FindGameObjectWithTag ("CoinPlayer"); 
		// A gravity of 0 is treated as unset and falls back to 3.
		if (gravity == 0) {gravity = 3;}
		Doshpool = GameObject.FindGameObjectWithTag ("Dosh"); 
		DoshpoolNC = GameObject.FindGameObjectWithTag ("DoshNC"); 
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}


	void OnTriggerStay2D (Collider2D otherCollider)
	{
		chopScript weapon = otherCollider.gameObject.GetComponent<chopScript> ();
		if (weapon != null) 
		{
		if ( weapon.chopping && doOnce)
			{

				soundPlayer.GetComponent<CoinPlayerScript>().PropPlay (); 
				Doshpool.GetComponent<DoshPoolScript> ().GetDosh (transform.position, nrCoins); 
				DoshpoolNC.GetComponent<DoshPoolScript> ().GetDosh (transform.position, nrCoins); 
				GetComponent<Rigidbody2D> ().gravityScale = gravity; 
				GetComponent<Rigidbody2D> ().angularVelocity = 3f; 
				GetComponent<Rigidbody2D> ().AddForce(new Vector2 (3f, 8f), ForceMode2D.Impulse); 
				// Without this, every later overlap frame while chopping would spill more coins.
				doOnce = false; 
			}
		}
	}
}
