/*
 * Checks the four booster spheres in a running GrassLevel. Each test drops a sphere beside the
 * hero with Drop and spawns enemies with Spawn. It then drives frames and contacts through Run's
 * commands and reads GameControl statics and scene objects. In turn it covers the red sphere's gun
 * and fire bombs, the timers that end each booster, the blue shield and its beams, the green turbo
 * and the gold supernova.
 */
using System.Linq;
using System.Threading.Tasks;
using UnityEngine;
using Xunit;

public class BoosterTests : LevelTest {
	[Fact]
	public void ARedSphereFiresBulletsThatKillAndStopAtWalls() {
		GameObject tarantula = Spawn(1);
		Drop("ES_Red", 20, 20);
		// Seventeen frames after the pickup, the gun has put two bullets in the scene.
		Run("touch insPlayer ES_Red", "frames 17");
		Assert.Equal(2, Objects("bullet").Length);
		int score = GameControl.score;
		// A bullet kill adds exactly one to the score and retags the enemy rather than removing
		// it.
		Run("touch bullet tarantula");
		Assert.Equal(score + 1, GameControl.score);
		Assert.Equal("Enemy_dead", tarantula.tag);
		Assert.NotNull(GameObject.Find("Blood(Clone)"));
		Run("touch bullet bushwall_left");
		Assert.Empty(Objects("bullet"));
	}

	[Theory]
	[InlineData(1, 1, 0, 0)]
	[InlineData(2, 2, 0, 2.1f)]
	[InlineData(3, 0, 1, 0)]
	[InlineData(4, 0, 1, 0)]
	public void EachGunLevelFiresItsVolley(int level, int bullets, int bombs, float spread) {
		// Each row gives the gun level, the bullets, the fire bombs and the x distance between the
		// outermost bullets. Level 2 fires a pair 2.1 apart, and levels 3 and 4 fire one bomb and
		// no bullets.
		GameControl.shootLevel = level;
		Drop("ES_Red", 20, 20);
		// The run goes on a worker task with a ten-second bound, so a gun that never returns fails
		// the test instead of stalling the suite.
		Assert.True(Task.Run(() => Run("touch insPlayer ES_Red", "frames 2")).Wait(10000), "the gun hangs");
		GameObject[] shots = Objects("bullet");
		Assert.Equal(bullets, shots.Length);
		Assert.Equal(bombs, Objects("FireBomb").Length);
		// Max and Min throw on an empty array, so bomb-only rows take a spread of 0 without
		// reading any positions.
		Assert.Equal(spread, bullets == 0 ? 0 : shots.Max(b => b.transform.position.x) - shots.Min(b => b.transform.position.x), 3);
	}

	[Fact]
	public void AFireBombBurstsIntoSixteenBulletsAndBurnsWhatIsNear() {
		GameObject tarantula = Spawn(1);
		GameControl.shootLevel = 3;
		Drop("ES_Red", 20, 20);
		Run("touch insPlayer ES_Red", "frames 2");
		// Moving the tarantula onto the bomb puts it inside the burn when the bomb bursts on the
		// wall.
		tarantula.transform.position = GameObject.Find("FireBomb").transform.position;
		Run("touch FireBomb bushwall_top", "frames 1");
		Assert.Null(GameObject.Find("FireBomb"));
		Assert.NotNull(GameObject.Find("FireBomb_Explosion"));
		Assert.Equal(16, Objects("bullet").Length);
		Assert.Equal("Enemy_dead", tarantula.tag);
	}

	[Fact]
	public void AFireBombNamedFirstInTheContactTakesAMonstertulasLife() {
		// The first monstertula is renamed so that the name in the touch command can match only
		// the second one.
		Spawn(2).name = "other";
		GameObject monstertula = Spawn(2);
		GameControl.shootLevel = 3;
		Drop("ES_Red", 20, 20);
		Run("touch insPlayer ES_Red", "frames 2", "touch FireBomb monstertula");
		Assert.Null(GameObject.Find("FireBomb"));
		// One bomb contact takes one of the three life icons, leaving two.
		Assert.Equal(2, Icons(monstertula));
	}

	[Theory]
	[InlineData("ES_Red", "shootTimer", "canShoot")]
	[InlineData("ES_Green", "turboTimer", "turbo")]
	[InlineData("ES_Blue", "shieldTimer", "shielded")]
	public void ABoosterLastsItsTimer(string sphere, string timer, string flag) {
		Drop(sphere, 20, 20);
		// The booster is still on after 360 frames and off on the next frame, when its timer rests
		// at -1.
		Run("touch insPlayer " + sphere, "frames 360");
		Assert.True(Field<bool>(flag));
		Run("frames 1");
		Assert.False(Field<bool>(flag));
		Assert.Equal(-1, Field<float>(timer));
	}

