/*
 * Checks the pickup and money scripts in the stub engine: coins and hearts touched by the player
 * or the weapon, a prop crushed by a chop, the Dosh and Gore pools handing out pieces, and pieces
 * timing out into blood. Tests build objects with SceneTest's helpers, run a frame or two so each
 * script's Start has run, then drive touches and frames and compare counts, positions, sprites and
 * played clips.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ItemTests : SceneTest
{
	[Fact]
	public void CoinsRaiseTheScoreWithABlipFromTheCoinPlayerAndGoAndAHeartHealsOnlyBelowFourHp()
	{
		MainCamera();
		CoinPlayerScript coinPlayer = CoinPlayer();
		GameObject board = Make("Score", "Score");
		Text text = board.AddComponent<Text>();
		Scorescript score = board.AddComponent<Scorescript>();
		PlayerScript player = Player();
		GameObject coin = Make("Coin");
		coin.AddComponent<Coinscript>();
		GameObject spawnedCoin = Make("SpawnedCoin");
		spawnedCoin.AddComponent<CoinSpawnScript>();
		GameObject fallingCoin = Make("FallingCoin");
		fallingCoin.AddComponent<NCCoinScript>();
		GameObject heart = Make("Heart");
		heart.AddComponent<NewHeartScript>();
		// Two frames run every Start before any touch.
		Engine.Frames(2);

		Touch(coin, player.gameObject);
		Assert.True(coin == null);
		Assert.Equal(1, score.score);
		int playerScore = player.Score;
		// The spawned coin counts when the weapon, not the player, touches it, and it raises the
		// player's own Score rather than the board.
		Touch(spawnedCoin, player.Weapon.gameObject);
		Assert.True(spawnedCoin == null);
		Assert.Equal(playerScore + 1, player.Score);
		Assert.True(fallingCoin != null);
		// Only the falling coin is left after the touches; moved to y -6 it must go within two
		// frames and raise the board to 2.
		fallingCoin.transform.position = new Vector3(0, -6, 0);
		Engine.Frames(2);
		Assert.True(fallingCoin == null);
		Assert.Equal(2, score.score);
		Assert.Equal("2", text.text);
		// One blip for each of the three coins, all played from the coin player's AudioSource.
		Assert.Equal(new[] { coinPlayer.blip, coinPlayer.blip, coinPlayer.blip }, coinPlayer.GetComponent<AudioSource>().playedClips);

		HealthScript health = player.GetComponent<HealthScript>();
		// At full 4 hp the heart stays untouched; only once hp drops to 3 does it heal and go.
		Touch(heart, player.gameObject);
		Assert.True(heart != null && health.hp == 4);
		health.hp = 3;
		Touch(heart, player.gameObject);
		Assert.True(heart == null && health.hp == 4);
	}

	[Fact]
	public void FirstChopOnAPropCrushesItLaunchesBothMoneyPoolsAndSendsItFlying()
	{
		CoinPlayerScript coinPlayer = CoinPlayer();
		Pool("Dosh", 10);
		Pool("DoshNC", 10);
		GameObject prop = Make("Barrel");
		Rigidbody2D body = prop.AddComponent<Rigidbody2D>();
		body.gravityScale = 0;
		prop.AddComponent<PropScript>().nrCoins = 2;
		GameObject axe = Make("Axe", "Weapon");
		axe.AddComponent<chopScript>();
		Engine.Frame();
		// A Stay touch before the attack button is pressed makes no money.
		Touch(prop, axe, Stay);
		Assert.Equal(0, Count("DoshPiece"));
		Press("Fire1");
		// Two touches during the chop must crush only once: one crush sound, three pieces from
		// each pool, and the body's gravity, spin and velocity set once.
		Touch(prop, axe, Stay);
		Touch(prop, axe, Stay);
		Assert.Equal(new[] { coinPlayer.crush }, coinPlayer.GetComponent<AudioSource>().playedClips);
		Assert.Equal(3, Count("DoshPiece"));
		Assert.Equal(3, Count("DoshNCPiece"));
		Assert.Equal(3, body.gravityScale);
		Assert.Equal(3, body.angularVelocity);
		Assert.Equal(new Vector2(3, 8), body.velocity);
	}

	[Fact]
	public void PoolsHandOutPiecesInARingAndMoneyTakesTheSheetsSpritesInTurn()
	{
		Sprite[] sheet = { new Sprite(), new Sprite() };
		DoshPoolScript dosh = Pool("Dosh", 3, sheet);
		GorepoolScript gore = GorePool(giblets: 1, blood: 2);
		Engine.Frame();
		dosh.GetDosh(new Vector3(1, 0, 0), 1);
		dosh.GetDosh(new Vector3(5, 0, 0), 1);
		GameObject[] pieces = Found("DoshPiece");
		// Pieces come in scene order; the expected 5, 1, 5 means the second call wrapped round the
		// ring of three, and the sprites go 0, 1, 0 through the sheet in the same turn.
		Assert.Equal(new[] { 5f, 1f, 5f }, pieces.Select(p => p.transform.position.x));
		Assert.Equal(new[] { sheet[0], sheet[1], sheet[0] }, pieces.Select(p => p.GetComponent<SpriteRenderer>().sprite));
		gore.GetBlood(new Vector3(7, 0, 0), 2);
		Assert.Equal(new[] { 7f, 7f }, Found("Blood").Select(p => p.transform.position.x));
	}

	[Fact]
	public void PieceSwitchesOffAfterItsTimeAndSplatsBlood()
	{
		GorePool(giblets: 1, blood: 4);
		GameObject piece = Make("Coin", "DoshPiece");
		Rigidbody2D body = piece.AddComponent<Rigidbody2D>();
		(body.gravityScale, body.velocity) = (0, new Vector2(1, 0));
		piece.AddComponent<TimeInactivate>().timeToInactivate = 1;
		// 45 frames of 0.02 s stay under timeToInactivate of 1; the next 10 pass it, stopping the
		// piece and leaving two bloods.
		Engine.Seconds(0.9f);
		Assert.True(piece.activeSelf);
		Assert.Equal(0, Count("Blood"));
		Engine.Seconds(0.2f);
		Assert.False(piece.activeSelf);
		Assert.Equal(new Vector2(0, 0), body.velocity);
		Assert.Equal(2, Count("Blood"));
	}

	[Fact]
	public void DoshExplodeLaunchesItsMoneyOnceAndThePiecesTimeOutWithBlood()
	{
		GorePool(giblets: 1, blood: 8);
		Pool("Dosh", 6).Dosh.gameObject.AddComponent<TimeInactivate>();
		Engine.Seconds(5);
		Make("Explosion").AddComponent<DoshExplode>().numberBloodsSpawned = 3;
		Engine.Frames(3);
		// Three frames after the explosion only four pieces are out, so it launches once rather
		// than each frame.
		Assert.Equal(4, Count("DoshPiece"));
		Assert.Equal(0, Count("Blood"));
		Engine.Seconds(4.1f);
		Assert.Equal(0, Count("DoshPiece"));
		// Each piece that times out leaves two bloods, as in the test above: 4 × 2 = 8, and
		// timed-out pieces no longer count.
		Assert.Equal(8, Count("Blood"));
	}
}
