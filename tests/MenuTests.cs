using UnityEngine;
using Xunit;

public class MenuTests : GameTest {
	[Fact]
	public void PlayPaysBatteryAndLoadsTheLevel() {
		Run("click Play", "frames 20");
		Assert.Equal("GrassLevel", Application.loadedLevelName);
		Assert.Equal(90, GameControl.battery);
		Assert.Equal(3, GameControl.lives);
		Assert.Equal(0, GameControl.score);
	}
}
