using UnityEngine;

public class DoshExplode : MonoBehaviour {

	public int numberBloodsSpawned; 
	GameObject DoshPool; 
	bool doOnce = true; 

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () 
	{

	}

	void FixedUpdate ()
	{
		// Runs once, on the first physics step after spawning, then never again.
		if (doOnce)
		{
			doOnce=false;
			DoshPool = GameObject.FindGameObjectWithTag ("Dosh"); 
			// Spawns numberBloodsSpawned + 1 money pieces from the "Dosh" pool.
			DoshPool.GetComponent<DoshPoolScript>().GetDosh(transform.position, numberBloodsSpawned); 	

		}
	}
}
