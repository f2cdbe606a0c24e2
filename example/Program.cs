// The start. It does the engine's part on stubs/UnityEngine, as a scene and the Inspector would: it
// makes the camera and the prefabs that MapGenerateScript asks for, lets the game's scripts build the
// level LEVELONE from Maps/map.txt, runs three seconds of frames with the player running right and one
// attack, and prints what the scripts made of it.
using System;
using System.Linq;
using UnityEngine;

static class Program
{
	static void Main()
	{
		Application.LoadLevel("LEVELONE");

		GameObject camera = new GameObject("Main Camera") { tag = "MainCamera" };
		camera.AddComponent<Camera>();
		camera.AddComponent<CameraMoveScript>();
		camera.transform.position = new Vector3(0, 0, -10);

		GameObject block = Prefab("Block", "Ground");
		block.AddComponent<groundedScript>();

		GameObject spawner = Goblin("GoblinSpawner");
		spawner.AddComponent<SpawnContinuous>().SpawnPrefab = Goblin("Goblin").transform;

		GameObject weapon = Prefab("Weapon", "Weapon");
		weapon.AddComponent<chopScript>();
		GameObject player = Prefab("Player", "Player");
		PlayerScript playerScript = player.AddComponent<PlayerScript>();
		playerScript.WeaponPrefab = weapon.transform;
		playerScript.SuperWeaponPrefab = weapon.transform;
		playerScript.HitSound = new[] { new AudioClip { name = "Hit" } };
		player.AddComponent<HealthScript>().hp = 4;
		// Nothing here holds a body up (there is no collision), so the player runs without gravity.
		player.AddComponent<Rigidbody2D>().gravityScale = 0;
		player.AddComponent<Animator>();
		player.AddComponent<AudioSource>();

		GameObject doom = Prefab("Doom", "Doom");
		doom.AddComponent<DeathZoneScript>();

		MapGenerateScript map = new GameObject("Map").AddComponent<MapGenerateScript>();
		map.blockPrefab = block.transform;
		map.goblinSpawnerPrefab = spawner.transform;
		map.playerPrefab = player.transform;
		map.doomPrefab = doom.transform;

		Input.SetAxis("Horizontal", 1);
		Engine.Frame();
		Input.Press("Fire1");
		Engine.Frame();
		Input.Release("Fire1");
		Engine.Seconds(3);

		GameObject[] enemies = GameObject.FindGameObjectsWithTag("Enemy");
		GameObject playerInLevel = GameObject.FindGameObjectWithTag("Player");
		Console.WriteLine("blocks: " + GameObject.FindGameObjectsWithTag("Ground").Length);
		Console.WriteLine("dooms: " + GameObject.FindGameObjectsWithTag("Doom").Length);
		Console.WriteLine("goblin spawners: " + enemies.Count(e => e.GetComponent<SpawnContinuous>() != null));
		Console.WriteLine("goblins: " + enemies.Count(e => e.GetComponent<SpawnContinuous>() == null));
		Console.WriteLine("players: " + GameObject.FindGameObjectsWithTag("Player").Length);
		Console.WriteLine("player position: " + playerInLevel.transform.position);
		Console.WriteLine("player hp: " + playerInLevel.GetComponent<HealthScript>().hp);
		Console.WriteLine("camera position: " + camera.transform.position);
		Console.WriteLine("level loaded: " + Application.loadedLevelName);
	}

	static GameObject Prefab(string name, string tag)
	{
		GameObject prefab = new GameObject(name) { tag = tag };
		return Engine.MakePrefab(prefab);
	}

	static GameObject Goblin(string name)
	{
		GameObject goblin = Prefab(name, "Enemy");
		EnemyScript enemy = goblin.AddComponent<EnemyScript>();
		enemy.awake = new[] { new AudioClip { name = "Wake" } };
		goblin.AddComponent<HealthScript>();
		goblin.AddComponent<MoveScript>().direction = new Vector2(-1, 0);
		goblin.AddComponent<Rigidbody2D>().gravityScale = 0;
		goblin.AddComponent<SpriteRenderer>();
		goblin.AddComponent<AudioSource>();
		return goblin;
	}
}
