/*
 * A behaviour whose Start and Update are empty, so it does nothing.
 */
using UnityEngine;

public class groundedScript : MonoBehaviour
{
	void Start () {
		
	}
	
	void Update () {
		
	}
}
