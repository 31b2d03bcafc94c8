/*
 * Checks that a new game, started by the base constructor on emptied prefs, reaches the main menu
 * with starting gear, no coins and default volume.
 */
using UnityEngine;
using Xunit;

public class StartTests : Session
{
	[Fact]
	public void Loading_hands_over_to_the_main_menu_with_first_run_gear()
	{
		Assert.Equal("MainMenuScreen", Screen);
		Assert.Equal(2, PlayerPrefs.GetInt("BaitObjectState0"));
		Assert.Equal(2, PlayerPrefs.GetInt("RodObjectState0"));
		Assert.Equal(2, PlayerPrefs.GetInt("ReelObjectState0"));
		Assert.Equal(0, PlayerPrefs.GetInt("TotalCoins"));
		Assert.Equal((1f, 0), (AudioListener.volume, PlayerPrefs.GetInt("VolumeValue")));
	}
}
