using UnityEngine;

/// <summary>
/// Scales this object's width to follow the tagged boss's health each frame.
/// </summary>
public class BossLifeBarScript : MonoBehaviour {


	GameObject Boss;

	// Use this for initialization
	void Start () {
		// Looked up once; a boss spawned after this frame is never picked up.
		Boss = GameObject.FindGameObjectWithTag ("Boss");
	}
	
	// Update is called once per frame
	void Update () {
		if (Boss == null) {
			// Once the boss object is destroyed the reference compares equal to null, so the bar
			// collapses to zero width.
			transform.localScale = new Vector3 (0, transform.localScale.y, transform.localScale.z);
		} else {
			// Bar width is the boss's hp times 25, so 4 hp gives an x scale of 100; only x
			// changes, y and z are kept.
			transform.localScale = new Vector3 (Boss.GetComponent<HealthScript> ().hp * 25, transform.localScale.y, transform.localScale.z);
		}
	}
}
