using UnityEngine;
using UnityEngine.UI;

public class winScript : MonoBehaviour
{
	// Use this for initialization
	void Start ()
	{
		
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}
	public void goMeny(){
		// Loads the scene named Menu by name, so it must be in the build settings.
		Application.LoadLevel ("Menu");
	}
}
