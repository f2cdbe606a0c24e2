/*
 * Builds small scenes by hand and checks level pieces in them: a lever and its linked door, the
 * exit door with the saver that carries score and hp to the next level, hearts and the boss bar,
 * the panning camera and endless ground, the generated map, the witch boss and the prop thrower.
 * Each test adds components, advances time with Engine.Frame, Frames or Seconds, and sends
 * contacts with Touch. It then asserts on sprites, positions, tag counts or the loaded level name.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class LevelTests : SceneTest
{
	[Fact]
	public void ChopFlipsTheLeverOncePerContactAndTheLinkedDoorFollows()
	{
		Sprite up = new Sprite(), down = new Sprite(), open = new Sprite(), closed = new Sprite();
		// Lever B shares no link with the door, so any change in the door can only come from lever
		// A.
		GameObject otherLever = Make("LeverB", "Lever");
		otherLever.AddComponent<SpriteRenderer>();
		otherLever.AddComponent<LeverScript>().Link = "B";
		GameObject leverObject = Make("LeverA", "Lever");
		SpriteRenderer leverSprite = leverObject.AddComponent<SpriteRenderer>();
		LeverScript lever = leverObject.AddComponent<LeverScript>();
		(lever.Link, lever.UpState, lever.DownState) = ("A", up, down);
		GameObject doorObject = Make("Door");
		SpriteRenderer doorSprite = doorObject.AddComponent<SpriteRenderer>();
		DoorScript door = doorObject.AddComponent<DoorScript>();
		(door.Link, door.OpenSprite, door.ClosedSprite) = ("A", open, closed);
		GameObject axe = Make("Axe", "Weapon");
		axe.AddComponent<chopScript>();
		Engine.Frame();
		Assert.Equal((up, closed, 0), (leverSprite.sprite, doorSprite.sprite, doorObject.layer));

		// Press holds Fire1 for one frame to start a chop. Two Stay messages in one contact must
		// flip the lever once, and the sprites and the door's layer follow within two frames.
		Press("Fire1");
		Touch(leverObject, axe, Stay);
		Touch(leverObject, axe, Stay);
		Assert.True(lever.LeverState);
		Engine.Frames(2);
		Assert.Equal((down, open, 15), (leverSprite.sprite, doorSprite.sprite, doorObject.layer));

		// After Exit, the next Stay is a new contact and flips the lever back, with no new Fire1
		// press.
		Touch(leverObject, axe, Exit);
		Touch(leverObject, axe, Stay);
		Assert.False(lever.LeverState);
		Engine.Frames(2);
		Assert.Equal((up, closed, 0), (leverSprite.sprite, doorSprite.sprite, doorObject.layer));
	}

	[Fact]
	public void ExitDoorOpensSavesScoreAndHpAndLoadsTheNextLevelWhoseSaverRestoresThem()
	{
		MainCamera();
		GameObject saver = Saver();
		Scorescript score = Make("Score", "Score").AddComponent<Scorescript>();
		score.score = 7;
		PlayerScript player = Player(hp: 3);
		// The exit is expected to destroy this edgeGoblin when the player touches it.
		GameObject edgeGoblin = Make("EdgeGoblin", "edgeGoblin");
		GameObject exitObject = Make("Exit");
		Animator animator = exitObject.AddComponent<Animator>();
		AudioSource audio = exitObject.AddComponent<AudioSource>();
		ExitDoorScript exit = exitObject.AddComponent<ExitDoorScript>();
		(exit.NextLevel, exit.saver, exit.OpenSound) = ("LevelTwo", saver, Clips("Open", 1)[0]);
		Engine.Frame();
		Touch(exitObject, player.gameObject);
		Assert.True(edgeGoblin == null);
		Assert.True(animator.GetBool("Opening"));
		Engine.Frame();
		Assert.Equal(new[] { exit.OpenSound }, audio.playedClips);
		// At 2.9 s the level has not loaded and by 3.1 s it has, so the load comes about three
		// seconds after the touch.
		Engine.Seconds(2.9f);
		Assert.Equal("", Application.loadedLevelName);
		Engine.Seconds(0.2f);
		Assert.Equal("LevelTwo", Application.loadedLevelName);

		// Reset starts an empty scene for the next level while the save file stays on disk. The
		// new player starts at 4 hp, so reading 3 shows the hp came from the save.
		Engine.Reset();
		MainCamera();
		Make("Saver").AddComponent<StuffSaverScript>().Load = true;
		Scorescript nextScore = Make("Score", "Score").AddComponent<Scorescript>();
		PlayerScript nextPlayer = Player(hp: 4);
		Engine.Frame();
		Assert.Equal(7, nextScore.score);
		Assert.Equal(3, nextPlayer.GetComponent<HealthScript>().hp);
	}

	[Fact]
	public void SaverClearWinsOverLoadAndLoadingBeforeAnySaveKeepsTheScene()
	{
		Scorescript score = Make("Score", "Score").AddComponent<Scorescript>();
		score.score = 5;
		StuffSaverScript saver = Saver().GetComponent<StuffSaverScript>();
		(saver.Clear, saver.Load) = (true, true);
		// With both Clear and Load set, the score stays 5 and the file holds exactly these bytes.
		Engine.Frame();
		Assert.Equal(5, score.score);
		Assert.Equal(new byte[] { 0, 0, 0, 0, 4, 0, 0, 0 }, File.ReadAllBytes(Path.Combine(Application.persistentDataPath, "save.gd")));

		// A fresh subfolder holds no save, so Load there is expected to leave the score untouched.
		Application.persistentDataPath = Path.Combine(Application.persistentDataPath, "fresh");
		Saver().GetComponent<StuffSaverScript>().Load = true;
		Engine.Frame();
		Assert.Equal(5, score.score);
	}

	[Fact]
	public void HeartsShowWhileHpAllowsSitTopLeftPumpAndBurstWhenLost()
	{
		Camera camera = MainCamera();
		GameObject player = Make("Player", "Player");
		HealthScript health = player.AddComponent<HealthScript>();
		health.hp = 3;
		// The names Heart1 to Heart3 give each HeartNumber through name[5] - '0': "Heart2"[5] is
		// '2', so its number is 2.
		GameObject[] hearts = Enumerable.Range(1, 3).Select(n => Make("Heart" + n)).ToArray();
		foreach (GameObject heart in hearts)
		{
			heart.transform.parent = camera.transform;
			heart.AddComponent<SpriteRenderer>();
			heart.AddComponent<Animator>();
			HeartScript script = heart.AddComponent<HeartScript>();
			(script.HeartNumber, script.DeathParticles) = (heart.name[5] - '0', Prefab("Burst", "Particles").transform);
		}
		bool[] Shown() => hearts.Select(h => h.GetComponent<SpriteRenderer>().enabled).ToArray();
		Engine.Frame();
		Assert.Equal(new[] { true, true, false }, Shown());
		// left is the camera's left edge. The hearts are expected one unit apart, starting one
		// unit in from that edge, at y 4 and z 10 under the camera.
		float left = -camera.orthographicSize * camera.aspect;
		for (int n = 0; n < 3; n++) AssertNear(new Vector3(left + 1 + n, 4, 10), hearts[n].transform.localPosition);
		Assert.Equal(0, Count("Particles"));

		// Over 510 frames, pumpTime must be seen set on one or two frames: the pump recurs but is
		// brief.
		int pumps = 0;
		for (int frame = 0; frame < 510; frame++, Engine.Frame())
			if (hearts[0].GetComponent<Animator>().GetBool("pumpTime")) pumps++;
		Assert.InRange(pumps, 1, 2);

		health.hp = 2;
		Engine.Frame();
		Assert.Equal(new[] { true, false, false }, Shown());
		Assert.Equal(1, Count("Particles"));
		// With the player gone, every heart hides and a second burst appears.
		UnityEngine.Object.Destroy(player);
		Engine.Frames(2);
		Assert.Equal(new[] { false, false, false }, Shown());
		Assert.Equal(2, Count("Particles"));
	}

	[Fact]
	public void BossBarFollowsTheBossHpAndEdgeIconsStackDownTheLeftEdge()
	{
		Camera camera = MainCamera();
		GameObject boss = Make("Witch", "Boss");
		// The bar is expected to scale hp against the starting 4 up to 100: 3 hp gives 75, and a
		// destroyed boss gives 0.
		boss.AddComponent<HealthScript>().hp = 4;
		GameObject bar = Make("Bar");
		bar.AddComponent<BossLifeBarScript>();
		GameObject icon = Make("EdgeIcon");
		// Bounds of 0.5 times a scale of 2 make the icon one unit wide. With nr 2 it is expected
		// half that width in from the left edge, at y 3.
		icon.transform.localScale = new Vector3(2, 2, 1);
		icon.AddComponent<SpriteRenderer>().sprite = new Sprite { bounds = new Bounds(Vector3.zero, new Vector3(0.5f, 0.5f, 0)) };
		icon.AddComponent<EdgeDeathScript>().nr = 2;
		Engine.Frame();
		Assert.Equal(100, bar.transform.localScale.x);
		boss.GetComponent<HealthScript>().hp = 3;
		Engine.Frame();
		Assert.Equal(75, bar.transform.localScale.x);
		UnityEngine.Object.Destroy(boss);
		Engine.Frame();
		Assert.Equal(0, bar.transform.localScale.x);
		AssertNear(new Vector3(-camera.orthographicSize * camera.aspect + 0.5f, 3, 0), icon.transform.localPosition);
	}

	[Fact]
	public void CameraAsksForFullHdAndPansAndTheInfiniteMapFillsItsSpotWhileEmpty()
	{
		Camera camera = MainCamera();
		camera.gameObject.AddComponent<CameraMoveScript>();
		GameObject spot = Make("Spot");
		spot.transform.parent = camera.transform;
		GameObject block = Prefab("Block", "Ground");
		spot.AddComponent<InfiniteMapScript>().block = block.transform;
		Engine.Frames(10);
		Assert.Equal((1920, 1080, true, 60), (Screen.width, Screen.height, Screen.fullScreen, Screen.refreshRate));
		AssertNear(new Vector3(2, 0, -10), camera.transform.position);
		Assert.Equal(new Vector3(10, -3, 10), spot.transform.localPosition);
		Assert.Equal(10, Count("Ground"));
		// While a block touches the spot, no blocks are added. After Exit, two more appear.
		Touch(spot, block);
		Engine.Frames(5);
		Assert.Equal(10, Count("Ground"));
		Touch(spot, block, Exit);
		Engine.Frames(2);
		Assert.Equal(12, Count("Ground"));
	}

	static Vector3[] Positions(string tag) => Found(tag).Select(o => o.transform.position).ToArray();

	[Fact]
	public void MapBuildsTheShippedLevelOneUnitACharacterRowsGoingDown()
	{
		MapGenerateScript map = Make("Map").AddComponent<MapGenerateScript>();
		map.blockPrefab = Prefab("Block", "Ground").transform;
		GameObject spawner = Prefab("Spawner", "Spawner");
		spawner.AddComponent<SpawnContinuous>().spawnAmount = 3;
		map.goblinSpawnerPrefab = spawner.transform;
		map.playerPrefab = Prefab("Player", "Player").transform;
		map.doomPrefab = Prefab("Doom", "Doom").transform;
		// One frame builds the level at one unit per character, with rows stepping down in y. The
		// player is at x 2 and the spawners are at 9 and 16, each reset to spawnAmount 1. Ground
		// runs along y -1 except at x 11 to 13, and doom blocks sit under that gap.
		Engine.Frame();
		Assert.Equal(new[] { new Vector3(2, 0, 0) }, Positions("Player"));
		Assert.Equal(new[] { new Vector3(9, 0, 0), new Vector3(16, 0, 0) }, Positions("Spawner"));
		Assert.All(Found("Spawner"), s => Assert.Equal(1, s.GetComponent<SpawnContinuous>().spawnAmount));
		Assert.Equal(Enumerable.Range(0, 20).Where(x => x < 11 || x > 13).Select(x => new Vector3(x, -1, 0)), Positions("Ground"));
		Assert.Equal(Enumerable.Range(11, 3).Select(x => new Vector3(x, -2, 0)), Positions("Doom"));
	}

	[Fact]
	public void WitchFliesAroundItsStartCallsSendsEnemiesDropsCoinsWhenHitAndLoadsWinAtZeroHp()
	{
		MainCamera();
		Pool("Dosh", 10);
		GameObject witch = Make("Witch", "Boss");
		witch.transform.position = new Vector3(5, 5, 0);
		AudioSource audio = witch.AddComponent<AudioSource>();
		EnemyScript enemy = witch.AddComponent<EnemyScript>();
		(enemy.isBoss, enemy.SpawnOnCameraEntry, enemy.awake) = (true, false, Clips("Cackle", 2));
		witch.AddComponent<HealthScript>().hp = 2;
		WitchScript script = witch.AddComponent<WitchScript>();
		script.soundFreq = 1;
		(script.Goblin, script.SpookySkeleton, script.Duck) = (Prefab("Goblin", "Enemy").transform, Prefab("Skeleton", "Enemy").transform, Prefab("Duck", "Enemy").transform);
		script.DeathParticles = Prefab("Burst", "Particles").transform;
		// For 175 frames the witch stays within 2 of its start in x and within 3 in y. Meanwhile
		// it sends three enemies and plays three clips.
		for (int frame = 0; frame < 175; frame++)
		{
			Engine.Frame();
			Assert.InRange(witch.transform.position.x, 3, 7);
			Assert.InRange(witch.transform.position.y, 2, 8);
		}
		Assert.NotEqual(new Vector3(5, 5, 0), witch.transform.position);
		Assert.Equal(3, Count("Enemy"));
		Assert.Equal(3, audio.playedClips.Count);

		// The first hit drops two coins from the Dosh pool. The second hit kills the witch, bursts
		// particles and loads Win.
		witch.GetComponent<HealthScript>().Damage(1);
		Assert.Equal(2, Count("DoshPiece"));
		Assert.Equal("", Application.loadedLevelName);
		witch.GetComponent<HealthScript>().Damage(1);
		Assert.Equal(1, Count("Particles"));
		Assert.Equal("Win", Application.loadedLevelName);
	}

	[Fact]
	public void BossSpawnerThrowsARandomPropEveryTwoSeconds()
	{
		GameObject prop = Prefab("Barrel", "Prop");
		prop.AddComponent<Rigidbody2D>();
		prop.AddComponent<PropScript>();
		GameObject spawner = Make("PropSpawner");
		spawner.transform.position = new Vector3(4, 0, 0);
		spawner.AddComponent<ShitSpawnBoss>().Stuff = new[] { prop.transform };
		// Nothing appears before 2 s. Then one prop appears at the thrower's x, with y between -3
		// and 2, body gravity 0 and PropScript gravity 40. Another follows two seconds later.
		Engine.Seconds(1.9f);
		Assert.Equal(0, Count("Prop"));
		Engine.Seconds(0.2f);
		GameObject thrown = GameObject.FindGameObjectWithTag("Prop");
		Assert.Equal(0, thrown.GetComponent<Rigidbody2D>().gravityScale);
		Assert.Equal(40, thrown.GetComponent<PropScript>().gravity);
		Assert.Equal(4, thrown.transform.position.x);
		Assert.InRange(thrown.transform.position.y, -3, 2);
		Engine.Seconds(2);
		Assert.Equal(2, Count("Prop"));
	}
}
