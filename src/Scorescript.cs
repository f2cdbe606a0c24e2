using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows score as text, updated every frame.
/// </summary>
[System.Serializable]

public class Scorescript : MonoBehaviour {

	public int score;
	Text ScoreBoard; 

	// Use this for initialization
	void Start () 
	{
		ScoreBoard = GetComponent<Text>();
	}
	
	// Update is called once per frame
	void Update () 
	{
		// The score still counts without a Text component; it just isn't displayed.
		if (ScoreBoard != null) 
		{
			ScoreBoard.text = score.ToString();
		}
	}
}
