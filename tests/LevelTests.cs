/*
 * Plays GrassLevel through the player's own inputs. Cursor moves and a held button walk the hero,
 * while spheres and bites change the score, combo, hearts and money. Waves bring enemies out of
 * bushes, and they come faster as the score rises. A lost last heart or Exit opens the die frame,
 * whose Play Again spends battery. Each test starts in the level with 100 money from LevelTest and
 * reads the results from text meshes, animations and GameControl statics.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class LevelTests : LevelTest {
	[Fact]
	public void HoldingTheButtonWalksTheHeroToTheCursor() {
		// The cursor sits to the right of the hero, but with no held button 30 frames leave him at
		// the origin.
		Run("mouse 1040 400", "frames 30");
		Assert.Equal(new Vector3(0, 0, 0), Player.transform.position);
		Run("hold", "frames 45");
		// Forty-five held frames move him 26.25 along x, about 0.58 a frame, and he turns to face
		// +x.
		Assert.Equal(26.25f, Player.transform.position.x, 3);
		Assert.True(Anim("insPlayer").IsPlaying("Armature|WalkCycle"));
		Assert.Equal(1, (Player.transform.rotation * Vector3.forward).x, 3);
		Run("release", "frames 1");
		Assert.True(Anim("insPlayer").IsPlaying("Armature|StandIdle"));
	}

	[Fact]
	public void TheCursorOnTheHeroKeepsItStill() {
		// The point 642,401 lies about at the middle of the default 1280 by 800 screen, where the
		// hero stands, so holding there neither moves him nor starts the walk.
		Run("mouse 642 401", "hold", "frames 30");
		Assert.Equal(new Vector3(0, 0, 0), Player.transform.position);
		Assert.True(Anim("insPlayer").IsPlaying("Armature|StandIdle"));
	}

	[Fact]
	public void AWaveShakesABushAndATarantulaComesOutOfIt() {
		Transform level = GameObject.Find("GrassLevel").transform;
		Transform[] bushes = new[] { "left", "top", "right" }.SelectMany(w => Enumerable.Range(1, 5).Select(i => level.Find("bushwall_" + w + "/bush" + i))).ToArray();
		// All fifteen bushes, five on each of three walls, start with a scale between 0.95 and 1.2
		// and their forward axis pointing straight up.
		Assert.All(bushes, b => Assert.InRange(b.localScale.x, 0.95f, 1.2f));
		Assert.All(bushes, b => Assert.Equal(1, (b.rotation * Vector3.forward).y, 3));
		// Setting both counters to nine puts the next spawn at ten, the count that also brings a
		// booster sphere.
		GameControl.enemyCount = 9;
		GameControl.spawnPowerupCounter = 9;
		Run("frames 600");
		// After 600 frames exactly one bush shakes while no enemy is out yet. Sixty frames later a
		// tarantula stands within 4 of that bush.
		Transform bush = bushes.Single(b => b.GetComponent<Animation>().IsPlaying("BushShake"));
		Assert.Empty(GameObject.FindGameObjectsWithTag("Enemy"));
		Assert.Contains("Energy booster sphere spawned for surviving many enemies!", Output("frames 60"));
		Assert.InRange(Vector3.Distance(GameObject.Find("tarantula").transform.position, bush.position), 0, 4);
		Assert.Equal(10, GameControl.enemyCount);
		Assert.Equal(1, GameControl.boosterSphereCount);
	}

	[Theory]
	[InlineData(499, 10, 45)]
	[InlineData(500, 7.5f, 33.75f)]
	[InlineData(1000, 5, 22.5f)]
	[InlineData(1500, 2.5f, 11.25f)]
	public void WavesComeFasterAsTheScoreGrows(int score, float tarantula, float monstertula) {
		// The rows show both spawn timers stepping down at every 500 points. The tarantula timer
		// drops by 2.5 and the monstertula timer by 11.25, a quarter of their starting 10 and 45.
		GameControl.score = score;
		Run("frames 1");
		GrassLevel level = GameObject.Find("GrassLevel").GetComponent<GrassLevel>();
		Assert.Equal(new[] { tarantula, monstertula }, new[] { level.spawnTimerTarantula, level.spawnTimerMonstertula });
	}

	[Fact]
	public void AWhiteSphereScoresAndIsReplaced() {
		GameObject sphere = GameObject.Find("ES_White");
		// The second touch of the same sphere prints do not meet, so the sphere scores only once.
		// That gives score 1, money 100 + 1 = 101 and combo 1.
		Assert.Contains("do not meet", Output("touch insPlayer ES_White", "touch insPlayer ES_White", "frames 1"));
		Assert.Equal(new[] { 1, 101, 1 }, new[] { GameControl.score, GameControl.money, GameControl.combo });
		Assert.Equal("+1", Text("ScoreText(Clone)"));
		Assert.True(sphere.GetComponent<Animation>().IsPlaying("HaloFade"));
		// Sixty frames after the halo fade the sphere is gone, and the scene again holds three
		// white spheres.
		Run("frames 60");
		Assert.False(sphere);
		Assert.Equal(3, Objects("ES_White").Length);
		Assert.Single(GameObject.FindGameObjectsWithTag("Enemy"));
	}

	[Fact]
	public void FiveSpheresInARowGiveAComboBonusThatABiteEnds() {
		for (int i = 0; i < 5; i++) {
			Run("touch insPlayer ES_White", "frames 46");
		}
		// Five pickups give 5, and reaching combo 5 adds a bonus of 5, for a total of 10.
		Assert.Equal(10, GameControl.score);
		Assert.Equal("Combo: 5", Text("Combo"));
		Assert.Equal("Combo +5", Text("ComboEffect(Clone)"));
		// A bite zeroes the combo, but highestCombo keeps 5.
		Run("touch tarantula insPlayer", "frames 1");
		Assert.Equal("Combo: 0", Text("Combo"));
		Assert.Equal(5, GameControl.highestCombo);
	}

	[Theory]
	[InlineData(3, 0)]
	[InlineData(4, 5)]
	[InlineData(9, 10)]
	[InlineData(24, 25)]
	[InlineData(49, 50)]
	[InlineData(99, 100)]
	[InlineData(499, 500)]
	[InlineData(500, 0)]
	public void ComboBonusesComeAtTheirThresholds(int combo, int bonus) {
		// The rows show a call from 4 paying 5, so the bonus follows the count one above the set
		// value. The counts 5, 10, 25, 50, 100 and 500 pay their own value, while 4 and 501 pay
		// nothing.
		GameControl.combo = combo;
		GameControl.Combo(Player);
		Run("frames 1");
		Assert.Equal(bonus, GameControl.score);
		// With no bonus there is no combo popup, and SingleOrDefault yields null.
		Assert.Equal(bonus == 0 ? null : "Combo +" + bonus, Objects("ComboEffect(Clone)").SingleOrDefault()?.GetComponent<TextMesh>().text);
	}

	[Fact]
	public void ABiteTakesAHeartThatExplodesWhileTheHeroBlinks() {
		GameObject tarantula = Spawn(1);
		Vector3 start = tarantula.transform.position;
		// A bite takes heart 3 of the three hearts and pushes the tarantula away from where it
		// spawned.
		Run("touch tarantula insPlayer", "frames 1");
		Assert.Equal(2, GameControl.lives);
		Assert.NotEqual(start, tarantula.transform.position);
		Assert.False(GameObject.Find("heart 3").GetComponent<MeshRenderer>().enabled);
		Assert.True(GameObject.Find("heart 3/HeartExplode/HeartFragment4").GetComponent<MeshRenderer>().enabled);
		// The hero's renderer flips on the next frame, which is the blink. After 30 more frames
		// the heart is gone and he is shown again.
		bool shown = Player.GetComponent<SkinnedMeshRenderer>().enabled;
		Run("frames 1");
		Assert.NotEqual(shown, Player.GetComponent<SkinnedMeshRenderer>().enabled);
		Run("frames 30");
		Assert.Null(GameObject.Find("heart 3"));
		Assert.True(Player.GetComponent<SkinnedMeshRenderer>().enabled);
	}

	[Fact]
	public void NoBiteHurtsWhileTheHeroBlinks() {
		Spawn(1);
		// The second bite lands inside the blink and costs nothing; after 30 frames a third bite
		// counts.
		Run("touch tarantula insPlayer", "frames 1", "touch tarantula insPlayer", "frames 30");
		Assert.Equal(2, GameControl.lives);
		Run("touch tarantula insPlayer");
		Assert.Equal(1, GameControl.lives);
		Assert.False(GameControl.playerDead);
	}

	[Fact]
	public void AMonstertulaChasesTheHeroUnderThreeLifeIcons() {
		GameObject monstertula = Spawn(2);
		float away = Vector3.Distance(monstertula.transform.position, Player.transform.position);
		Run("frames 30");
		// The monstertula closes 7.5 in 30 frames, or 0.25 a frame.
		Assert.Equal(away - 7.5f, Vector3.Distance(monstertula.transform.position, Player.transform.position), 2);
		Vector3 at = monstertula.transform.position;
		// Life icons 1 and 3 sit 3 to either side of it in x, 3 above it and 6 forward of it.
		Assert.Equal(new Vector3(at.x + 3, at.y + 3, at.z + 6), GameObject.Find("life 1").transform.position);
		Assert.Equal(new Vector3(at.x - 3, at.y + 3, at.z + 6), GameObject.Find("life 3").transform.position);
	}

	[Fact]
	public void TheLastHeartEndsTheRunAndPlayAgainPaysForANewOne() {
		Run("touch insPlayer ES_White", "frames 61");
		GameControl.lives = 1;
		Run("touch tarantula insPlayer", "frames 1");
		Assert.True(GameControl.playerDead);
		Assert.False(Player.GetComponent<SkinnedMeshRenderer>().enabled);
		// Once the hero is dead, the tarantula no longer meets him.
		Assert.Contains("do not meet", Output("touch tarantula insPlayer"));
		Assert.Equal("1", Text("DieFrame(Clone)/DieScore/Value"));
		Assert.Equal("1", Text("DieFrame(Clone)/DieCombo/Value"));
		Run("click DieFrame(Clone)/PlayAgain", "frames 40");
		// Play Again costs 10 battery: the first Play took 100 to 90, and this one takes it to 80.
		Assert.Equal(80, GameControl.battery);
		Assert.False(GameControl.playerDead);
		Assert.Null(GameObject.Find("DieFrame(Clone)"));
		Assert.Equal(3, GameControl.lives);
		Assert.True(Player.GetComponent<Collider>().enabled);
	}

	[Fact]
	public void ExitEndsTheRunAndPlayAgainNeedsBattery() {
		GameControl.battery = 0;
		Run("click Exit", "frames 15");
		Assert.True(GameControl.playerDead);
		// With battery at 0, Play Again is refused, the die frame stays and the run stays over.
		Assert.Contains("Not enough battery!", Output("click DieFrame(Clone)/PlayAgain", "frames 40"));
		Assert.NotNull(GameObject.Find("DieFrame(Clone)"));
		Assert.True(GameControl.playerDead);
	}

	[Fact]
	public void AnExtraLifeAddsAHeartAndFades() {
		GameObject life = Drop("Life", 10, 10);
		// One frame passes before the touches, and the two touches together add a single heart.
		Run("frames 1", "touch insPlayer Life", "touch insPlayer Life", "frames 1");
		Assert.Equal(4, GameControl.lives);
		// Hearts sit 5.5 apart starting from x -41.5, so heart 4, at index 3, is at -25.
		Assert.Equal(new Vector3(-41.5f + 3 * 5.5f, 16, -33), GameObject.Find("heart 4").transform.position);
		Run("frames 45");
		Assert.False(life);
	}

	[Fact]
	public void TheHudShowsScoreMoneyBoostersAndHearts() {
		GameControl.shootTimer = 181;
		Run("touch insPlayer ES_White", "frames 1");
		Assert.Equal("Score: 1", Text("Score"));
		Assert.Equal("1", Text("MoneyTracker/Money"));
		// A shoot timer of 181 shows as a half-full meter, while the unused shield meter stays
		// empty.
		Assert.Equal(0.5f, GameObject.Find("shootMeter").transform.localScale.x, 3);
		Assert.Equal(0, GameObject.Find("shieldMeter").transform.localScale.x);
		Assert.Equal(3, Enumerable.Range(1, 5).Count(i => GameObject.Find("heart " + i) != null));
	}

	[Fact]
	public void TheClosestTaggedObjectIsFound() {
		// With no enemy out, the search returns null. With two out, the one about 14 away beats
		// the one 30 away.
		Assert.Null(GOS.GetClosestObject(Player, "Enemy"));
		GameObject far = Spawn(1), near = Spawn(1);
		far.transform.position = new Vector3(-30, 0, 0);
		near.transform.position = new Vector3(10, 0, 10);
		Assert.Same(near, GOS.GetClosestObject(Player, "Enemy"));
	}
}
