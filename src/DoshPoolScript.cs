/*
 * Object pool for coin pieces. Start builds nrDosh inactive copies of the Dosh prefab once, and
 * GetDosh reactivates them in ring order, launching each from a given point with a random impulse
 * and spin. Once the ring wraps, the oldest pieces are reused.
 */
using UnityEngine;

public class DoshPoolScript : MonoBehaviour {

	public int nrDosh; 
	public Sprite[] DoshSheet;
	public Transform Dosh;
	Transform[] Doshs; 

	int currentDosh; 


	// Use this for initialization
	void Start () {

		currentDosh = 0; 

		Doshs = new Transform[nrDosh];
		int currentSprite = 0; 

		for ( int i=0 ; i < nrDosh; i++)
		{
			Transform g = Instantiate(Dosh);
			// Pieces take the sheet's sprites in turn, as GorepoolScript does for giblets.
			g.GetComponent<SpriteRenderer>().sprite = DoshSheet[currentSprite];
			g.gameObject.SetActive(false);

			Doshs[i] = g; 

			currentSprite++; 
			if (currentSprite>=DoshSheet.Length) currentSprite=0;

		}


		currentSprite = 0; 
	}
	
	// Update is called once per frame
	void Update () {

	}

	public void GetDosh (Vector3 position, int nr)
	{
		// The bound is inclusive, so nr = 5 launches 6 pieces; if nr+1 exceeds nrDosh, the same
		// piece is relaunched within one call.
		for (int i=0; i<= nr; i++)
		{
			
			Vector2 Force = new Vector2 (Random.Range (-3f, 3f), Random.Range (0f, 10f));
			
			Doshs [currentDosh].gameObject.SetActive (true);
			Doshs [currentDosh].gameObject.transform.position = position;
			// Velocity and spin are cleared first so a reused piece does not keep its old motion
			// on top of the new impulse.
			Doshs [currentDosh].gameObject.GetComponent<Rigidbody2D> ().velocity = Vector2.zero;
			Doshs [currentDosh].gameObject.GetComponent<Rigidbody2D> ().angularVelocity = 0;
			Doshs [currentDosh].gameObject.GetComponent<Rigidbody2D> ().AddForce (Force, ForceMode2D.Impulse);
			Doshs [currentDosh].gameObject.GetComponent<Rigidbody2D> ().AddTorque (Random.Range (-10f, 10f), ForceMode2D.Impulse);
			
			currentDosh++;
			// Wraparound: with nrDosh 20, index 19 advances back to 0.
			if (currentDosh >= nrDosh)
				currentDosh = 0;
		}
		
	}
	
}
