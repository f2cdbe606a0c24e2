/*
 * Switches off a pooled object a set time after it becomes active. Before that it can ask the Gore
 * pool for blood and stops its Rigidbody2D.
 */
using UnityEngine;

public class TimeInactivate : MonoBehaviour {

	public float timeToInactivate = 4;
	float spawnTime;
	float nowTime;
	bool doOnce;
	public bool willSplat = true;

	GameObject Gorepool;

	void Start () {
		doOnce = true;
		Gorepool = GameObject.FindGameObjectWithTag ("Gore");
	}
	
	void Update () {
		if (gameObject.activeSelf && doOnce)
		{
			gameObject.SetActive(true);
			spawnTime = Time.time;
			doOnce = false;
		}	
		
		nowTime = Time.time;
		// With timeToInactivate at 4 and spawnTime at 10, the object switches off on the first
		// frame after Time.time passes 14.
		if (nowTime - spawnTime > timeToInactivate){
			if(willSplat == true){
				Gorepool.GetComponent<GorepoolScript> ().GetBlood (this.transform.position, 1);
			}
			doOnce = true;
			gameObject.GetComponent<Rigidbody2D>().velocity = Vector2.zero;
			gameObject.SetActive(false);
		}
	}
}
