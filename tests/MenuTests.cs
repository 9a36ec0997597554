/*
 * Runs the main menu and the trips out of it as a fresh run. It checks the starting values, the
 * camera letterbox, Play's battery cost, and the recharge clock with its info text. It also checks
 * the BlackFrame and GameControl objects that persist, the buttons' hover and click feedback, and
 * the P key's money. Tests set GameControl statics directly and read the results back from scene
 * text and tints.
 */
using System;
using UnityEngine;
using Xunit;

public class MenuTests : GameTest {
	[Fact]
	public void ANewRunStartsAtTheMenuAndOutlivesTheLevel() {
		Assert.Equal("_Main Menu", Application.loadedLevelName);
		// A fresh run has 100 battery, no money, three lives and all four upgrade levels at 1.
		Assert.Equal(new[] { 100, 0, 3, 1, 1, 1, 1 }, new[] { (int)GameControl.battery, GameControl.money, GameControl.lives,
			GameControl.charLevel, GameControl.shieldLevel, GameControl.shootLevel, GameControl.turboLevel });
		Assert.Equal("100 %", Text("BlackFrame/BatteryIcon/BatteryPct"));
		Run("key P", "frames 1", "click Play", "frames 20", "click Exit", "frames 15", "click DieFrame(Clone)/MainMenu", "frames 40");
		Assert.Equal("_Main Menu", Application.loadedLevelName);
		// After a level and the trip back, GameControl and BlackFrame each exist once. The 10
		// battery spent and the 100 money from P carry over.
		Assert.Single(Objects("GameControl"));
		Assert.Single(Objects("BlackFrame"));
		Assert.Equal("90 %", Text("BlackFrame/BatteryIcon/BatteryPct"));
		Assert.Equal("100", Text("BlackFrame/MoneyIcon/Money"));
	}

	[Theory]
	[InlineData(1280, 1024, 0, 0.109375f, 1, 0.78125f)]
	[InlineData(1920, 1000, 0.083333f, 0, 0.833333f, 1)]
	public void TheCameraLetterboxesTo16By10(int width, int height, float x, float y, float w, float h) {
		// At 1280 by 1024 the ratio is 1.25 against 1.6, so the height is 1.25 / 1.6 = 0.78125,
		// centred at y 0.109375. At 1920 by 1000 the ratio is 1.92, so the width is 0.8333,
		// centred at x 0.0833.
		Screen.width = width;
		Screen.height = height;
		try {
			Scenes.Start();
			Rect rect = Camera.main.rect;
			Assert.Equal(new[] { x, y, w, h }, new[] { rect.x, rect.y, rect.width, rect.height }, (a, b) => Math.Abs(a - b) < 1e-5);
		} finally {
			// The screen goes back to 1280 by 800 even when an assert fails, so the next test
			// starts at that size.
			Screen.width = 1280;
			Screen.height = 800;
		}
	}

	[Fact]
	public void PlayPaysBatteryAndLoadsTheLevel() {
		GameControl.lives = 1;
		Run("click Play", "frames 20");
		Assert.Equal("GrassLevel", Application.loadedLevelName);
		Assert.Equal(90, GameControl.battery);
		// Play restores three lives and a zero score for the new run.
		Assert.Equal(3, GameControl.lives);
		Assert.Equal(0, GameControl.score);
	}

	[Fact]
	public void PlayIsRefusedWithAnEmptyBattery() {
		GameControl.battery = 0;
		Assert.Contains("Not enough battery!", Output("click Play", "frames 20"));
		Assert.Equal("_Main Menu", Application.loadedLevelName);
		Assert.Equal(0, GameControl.battery);
	}

	[Fact]
	public void TheBatteryRechargesAfterTheWaitAndTellsWhen() {
		Assert.True(GameControl.Play());
		Run("frames 60", "hover BatteryIcon", "frames 1");
		Assert.StartsWith("<b>Next battery in:</b>\n9m 5", Text("InfoFrame(Clone)/Text"));
		// The full time is nextLife shown in local hours and minutes, since one charge takes the
		// battery from 90 to 100.
		Assert.EndsWith("s\n\nFull battery at:\n" + new DateTime(GameControl.nextLife).ToString("HH:mm"), Text("InfoFrame(Clone)/Text"));
		Assert.Equal("90%", Text("BatteryTracker/Value"));
		// Setting nextLife one tick in the past makes the charge due on the next frame.
		GameControl.nextLife = DateTime.Now.Ticks - 1;
		Run("frames 1");
		Assert.Equal(100, GameControl.battery);
		Assert.Equal("Battery is full!", Text("InfoFrame(Clone)/Text"));
		Assert.Equal("100%", Text("BatteryTracker/Value"));
	}

	[Theory]
	[InlineData(60, 90)]
	[InlineData(90, 100)]
	public void EachWaitThatPassedGivesTenUpToFull(float battery, float after) {
		GameControl.battery = battery;
		// Being two waits and one tick past nextLife counts as three charges. So 60 rises to 90,
		// while 90 stops at 100.
		GameControl.nextLife = DateTime.Now.Ticks - 2 * GameControl.waitTime.Ticks - 1;
		Run("frames 1");
		Assert.Equal(after, GameControl.battery);
	}

	[Fact]
	public void TheFullTimeCountsTheWaitsLeft() {
		GameControl.battery = 70;
		// Battery 70 needs three charges. The first comes at nextLife and two more follow it, so
		// the full time lands at 01:02 tomorrow.
		GameControl.nextLife = DateTime.Today.AddDays(1).AddHours(1).AddMinutes(2).Ticks - 2 * GameControl.waitTime.Ticks;
		Run("hover BatteryIcon", "frames 1");
		Assert.EndsWith("Full battery at:\n01:02", Text("InfoFrame(Clone)/Text"));
	}

	[Fact]
	public void StoreAndBackKeepTheBlackFrameThatLeavesInTheLevel() {
		Run("click Store", "frames 15");
		Assert.Equal("Workshop", Application.loadedLevelName);
		Assert.Single(Objects("BlackFrame"));
		Run("click Back", "frames 15");
		Assert.Equal("_Main Menu", Application.loadedLevelName);
		Assert.Single(Objects("BlackFrame"));
		Run("click Play", "frames 20");
		Assert.Empty(Objects("BlackFrame"));
	}

	[Fact]
	public void MenuButtonsAnswerHoverAndClick() {
		// A hover tint stays until leave, which returns Stats to its resting red before the click
		// plays Push.
		Run("hover Stats", "hover LevelNext", "click LevelPrev");
		Assert.Equal(new Color(1f, 0.33f, 0.33f), Tint("Stats/Button", 0));
		Assert.Equal(new Color(0.5f, 1f, 0.5f), Tint("LevelNext", 1));
		Assert.True(Anim("LevelPrev").IsPlaying("ArrowClick"));
		Run("leave Stats", "click Stats", "frames 1");
		Assert.Equal(new Color(0.8f, 0f, 0f), Tint("Stats/Button", 0));
		Assert.True(Anim("Stats").IsPlaying("Push"));
		// Clicking LevelPrev leaves Tarantula Forest as the current level.
		Assert.Equal("Tarantula Forest", GameObject.Find("LevelSelection").GetComponent<LevelSelection>().currentLevel);
	}

	[Fact]
	public void KeyPGivesAHundredAPress() {
		// Two presses, two frames apart, each give 100.
		Run("key P", "frames 2", "key P", "frames 1");
		Assert.Equal(200, GameControl.money);
	}
}
