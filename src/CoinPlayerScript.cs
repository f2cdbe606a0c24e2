using UnityEngine;

/// <summary>
/// Shared sound source so clips outlive the objects that trigger them.
/// </summary>
public class CoinPlayerScript : MonoBehaviour {

	public AudioClip blip;
	public AudioClip crush;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}

	/// <summary>
	/// Coin pickups play at a twentieth of full volume, so rapid bursts stay quiet.
	/// </summary>
	public void CoinPlay () {
		gameObject.GetComponent<AudioSource>().PlayOneShot (blip, 0.05f);
	}

	/// <summary>
	/// Prop smash sound at full volume.
	/// </summary>
	public void PropPlay () {
		gameObject.GetComponent<AudioSource>().PlayOneShot (crush, 1); 
	}
}
