/*
 * Menu button handlers: each public method loads a fixed scene by name or quits the application,
 * and Test only prints a message.
 */
using UnityEngine;

public class GoTimeScript : MonoBehaviour {

	public bool wht;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void Test()
	{
		print ("el");
	}

	public void StartGame()
	{
		Application.LoadLevel ("LEVELONE");
	}

	public void Exit()
	{
		Application.Quit ();
	}

	public void L2()
	{
		Application.LoadLevel ("LevelTwo");
	}

	public void L1()
	{
		Application.LoadLevel ("LEVELONE");
	}

	public void Boss()
	{
		
		Application.LoadLevel ("BossLevel");
	}

}
