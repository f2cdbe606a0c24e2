using UnityEngine;

/// <summary>
/// Skeleton enemy: at death it leaves giblets from the Gore pool. HealthScript destroys it afterwards.
/// </summary>
public class SpookySkeletonScript : MonoBehaviour {

	public int nrGiblets = 3;
	GameObject Gorepool;

	void Start () {
		Gorepool = GameObject.FindGameObjectWithTag ("Gore");
	}

	public void Die () {
		Gorepool.GetComponent<GorepoolScript> ().GetGiblets (transform.position, nrGiblets);
	}
}
