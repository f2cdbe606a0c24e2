/*
 * Keeps the player's score and health as two 32-bit integers in save.gd, and a last level name in
 * level.gd, under Application.persistentDataPath. Start creates both files empty if they are
 * absent and finds the tagged Player and Score objects. It then either writes default values or
 * restores the saved ones. Update copies score and hp from those objects every frame, so SaveAll
 * writes the values from the last frame.
 */
using System;
using System.IO;
using UnityEngine;

[Serializable]
public class StuffSaverScript : MonoBehaviour {

	private GameObject Player;
	private GameObject Scoreboard;

	public bool Clear;
	public bool Load;

	private int score;
	private int hp;

	public int[] all;

	public string lastLevel;

	void Start () {
		// Missing files are created first, so the FileMode.Open calls below can find them.
		if (!File.Exists (Application.persistentDataPath + "/save.gd")) {
			File.WriteAllText (Application.persistentDataPath + "/save.gd", String.Empty);
		}
		if (!File.Exists (Application.persistentDataPath + "/level.gd")) {
			File.WriteAllText (Application.persistentDataPath + "/level.gd", String.Empty);
		}

		Player = GameObject.FindGameObjectWithTag ("Player");
		Scoreboard = GameObject.FindGameObjectWithTag ("Score");

		// Clear takes priority over Load. Loading also needs save.gd to be non-empty, because a
		// fresh file has no integers to read.
		if (Clear == true) {
			ClearAll ();
		} else if(new FileInfo(Application.persistentDataPath + "/save.gd").Length > 0 && Load == true){
			LoadAll ();
		}
	}

	void Update(){
		if (Scoreboard != null) {
			score = Scoreboard.GetComponent<Scorescript> ().score;
		}
		if (Player != null) {
			hp = Player.GetComponent<HealthScript> ().hp;
		}
	}

	public void SaveAll(){
		FileStream file = File.Open (Application.persistentDataPath + "/save.gd", FileMode.Open);
		BinaryWriter writer = new BinaryWriter (file);
		SaveData data = new SaveData ();

		data.score = score;
		data.hp = hp;

		writer.Write (data.score);
		writer.Write (data.hp);
		writer.Flush ();
		file.Close ();
	}

	/// <summary>
	/// Reads score and then hp, in the order SaveAll and ClearAll write them, and gives the score
	/// to both Scorescript and PlayerScript. Start must have found Player and Scoreboard before
	/// this runs.
	/// </summary>
	public void LoadAll(){
		using FileStream file = File.Open (Application.persistentDataPath + "/save.gd", FileMode.Open);
		BinaryReader reader = new BinaryReader (file);
		SaveData data = new SaveData ();
		data.score = reader.ReadInt32 ();
		data.hp = reader.ReadInt32 ();

		Player.GetComponent<HealthScript> ().hp = data.hp;
		Scoreboard.GetComponent<Scorescript> ().score = data.score;

		Player.GetComponent<PlayerScript> ().Score = data.score;

		file.Close ();
	}

	public void ClearAll(){
		FileStream file = File.Open (Application.persistentDataPath + "/save.gd", FileMode.Open);
		BinaryWriter writer = new BinaryWriter (file);
		SaveData data = new SaveData ();

		data.score = 0;
		data.hp = 4;

		writer.Write (data.score);
		writer.Write (data.hp);
		writer.Flush ();
		file.Close ();
	}

	public void SaveLevel(string level){
		FileStream file = File.Open (Application.persistentDataPath + "/level.gd", FileMode.Open);
		BinaryWriter writer = new BinaryWriter (file);
		LastLevel data = new LastLevel ();

		data.level = level;

		writer.Write (data.level ?? String.Empty);
		writer.Flush ();
		file.Close ();
	}

	/// <summary>
	/// SaveLevel stores the string with a length prefix, and ReadString reads it back. If level.gd
	/// is empty, ReadString throws EndOfStreamException.
	/// </summary>
	public string LoadLevel(){
		using FileStream file = File.Open (Application.persistentDataPath + "/level.gd", FileMode.Open);
		BinaryReader reader = new BinaryReader (file);
		LastLevel data = new LastLevel ();
		data.level = reader.ReadString ();

		file.Close ();

		return data.level;
	}
}

[Serializable]
class SaveData {
	public int score;
	public int hp;
}
[Serializable]
class LastLevel {
	public string level;
}
