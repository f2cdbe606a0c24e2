/*
 * Coin that scores without pickup: once it drops below the bottom edge of the camera view, it
 * increments the score if a Score object exists, plays the coin blip and destroys itself.
 */
using UnityEngine;

public class NCCoinScript : MonoBehaviour {

	GameObject ScoreBoard;
	GameObject CoinPlayer; 
	public AudioClip blip;
	Vector3 posInCamera;
	// Use this for initialization
	void Start () 
	{
		ScoreBoard = GameObject.FindGameObjectWithTag ("Score");
		CoinPlayer = GameObject.FindGameObjectWithTag ("CoinPlayer"); 
	}
	
	// Update is called once per frame
	void Update () 
	{
		posInCamera = Camera.main.WorldToViewportPoint (transform.position);
		if (posInCamera.y < 0 ) {
			if (ScoreBoard != null)
			{
				ScoreBoard.GetComponent<Scorescript>().score++;
			}
			CoinPlayer.GetComponent<CoinPlayerScript>().CoinPlay(); 
			Destroy (gameObject);

		}
	}


}
