using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine's state is one scene for the whole process, so the tests take turns.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Does the engine's part for a test: an empty scene, the objects a scene would hold, contacts.
/// </summary>
public abstract class SceneTest
{
	protected SceneTest()
	{
		Engine.Reset();
		UnityEngine.Random.InitState(7);
		Application.persistentDataPath = Path.Combine(Path.GetTempPath(), "platformer-tests", Guid.NewGuid().ToString("N"));
	}

	protected static GameObject Make(string name, string tag = "Untagged") => new GameObject(name) { tag = tag };

	protected static GameObject Prefab(string name, string tag = "Untagged") => Engine.MakePrefab(Make(name, tag));

	protected static AudioClip[] Clips(string name, int count) =>
		Enumerable.Range(0, count).Select(i => new AudioClip { name = name + i }).ToArray();

	protected const string Stay = "OnTriggerStay2D", Exit = "OnTriggerExit2D";

	protected static GameObject[] Found(string tag) => GameObject.FindGameObjectsWithTag(tag);

	protected static int Count(string tag) => Found(tag).Length;

	protected static Camera MainCamera(float x = 0)
	{
		GameObject camera = Make("Main Camera", "MainCamera");
		camera.transform.position = new Vector3(x, 0, -10);
		return camera.AddComponent<Camera>();
	}

	/// <summary>
	/// A contact: sends the message with the other object's collider.
	/// </summary>
	protected static void Touch(GameObject target, GameObject other, string message = "OnTriggerEnter2D") =>
		target.SendMessage(message, ColliderOf(other));

	protected static void Collide(GameObject target, GameObject other) =>
		target.SendMessage("OnCollisionEnter2D", new Collision2D(ColliderOf(other)));

	static Collider2D ColliderOf(GameObject other) => other.GetComponent<Collider2D>() ?? other.AddComponent<Collider2D>();

	/// <summary>
	/// One frame with the button pressed, then released.
	/// </summary>
	protected static void Press(string button)
	{
		Input.Press(button);
		Engine.Frame();
		Input.Release(button);
	}

	protected static void AssertNear(Vector3 expected, Vector3 actual)
	{
		Vector3 d = expected - actual;
		Assert.True(Math.Abs(d.x) < 0.01f && Math.Abs(d.y) < 0.01f && Math.Abs(d.z) < 0.01f, $"expected {expected}, got {actual}");
	}

	/// <summary>
	/// The player with an axe prefab and a super weapon prefab; no gravity, as nothing holds it up.
	/// </summary>
	protected static PlayerScript Player(int hp = 4)
	{
		GameObject axe = Prefab("Axe", "Weapon");
		axe.AddComponent<chopScript>();
		GameObject super = Prefab("SuperAxe", "Weapon");
		super.AddComponent<chopScript>().damage = 2;
		GameObject player = Make("Player", "Player");
		PlayerScript script = player.AddComponent<PlayerScript>();
		script.WeaponPrefab = axe.transform;
		script.SuperWeaponPrefab = super.transform;
		script.HitSound = Clips("Hit", 2);
		script.particleDeath = Prefab("PlayerParticles", "PlayerParticles").transform;
		player.AddComponent<HealthScript>().hp = hp;
		player.AddComponent<Rigidbody2D>().gravityScale = 0;
		player.AddComponent<Animator>();
		player.AddComponent<AudioSource>();
		return script;
	}

	protected static GameObject Saver()
	{
		GameObject saver = Make("Saver");
		saver.AddComponent<StuffSaverScript>();
		return saver;
	}

	protected static EnemyScript Goblin()
	{
		GameObject goblin = Make("Goblin", "Enemy");
		EnemyScript enemy = goblin.AddComponent<EnemyScript>();
		enemy.awake = Clips("Wake", 2);
		enemy.SplatSounds = Clips("Splat", 2);
		enemy.DeathParticles = Prefab("GoblinParticles", "Particles").transform;
		GameObject deathSound = Prefab("DeathSound", "DeathSound");
		deathSound.AddComponent<AudioSource>();
		enemy.deathSound = deathSound.transform;
		enemy.newHeart = Prefab("Heart", "Heart").transform;
		goblin.AddComponent<HealthScript>();
		goblin.AddComponent<MoveScript>();
		goblin.AddComponent<Rigidbody2D>().gravityScale = 0;
		goblin.AddComponent<SpriteRenderer>();
		goblin.AddComponent<AudioSource>();
		return enemy;
	}

	/// <summary>
	/// A money pool tagged tag, whose pieces are tagged tag + "Piece".
	/// </summary>
	protected static DoshPoolScript Pool(string tag, int size, params Sprite[] sheet)
	{
		DoshPoolScript pool = Make(tag, tag).AddComponent<DoshPoolScript>();
		pool.nrDosh = size;
		pool.Dosh = Piece(tag + "Piece");
		pool.DoshSheet = sheet.Length > 0 ? sheet : new[] { new Sprite() };
		return pool;
	}

	protected static GorepoolScript GorePool(int giblets, int blood)
	{
		GorepoolScript pool = Make("Gore", "Gore").AddComponent<GorepoolScript>();
		(pool.nrGiblets, pool.nrBlood) = (giblets, blood);
		(pool.GibletSheet, pool.BloodSheet) = (new[] { new Sprite() }, new[] { new Sprite() });
		(pool.Giblet, pool.Blood) = (Piece("Giblet"), Piece("Blood"));
		return pool;
	}

	/// <summary>
	/// A pooled piece's prefab, named and tagged tag.
	/// </summary>
	static Transform Piece(string tag)
	{
		GameObject piece = Prefab(tag, tag);
		piece.AddComponent<SpriteRenderer>();
		piece.AddComponent<Rigidbody2D>();
		return piece.transform;
	}

	protected static CoinPlayerScript CoinPlayer()
	{
		GameObject coinPlayer = Make("CoinPlayer", "CoinPlayer");
		coinPlayer.AddComponent<AudioSource>();
		CoinPlayerScript script = coinPlayer.AddComponent<CoinPlayerScript>();
		(script.blip, script.crush) = (Clips("Blip", 1)[0], Clips("Crush", 1)[0]);
		return script;
	}
}
