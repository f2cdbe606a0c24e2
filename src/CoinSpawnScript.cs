/*
 * Coin pickup: when a Player- or Weapon-tagged collider touches it, it raises the score through
 * PlayerScript.MoreScore, plays the shared coin blip on the CoinPlayer object, then destroys
 * itself.
 */
using UnityEngine;

public class CoinSpawnScript : MonoBehaviour {

	public AudioClip blip;
	GameObject CoinPlayer;

	// Use this for initialization
	void Start () 
	{
		CoinPlayer = GameObject.FindGameObjectWithTag ("CoinPlayer"); 
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}

	void OnTriggerEnter2D(Collider2D otherCollider)
	{
		if ((otherCollider.gameObject.tag == "Player" || otherCollider.gameObject.tag == "Weapon"))
		{

			PlayerScript player = otherCollider.gameObject.GetComponent<PlayerScript>();
			if (player != null)
			{
				player.MoreScore();
			}
			else {
				// A Weapon collider with no PlayerScript of its own is looked up through its
				// parents, so the weapon must sit under the player.
				otherCollider.GetComponentInParent<PlayerScript>().MoreScore();
			}

			CoinPlayer.GetComponent<CoinPlayerScript>().CoinPlay(); 
			Destroy(gameObject);
		}
	}
}
