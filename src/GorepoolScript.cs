/*
 * Two ring-buffer pools, giblets and blood, built once in Start from their prefabs, with sprites
 * taken from their sheets in turn. GetBlood and GetGiblets each reactivate nr+1 pieces at a
 * position, clear their motion and give them an impulse; once a pool wraps, its oldest pieces are
 * reused.
 */
using UnityEngine;

public class GorepoolScript : MonoBehaviour {

	public int nrGiblets; 
	public int nrBlood; 
	public Sprite[] GibletSheet;
	public Sprite[] BloodSheet;
	public Transform Giblet;
	public Transform Blood;
	Transform[] Giblets; 
	Transform[] Bloods; 

	int currentGiblet; 
	int currentBlood; 


	// Use this for initialization
	void Start () {

		currentGiblet = 0; 
		currentBlood = 0; 

		Giblets = new Transform[nrGiblets];
		Bloods = new Transform[nrBlood];
		int currentSprite = 0; 

		for ( int i=0 ; i < nrGiblets; i++)
		{
			Transform g = Instantiate(Giblet);
			// Sprites cycle through the sheet: with 3 sheet sprites, giblets 0 to 4 get sprites 0,
			// 1, 2, 0, 1.
			g.GetComponent<SpriteRenderer>().sprite = GibletSheet[currentSprite];
			g.gameObject.SetActive(false);

			Giblets[i] = g; 

			currentSprite++; 
			if (currentSprite>=GibletSheet.Length) currentSprite=0;

		}


		 // Reset so blood pieces start from the first sprite of their own sheet, whatever index
		 // the giblet loop stopped at.
		 currentSprite = 0; 

		for ( int j=0; j < nrBlood; j++)
		{
			Transform b = Instantiate(Blood);
			b.GetComponent<SpriteRenderer>().sprite = BloodSheet[currentSprite];
			Bloods[j] = b;
			b.gameObject.SetActive(false);
			currentSprite++; 
			if (currentSprite>=BloodSheet.Length) currentSprite=0;

		}
	}
	
	// Update is called once per frame
	void Update () {

	}

	public void GetBlood (Vector3 position, int nr)
	{

		for (int i=0; i<=nr; i++)
		{
	
			// Blood gets up to 10 units of upward impulse and up to 3 sideways either way, plus a
			// random spin below.
			Vector2 Force = new Vector2(Random.Range(-3f,3f), Random.Range(0f,10f));

			Bloods [currentBlood].gameObject.SetActive (true);
			Bloods[currentBlood].gameObject.transform.position=position;
			Bloods[currentBlood].gameObject.GetComponent<Rigidbody2D>().velocity = Vector2.zero;
			Bloods[currentBlood].gameObject.GetComponent<Rigidbody2D>().angularVelocity = 0;
			Bloods[currentBlood].gameObject.GetComponent<Rigidbody2D>().AddForce(Force, ForceMode2D.Impulse);
			Bloods [currentBlood].gameObject.GetComponent<Rigidbody2D> ().AddTorque (Random.Range (-10f,10f), ForceMode2D.Impulse);

			currentBlood++;
			if (currentBlood>= nrBlood) currentBlood=0;


		}

	}


	public void GetGiblets (Vector3 position, int nr)
	{
		for (int i=0; i<=nr; i++)
		{
			// Giblets always get 1 unit of upward impulse with only the sideways part random, and
			// unlike blood they get no torque; their spin is only cleared.
			Vector2 Force = new Vector2(Random.Range(-1f,1f), 1f);

			Giblets [currentGiblet].gameObject.SetActive (true);
			Giblets[currentGiblet].gameObject.transform.position=position;
			Giblets[currentGiblet].gameObject.GetComponent<Rigidbody2D>().velocity = Vector2.zero;
			Giblets[currentGiblet].gameObject.GetComponent<Rigidbody2D>().angularVelocity = 0;
			Giblets[currentGiblet].gameObject.GetComponent<Rigidbody2D>().AddForce(Force, ForceMode2D.Impulse);
			
			currentGiblet++;
			if (currentGiblet>= nrGiblets) currentGiblet=0;
		}

	}
	
}
