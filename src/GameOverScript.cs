using UnityEngine;

public class GameOverScript : MonoBehaviour {

	public GameObject SaveStuff; 
	string nextLevel;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void Quit()
	{
		// Scene names must match the build settings exactly.
		Application.LoadLevel ("Menu");
	}

	/// <summary>
	/// Resumes at the level name returned by the saver.
	/// </summary>
	public void Cont ()
	{

		nextLevel = SaveStuff.GetComponent<StuffSaverScript> ().LoadLevel ();
		Application.LoadLevel (nextLevel);
	}
}
