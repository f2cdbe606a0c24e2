/*
 * Forces a 1920x1080 fullscreen resolution at start and scrolls the main camera right by panSpeed
 * world units on every physics step.
 */
using UnityEngine;

public class CameraMoveScript : MonoBehaviour {
	public float panSpeed = 0.2f;

	void Start () {

		Screen.SetResolution (1920, 1080, true, 60);

	}
	
	void Update () {
		
		}

	void FixedUpdate () {			
		Camera.main.transform.position = new Vector3(Camera.main.transform.position.x + panSpeed, Camera.main.transform.position.y, Camera.main.transform.position.z);
		}



}
