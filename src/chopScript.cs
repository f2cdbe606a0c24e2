using UnityEngine;

/// <summary>
/// The weapon in the player's hand: the attack button starts a chop that lasts chopTime seconds.
/// </summary>
public class chopScript : MonoBehaviour {

	public bool chopping;
	public int damage = 1;
	public float chopTime = 0.3f;
	float chopStart;

	// Update is called once per frame
	void Update () {
		if (Input.GetButtonDown ("Fire1")) {
			chopping = true;
			chopStart = Time.time;
		}

		if (chopping && chopStart + chopTime < Time.time) {
			chopping = false;
		}
	}
}
