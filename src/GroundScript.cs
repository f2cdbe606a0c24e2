using UnityEngine;

/// <summary>
/// Empty marker component.
/// </summary>
public class GroundScript : MonoBehaviour {

	// Use this for initialization
	void Start () {


	}
	
}
