/*
 * Coin pickup: on contact with a Player- or Weapon-tagged collider, it increments the Score-tagged
 * object's Scorescript counter directly, plays the blip through the CoinPlayer object and destroys
 * itself.
 */
using UnityEngine;

public class Coinscript : MonoBehaviour {

	GameObject ScoreBoard;
	GameObject CoinPlayer;
	public AudioClip blip;

	// Use this for initialization
	void Start () 
	{
		ScoreBoard = GameObject.FindGameObjectWithTag ("Score");
		CoinPlayer = GameObject.FindGameObjectWithTag ("CoinPlayer");
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}

	void OnTriggerEnter2D(Collider2D otherCollider)
	{
		if((otherCollider.gameObject.tag == "Player" || otherCollider.gameObject.tag == "Weapon"))
		{
			ScoreBoard.GetComponent<Scorescript>().score++;
			CoinPlayer.GetComponent<CoinPlayerScript>().CoinPlay();
			Destroy(gameObject);
		}
	}
}
