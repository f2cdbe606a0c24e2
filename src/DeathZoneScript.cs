using UnityEngine;

public class DeathZoneScript : MonoBehaviour {

	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter2D(Collider2D otherCollider)
	{
		HealthScript health= otherCollider.gameObject.GetComponent<HealthScript>();
		
		if(health != null)
		{
			// Logs the tag of each object killed.
			print (otherCollider.gameObject.tag);
			// Huge damage to kill whatever enters, whatever its health.
			health.Damage(100000000);
		}
	}
}
