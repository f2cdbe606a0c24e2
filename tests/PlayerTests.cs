/*
 * Exercises the player: running and jumping for both player scripts, the camera following it,
 * chopping with the axe, the ruby weapon swap, taking hits and dying, and the boss form that pays
 * score instead of hp. Scenes are built with the SceneTest helpers and driven through Input and
 * Engine time. Contacts are sent as messages with Touch and Collide.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class PlayerTests : SceneTest
{
	[Theory]
	[InlineData(false)]
	[InlineData(true)]
	public void PlayerRunsTurnsToItsTravelAndJumpsOncePerPressOnGround(bool bossScene)
	{
		MainCamera();
		GameObject player = Make("Player", "Player");
		// dynamic lets one set of steps drive whichever script the theory adds.
		dynamic script = bossScene ? player.AddComponent<PlayerScriptBoss>() : player.AddComponent<PlayerScript>();
		script.WeaponPrefab = Prefab("Axe", "Weapon").transform;
		Rigidbody2D body = player.AddComponent<Rigidbody2D>();
		GameObject ground = Make("Block");
		ground.AddComponent<groundedScript>();

		Input.SetAxis("Horizontal", -1);
		Engine.Frames(2);
		// Speed is 50 per axis unit: -1 gives -50 and 0.5 gives 25. The x scale flips to face the
		// direction of travel.
		Assert.Equal(-50, body.velocity.x);
		Assert.Equal(-1, player.transform.localScale.x);
		Input.SetAxis("Horizontal", 0.5f);
		Engine.Frames(2);
		Assert.Equal(25, body.velocity.x);
		Assert.Equal(1, player.transform.localScale.x);

		// Off the ground, Jump gives no lift. On the ground, a held Jump gives 9 to 10 within two
		// frames and still 7 to 8 ten frames later. After leaving the ground, a new press adds no
		// lift.
		Press("Jump");
		Engine.Frame();
		Assert.True(body.velocity.y < 0);
		Touch(player, ground);
		Input.Press("Jump");
		Engine.Frames(2);
		Assert.InRange(body.velocity.y, 9, 10);
		Engine.Frames(10);
		Assert.InRange(body.velocity.y, 7, 8);
		Input.Release("Jump");
		Touch(player, ground, Exit);
		Press("Jump");
		Engine.Frame();
		Assert.True(body.velocity.y < 7.5f);
	}

	[Fact]
	public void CameraFollowsThePlayersHeightOnlyScreenEdgesHoldThePlayerAndBossModeFixesTheCamera()
	{
		Camera camera = MainCamera();
		PlayerScript player = Player();
		player.transform.position = new Vector3(3, 4, 0);
		// The camera closes on the player's height while holding x at 0. At x ±20 the player is
		// pushed back to the camera's half width, checked to three decimals.
		Engine.Frames(20);
		Vector3 view = camera.transform.position;
		Assert.Equal(0, view.x);
		Assert.InRange(view.y, 3.5f, 4);
		Assert.Equal(-10, view.z);
		float halfWidth = camera.orthographicSize * camera.aspect;
		foreach (int side in new[] { 1, -1 })
		{
			player.transform.position = new Vector3(side * 20, 4, 0);
			Engine.Frames(2);
			Assert.Equal(side * halfWidth, player.transform.position.x, 3);
		}
		player.isBoss = true;
		Engine.Frame();
		Assert.Equal(new Vector3(-81, -93, -10), camera.transform.position);
	}

	[Fact]
	public void Fire1ChopDamagesATouchedGoblinOncePerInvTimeAndNotWithoutAChop()
	{
		MainCamera();
		PlayerScript player = Player();
		HealthScript goblin = Goblin().GetComponent<HealthScript>();
		goblin.hp = 3;
		Engine.Frame();
		GameObject axe = player.Weapon.gameObject;
		Assert.Equal(player.transform, axe.transform.parent);
		// Each Fire1 press allows one hit. With no press there is no damage, and two Stays after
		// one press cost only 1 hp. A Stay 0.6 s later without a new press misses.
		Touch(goblin.gameObject, axe, Stay);
		Assert.Equal(3, goblin.hp);
		Press("Fire1");
		Touch(goblin.gameObject, axe, Stay);
		Touch(goblin.gameObject, axe, Stay);
		Assert.Equal(2, goblin.hp);
		Engine.Seconds(0.6f);
		Touch(goblin.gameObject, axe, Stay);
		Assert.Equal(2, goblin.hp);
		Press("Fire1");
		Touch(goblin.gameObject, axe, Stay);
		Assert.Equal(1, goblin.hp);
	}

	[Fact]
	public void RubyTouchedByThePlayerSwapsInTheSuperWeapon()
	{
		MainCamera();
		PlayerScript player = Player();
		GameObject ruby = Make("Ruby");
		ruby.AddComponent<RubyScript>();
		Engine.Frame();
		Transform axe = player.Weapon;
		// Only the player's body takes the ruby. That destroys the ruby and the old axe and makes
		// the SuperAxe, with damage 2, the new child weapon.
		Touch(ruby, axe.gameObject);
		Assert.True(ruby != null);
		Touch(ruby, player.gameObject);
		Assert.True(ruby == null && axe == null);
		Assert.Equal(2, player.whatWeapon);
		Assert.Equal(2, player.Weapon.GetComponent<chopScript>().damage);
		Assert.Equal(player.transform, player.Weapon.parent);
	}

	[Fact]
	public void TouchingAGoblinKillsItAndStaggersThePlayerWhoDiesInADeathZoneAndContinuesOnThatLevel()
	{
		MainCamera();
		Application.LoadLevel("LevelTwo");
		PlayerScript player = Player(hp: 2);
		// The stagger and invincible times are set to 0.1 and 0.2 s, so the 0.3 s wait below
		// outlasts both.
		GameObject saver = player.StuffSaver = Saver();
		(player.StaggerTime, player.InvincibleTime) = (0.1f, 0.2f);
		EnemyScript goblin = Goblin();
		GameObject doom = Make("Doom");
		doom.AddComponent<DeathZoneScript>();
		Engine.Frame();

		Collide(player.gameObject, goblin.gameObject);
		Assert.True(goblin == null);
		Assert.Equal(1, Count("DeathSound"));
		Assert.Equal(1, player.GetComponent<HealthScript>().hp);
		Assert.Single(player.GetComponent<AudioSource>().playedClips);
		Animator animator = player.GetComponent<Animator>();
		Assert.True(player.Staggering && player.Invincible && animator.GetBool("IsStaggering") && animator.GetBool("IsInvincible"));
		Assert.Equal(1, animator.GetInteger("PlayerHp"));
		Assert.Equal(new Vector2(player.StaggerX, player.StaggerY), player.GetComponent<Rigidbody2D>().velocity);
		Engine.Frame();
		// The layer changes a frame after the hit and changes back a frame after the effects end.
		Assert.Equal(11, player.gameObject.layer);
		Engine.Seconds(0.3f);
		Assert.False(player.Staggering || player.Invincible || animator.GetBool("IsStaggering") || animator.GetBool("IsInvincible"));
		Engine.Frame();
		Assert.Equal(8, player.gameObject.layer);

		// The death zone destroys the player and loads Death. Cont with the same saver returns to
		// LevelTwo, the level loaded at the start.
		Touch(doom, player.gameObject);
		Assert.True(player == null);
		Assert.Equal(1, Count("PlayerParticles"));
		Assert.Equal("Death", Application.loadedLevelName);
		GameOverScript gameOver = Make("GameOver").AddComponent<GameOverScript>();
		gameOver.SaveStuff = saver;
		gameOver.Cont();
		Assert.Equal("LevelTwo", Application.loadedLevelName);
	}

	[Fact]
	public void BossFormPlayerPaysScoreAndCoinsForUnguardedHitsNeverDiesOfHpButDiesWithoutScore()
	{
		MainCamera();
		Pool("DoshNC", 8);
		PlayerScript player = Player(hp: 1);
		player.isBoss = true;
		player.StuffSaver = Saver();
		Engine.Frame();
		HealthScript health = player.GetComponent<HealthScript>();
		// In boss form a hit costs score and drops four DoshNC coins. A second hit changes neither
		// and leaves hp below 0 with the player still alive. Only a score of 0 loads Death.
		health.Damage(1);
		Assert.Equal(90, player.Score);
		Assert.Equal(4, Count("DoshNCPiece"));
		health.Damage(1);
		Assert.Equal(90, player.Score);
		Assert.True(player != null && health.hp < 0);
		player.Score = 0;
		Engine.Frame();
		Assert.Equal("Death", Application.loadedLevelName);
	}
}
