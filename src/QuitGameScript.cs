using UnityEngine;

public class QuitGameScript : MonoBehaviour {

	bool escState;
	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
		// True only on the frame Escape goes down, so the menu loads once.
		escState = Input.GetKeyDown (KeyCode.Escape);
		if (escState)
		Application.LoadLevel ("Menu");
	}
}
