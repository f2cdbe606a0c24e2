/*
 * Runs goblins, a mover, a spawner and a skeleton through the stub engine's frames and checks what
 * the enemy scripts leave in the scene. The checks cover showing and waking against the camera,
 * drops at death, turning at bumpers, timed spawning and giblets. Each test builds its objects
 * with SceneTest's helpers, runs frames, then asserts; a destroyed object is checked by comparing
 * it with null, which a destroyed Object equals.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class EnemyTests : SceneTest
{
	[Fact]
	public void GoblinWaitsHiddenOutOfViewThenShowsMovesAndWakesOnceAndGoesAScreenBehind()
	{
		Camera camera = MainCamera(-30);
		EnemyScript goblin = Goblin();
		goblin.GetComponent<MoveScript>().direction = new Vector2(-1, 0);
		SpriteRenderer sprite = goblin.GetComponent<SpriteRenderer>();
		AudioSource audio = goblin.GetComponent<AudioSource>();
		// With the camera far from the goblin at the origin, three frames must leave it hidden,
		// unmoved and silent.
		Engine.Frames(3);
		Assert.False(sprite.enabled || goblin.GetComponent<MoveScript>().enabled);
		Assert.Equal(Vector3.zero, goblin.transform.position);
		Assert.Empty(audio.playedClips);
		// Bringing the camera over the goblin is what shows and wakes it; a single clip after
		// three frames in view means it wakes once, not every frame.
		camera.transform.position = new Vector3(0, 0, -10);
		Engine.Frames(3);
		Assert.True(sprite.enabled && goblin.GetComponent<MoveScript>().enabled);
		Assert.True(goblin.transform.position.x < 0);
		Assert.Single(audio.playedClips);
		// With the stub camera's default size 5 and aspect 16/9 the view is about 17.8 wide, so a
		// goblin near x 0 sits at viewport x (0 - 40) / 17.8 + 0.5 ≈ -1.75, more than a screen
		// behind.
		camera.transform.position = new Vector3(40, 0, -10);
		Engine.Frame();
		Assert.True(goblin == null);
	}

	[Fact]
	public void DyingGoblinLeavesParticlesASplatSoundAndAHeartOnlyWhenSetToDropOne()
	{
		EnemyScript goblin = Goblin();
		goblin.transform.position = new Vector3(2, 1, 0);
		goblin.SetDropHeart(true);
		goblin.Die();
		Assert.True(goblin == null);
		Assert.Equal(new Vector3(2, 1, 0), GameObject.FindGameObjectWithTag("Particles").transform.position);
		Assert.Contains(GameObject.FindGameObjectWithTag("DeathSound").GetComponent<AudioSource>().playedClips.Single(), goblin.SplatSounds);
		Assert.Equal(new Vector3(2, 1, 0), GameObject.FindGameObjectWithTag("Heart").transform.position);
		// A second goblin set not to drop one must leave the heart count at the first goblin's
		// single heart.
		EnemyScript other = Goblin();
		other.SetDropHeart(false);
		other.Die();
		Assert.Equal(1, Count("Heart"));
	}

	[Fact]
	public void MoverTurnsAtABumperOnlyWhenBouncingAndOnTouchingAnEnemy()
	{
		GameObject mover = Make("Goblin");
		Rigidbody2D body = mover.AddComponent<Rigidbody2D>();
		body.gravityScale = 0;
		mover.AddComponent<MoveScript>().direction = new Vector2(1, 0);
		GameObject bumper = Make("Bumper", "Bumper");
		Engine.Frames(2);
		Assert.Equal(1, body.velocity.x);
		Touch(mover, bumper);
		Engine.Frames(2);
		Assert.Equal(-1, body.velocity.x);
		Assert.Equal(-1, mover.transform.localScale.x);
		// With willBounce off the same bumper no longer turns it, yet touching an enemy still
		// flips velocity and scale back.
		mover.GetComponent<MoveScript>().willBounce = false;
		Touch(mover, bumper);
		Engine.Frames(2);
		Assert.Equal(-1, body.velocity.x);
		Collide(mover, Make("Other", "Enemy"));
		Engine.Frames(2);
		Assert.Equal(1, body.velocity.x);
		Assert.Equal(1, mover.transform.localScale.x);
	}

	[Fact]
	public void SpawnerMakesSpawnAmountGoblinsAtItselfEachSpawnFreqAndNoneBetween()
	{
		MainCamera();
		EnemyScript spawner = Goblin();
		spawner.transform.position = new Vector3(3, 1, 0);
		SpawnContinuous spawn = spawner.gameObject.AddComponent<SpawnContinuous>();
		EnemyScript goblin = Goblin();
		spawner.GetComponent<MoveScript>().speed = goblin.GetComponent<MoveScript>().speed = new Vector2(0, 0);
		// MakePrefab takes the template out of the scene, so only the spawner is counted at first;
		// zero speed keeps the copies at (3, 1, 0).
		spawn.SpawnPrefab = Engine.MakePrefab(goblin.gameObject).transform;
		(spawn.spawnAmount, spawn.spawnFreq) = (2, 1);
		// At 0.02 s a frame this is 45 frames, so Time.time has not passed spawnTime + spawnFreq =
		// 1 and only the spawner itself counts. The next 10 frames pass it at about 1.02, making 2
		// copies; the 40 after stay below 2.02, and the last 10 add 2 more.
		Engine.Seconds(0.9f);
		Assert.Equal(1, Count("Enemy"));
		Engine.Seconds(0.2f);
		Assert.Equal(3, Count("Enemy"));
		Assert.All(Found("Enemy"), g => Assert.Equal(new Vector3(3, 1, 0), g.transform.position));
		Engine.Seconds(0.8f);
		Assert.Equal(3, Count("Enemy"));
		Engine.Seconds(0.2f);
		Assert.Equal(5, Count("Enemy"));
	}

	[Fact]
	public void SkeletonAtZeroHpLeavesGibletsFromTheGorePoolAndGoes()
	{
		GorePool(giblets: 6, blood: 1);
		GameObject skeleton = Make("Skeleton", "Enemy");
		skeleton.transform.position = new Vector3(4, 2, 0);
		skeleton.AddComponent<HealthScript>().hp = 2;
		skeleton.AddComponent<SpookySkeletonScript>();
		// One frame first runs SpookySkeletonScript.Start, which looks up the Gore pool that Die
		// uses.
		Engine.Frame();
		skeleton.GetComponent<HealthScript>().Damage(2);
		Assert.True(skeleton == null);
		GameObject[] giblets = Found("Giblet");
		Assert.Equal(4, giblets.Length);
		Assert.All(giblets, g => Assert.Equal(new Vector3(4, 2, 0), g.transform.position));
	}
}
