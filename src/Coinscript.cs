using UnityEngine;

public class Coinscript : MonoBehaviour {

	GameObject ScoreBoard;
	public AudioClip blip;

	// Use this for initialization
	void Start () 
	{
		// Needs an object tagged "Score" carrying Scorescript, or collecting throws.
		ScoreBoard = GameObject.FindGameObjectWithTag ("Score");
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}

	/// <summary>
	/// Either the player or its weapon collects the coin.
	/// </summary>
	void OnTriggerEnter2D(Collider2D otherCollider)
	{
		if((otherCollider.gameObject.tag == "Player" || otherCollider.gameObject.tag == "Weapon"))
		{
			ScoreBoard.GetComponent<Scorescript>().score++;
			// The object is destroyed right after this call, which can cut the clip short.
			gameObject.GetComponent<AudioSource>().PlayOneShot (blip, 1f);
			Destroy(gameObject);
		}
	}
}