	[Fact]
	public void ABlueSphereShieldsTheHeroAndStrikesABitingTarantula() {
		GameObject tarantula = Spawn(1);
		Drop("ES_Blue", 20, 20);
		// The hero walks for 30 frames before the check, so the equal positions show that the
		// shield moves with him.
		Run("touch insPlayer ES_Blue", "mouse 1040 400", "hold", "frames 30", "release");
		GameObject shield = GameObject.Find("ShieldLevel1(Clone)");
		Assert.Equal(Player.transform.position, shield.transform.position);
		Run("touch tarantula insPlayer", "frames 1");
		// Under the shield a bite costs no heart and kills the biter with lightning instead.
		Assert.Equal(3, GameControl.lives);
		Assert.Equal("Enemy_dead", tarantula.tag);
		Assert.NotNull(GameObject.Find("Lightning(Clone)"));
		// A destroyed Unity object tests false, so this shows the shield outlived the bite and is
		// gone 400 frames later.
		Assert.True(shield);
		Run("frames 400");
		Assert.False(shield);
	}

	[Theory]
	[InlineData(1, "ShieldLevel1(Clone)")]
	[InlineData(2, "ShieldLevel2(Clone)")]
	[InlineData(3, "ShieldLevel3(Clone)")]
	[InlineData(5, "ShieldLevel2(Clone)")]
	public void EachShieldLevelHasItsShield(int level, string shield) {
		// Each row pins a shield level to its prefab; level 5 takes the level 2 shield.
		GameControl.shieldLevel = level;
		Drop("ES_Blue", 20, 20);
		Run("touch insPlayer ES_Blue", "frames 1");
		Assert.Same(GameObject.Find(shield), GameControl.shieldObj);
		Assert.Same(Player.transform, GameControl.shieldObj.transform.parent);
	}

	[Theory]
	[InlineData(2, 20, true)]
	[InlineData(2, 30, false)]
	[InlineData(3, 30, true)]
	public void ShieldBeamsStrikeEnemiesInRange(int level, float distance, bool struck) {
		GameControl.shieldLevel = level;
		// A zero beam timer lets a beam fire on the first frame after the pickup.
		GameControl.beamTimer = 0;
		GameObject tarantula = Spawn(1);
		tarantula.transform.position = new Vector3(distance, 0.03f, 0);
		Drop("ES_Blue", 20, 20);
		Run("touch insPlayer ES_Blue", "frames 1");
		// Level 2 beams reach an enemy 20 away but not one 30 away; level 3 beams reach 30.
		Assert.Equal(struck, tarantula.CompareTag("Enemy_dead"));
		Assert.Equal(struck, GameObject.Find("Beam(Clone)") != null);
	}

	[Fact]
	public void ShieldBeamsTakeAMonstertulasThreeLivesAndItCountsOnce() {
		GameControl.shieldLevel = 2;
		GameControl.beamTimer = 0;
		GameObject monstertula = Spawn(2);
		monstertula.transform.position = new Vector3(20, 0, 0);
		Drop("ES_Blue", 20, 20);
		// The expected score already holds the 2 the test sees after the first frame, and the kill
		// later adds 3 on top of it.
		int score = GameControl.score + 2, enemies = GameControl.enemyCount;
		Run("touch insPlayer ES_Blue", "frames 1");
		Assert.Equal(2, Icons(monstertula));
		Assert.Equal(score, GameControl.score);
		// After 125 more frames the beams have taken every icon. The enemy count drops by one, and
		// a single score popup shows that the kill counted once.
		Run("frames 125");
		Assert.Equal(0, Icons(monstertula));
		Assert.Equal(score + 3, GameControl.score);
		Assert.Equal(enemies - 1, GameControl.enemyCount);
		Assert.Single(Objects("ScoreText(Clone)"));
	}

	[Fact]
	public void AGreenSphereSpeedsTheHeroUpAndLeavesATrail() {
		Drop("ES_Green", 20, 20);
		Run("touch insPlayer ES_Green", "mouse 1040 400", "hold", "frames 30");
		// Thirty held frames carry the hero 22.5, a step of 0.75 a frame. Plain walking covers
		// 26.25 in 45 frames, about 0.58 a frame.
		Assert.Equal(22.5f, Player.transform.position.x, 3);
		Assert.NotEmpty(Objects("TurboParticle(Clone)"));
	}

	[Fact]
	public void AGoldSphereReleasesASupernovaThatBurnsEnemies() {
		// The first monstertula is renamed so that the particle command's name can match only the
		// second one.
		Spawn(2).name = "other";
		GameObject tarantula = Spawn(1), monstertula = Spawn(2);
		Drop("ES_Gold", 20, 20);
		// The expected base holds 3 before the burns; the tarantula then adds 1 and the
		// monstertula adds 3.
		int score = GameControl.score + 3;
		Run("touch insPlayer ES_Gold", "particle tarantula supernova", "particle monstertula supernova");
		// The supernova appears where the sphere was dropped.
		Assert.Equal(new Vector3(20, 0.3f, 20), GameObject.Find("supernova").transform.position);
		Assert.Equal(score + 1 + 3, GameControl.score);
		Assert.False(tarantula);
		Assert.False(monstertula);
		Assert.Equal(0, Icons(monstertula));
		// Each burned enemy leaves one ash pile and one smoke object.
		Assert.Equal(2, Objects("AshPile(Clone)").Length);
		Assert.Equal(2, Objects("Smoke(Clone)").Length);
		Run("frames 310");
		Assert.Null(GameObject.Find("supernova"));
	}
}
