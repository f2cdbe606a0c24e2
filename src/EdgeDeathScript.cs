using UnityEngine;

public class EdgeDeathScript : MonoBehaviour {

	Camera cam;
	float height;
	float width;
	public int nr;	//which number is it on screen
	float size; //This is the world size of the goblins


	void Start () {

		cam = Camera.main;
		// Orthographic size is half the view height; multiplying by aspect gives half the width.
		height = cam.orthographicSize;
		width = height * cam.aspect;

		// World width is scale times sprite width, e.g. 2 × 0.5 = 1 unit.
		size = gameObject.transform.localScale.x * gameObject.GetComponent<SpriteRenderer> ().sprite.bounds.size.x;

		// Stacks icons down the left screen edge: nr 0 at the top, each next one a sprite width
		// lower.
		transform.localPosition = new Vector3 (-width+0.5f, height-nr*size,transform.localPosition.z);


	}
	
	void Update () {

	}
}
