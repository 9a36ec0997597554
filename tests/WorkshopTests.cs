/*
 * Drives the workshop's upgrade buttons; each test first clicks Store from the menu. A click with
 * enough money raises a GameControl level and charges that level's entry in the price table. It
 * also updates the level markers, the cost text and the info frame. The shared Upgrades rows tie
 * each button to its level field and price array, which are read by reflection through Field.
 */
using UnityEngine;
using Xunit;

public class WorkshopTests : GameTest {
	// Each upgrade button with its GameControl level and price table.
	public static TheoryData<string, string, string> Upgrades = new TheoryData<string, string, string> {
		{ "UpgradeCharacter", "charLevel", "costUpgradeCharacter" },
		{ "ShieldUpgrade", "shieldLevel", "costUpgradeShield" },
		{ "ShootUpgrade", "shootLevel", "costUpgradeShoot" },
		{ "TurboUpgrade", "turboLevel", "costUpgradeTurbo" },
	};

	public WorkshopTests() {
		Run("click Store", "frames 15");
	}

	[Fact]
	public void TheCharacterUpgradeAddsALife() {
		// 2500 is the character's first price, so the purchase leaves exactly 0.
		GameControl.money = 2500;
		Run("hover CharLevel");
		Assert.Equal("Upgrade your characters level\nto increase your lives!\n\n<b>Next Level: 2</b>\nLives = 4", Text("InfoFrame(Clone)/Text"));
		Run("leave CharLevel", "click UpgradeCharacter", "frames 15");
		Assert.Equal(2, GameControl.charLevel);
		Assert.Equal(0, GameControl.money);
		Assert.Equal("Lives: 4", Text("CharacterStats/Lives"));
		// The next price shown is 4000, and the info now promises 5 lives at level 3.
		Assert.Equal("4000", Text("UpgradeCharacter/Cost/Text"));
		Vector3 marker = GameObject.Find("CharLevel/level2").transform.position;
		Assert.Equal(1, marker.y);
		// The level-up effect appears 3 above the new marker.
		Assert.Equal(new Vector3(marker.x, 4, marker.z), GameObject.Find("LevelUpEffect(Clone)").transform.position);
		Run("hover CharLevel");
		Assert.EndsWith("<b>Next Level: 3</b>\nLives = 5", Text("InfoFrame(Clone)/Text"));
	}

	[Theory]
	[InlineData("Shield", "Next Shield Level: 3", 0)]
	[InlineData("Shoot", "Next Gun Level: 3", 90)]
	[InlineData("Turbo", "Next Turbo Level: 3", 0)]
	public void ABoosterUpgradeRaisesItsRow(string kind, string next, int fontSize) {
		// Each booster's first price is 500, and its next price is 1500.
		GameControl.money = 500;
		Assert.Equal("500", Text(kind + "Upgrade/Cost/Text"));
		Assert.False(GameObject.Find(kind + "Level/" + kind + "Level2").activeInHierarchy);
		Run("hover " + kind + "Upgrade");
		Assert.Equal(new Color(0.8f, 0.35f, 1f), Tint(kind + "Upgrade/Button", 1));
		Run("click " + kind + "Upgrade", "frames 15", "hover " + kind + "Level");
		Assert.Equal(2, Field<int>(kind.ToLower() + "Level"));
		Assert.Equal(0, GameControl.money);
		Assert.Equal("1500", Text(kind + "Upgrade/Cost/Text"));
		Assert.True(GameObject.Find(kind + "Level/" + kind + "Level2").activeInHierarchy);
		TextMesh info = GameObject.Find("InfoFrame(Clone)/Text").GetComponent<TextMesh>();
		Assert.StartsWith("<b>" + next + "</b>", info.text);
		// Only the gun info uses font size 90; the others read 0.
		Assert.Equal(fontSize, info.fontSize);
	}

	[Theory]
	[MemberData(nameof(Upgrades))]
	public void EachLevelCostsItsPriceUpToTheGreyMax(string button, string level, string prices) {
		int[] cost = Field<int[]>(prices);
		// One more than the sum of the four prices buys levels 2 to 5 in turn and leaves 1.
		GameControl.money = cost[0] + cost[1] + cost[2] + cost[3] + 1;
		for (int n = 1; n < 5; n++) {
			int money = GameControl.money;
			Run("click " + button, "frames 15");
			Assert.Equal(n + 1, Field<int>(level));
			Assert.Equal(money - cost[n - 1], GameControl.money);
		}
		// At level 5 a further click charges nothing, and the button turns to two greys.
		Run("hover " + button, "click " + button, "frames 15");
		Assert.Equal(5, Field<int>(level));
		Assert.Equal(1, GameControl.money);
		Assert.Equal(new Color(0.3f, 0.3f, 0.3f), Tint(button + "/Button", 1));
		Assert.Equal(new Color(0.5f, 0.5f, 0.5f), Tint(button + "/Button", 0));
	}

	[Theory]
	[MemberData(nameof(Upgrades))]
	public void ASecondClickDuringThePushIsNotCharged(string button, string level, string prices) {
		GameControl.money = 100000;
		// A second click two frames into the push is ignored, so only the first price is paid.
		Run("click " + button, "frames 2", "click " + button, "frames 15");
		Assert.Equal(2, Field<int>(level));
		Assert.Equal(100000 - Field<int[]>(prices)[0], GameControl.money);
	}

	[Theory]
	[MemberData(nameof(Upgrades))]
	public void TooLittleMoneyBuysNothing(string button, string level, string prices) {
		// Money one short of the first price buys nothing and plays no push.
		GameControl.money = Field<int[]>(prices)[0] - 1;
		Run("click " + button, "frames 15");
		Assert.Equal(1, Field<int>(level));
		Assert.Equal(Field<int[]>(prices)[0] - 1, GameControl.money);
		Assert.False(Anim(button).IsPlaying("Push"));
	}
}
