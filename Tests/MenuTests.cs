/*
 * Checks the main menu: the high score and its one-time cheer kept in PlayerPrefs, and what each
 * button's release logs or shows. A tap is a Began step and then an Ended step at the button's
 * centre on a 960x640 screen.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests {
	readonly Host host;

	public MenuTests() {
		// PlayerPrefs outlives each scene, so it is cleared before the Host reads it.
		PlayerPrefs.DeleteAll();
		host = new Host("menu", 960, 640);
	}

	static bool Active(string name) => Engine.Objects.First(o => o.name == name).active;

	[Fact]
	public void HighScoreIsShownAndANewOneIsCheeredOnce() {
		PlayerPrefs.SetInt("HighScore", 42);
		PlayerPrefs.SetInt("IsHighScore", 1);
		Assert.Equal(new[] { "sound cheer" }, host.Step(""));
		Assert.Equal("42", GameObject.Find("highscore").guiText.text);
		Assert.Equal(0, PlayerPrefs.GetInt("IsHighScore"));
		// The first frame reset IsHighScore to 0, so a fresh menu stays silent.
		Assert.Empty(new Host("menu", 960, 640).Step(""));
	}

	[Fact]
	public void NoStoredHighScoreShowsZeroWithoutCheer() {
		Assert.Empty(host.Step(""));
		Assert.Equal("0", GameObject.Find("highscore").guiText.text);
	}

	[Theory]
	[InlineData(448, "farmsceneday")]
	[InlineData(352, "farmscenedaynight")]
	public void PlayClicksThenShowsLoadingHidesTheButtonsAndLoadsTheFarm(int y, string level) {
		// y 448 is btnplay's centre and 352 btnplaynight's on a 640 px high screen.
		host.Step("touch 0 Began 480 " + y);
		Assert.Equal(new[] { "sound click" }, host.Step("touch 0 Ended 480 " + y));
		// "wait 0.2" runs 6 frames and "wait 0.05" two more, ceil(1.5 - 0.001), so loading turns
		// on between them.
		host.Step("wait 0.2");
		Assert.False(Active("loading"));
		Assert.Equal(new[] { "activity indicator started" }, host.Step("wait 0.05"));
		Assert.Equal((true, false, false, false, false), (Active("loading"), Active("btnplay"), Active("btnplaynight"), Active("btnmoregames"), Active("highcontainer")));
		Assert.True(Active("btnquit"));
		Assert.Equal(new[] { "load level " + level }, host.Step(""));
	}

	[Fact]
	public void MoreGamesAndRateOpenTheirStoreAddresses() {
		// btnmoregames is at (480, 256), then btnrate at (192, 64).
		host.Step("touch 0 Began 480 256");
		Assert.Equal(new[] { "open URL https://play.google.com/store/apps/developer?id=Example%20Studio&hl=en" }, host.Step("touch 0 Ended 480 256"));
		host.Step("touch 0 Began 192 64");
		Assert.Equal(new[] { "open URL https://play.google.com/store/apps/details?id=com.example.game" }, host.Step("touch 0 Ended 192 64"));
	}

	[Fact]
	public void QuitAndSettingsClickThenQuitOrLoadTheSettings() {
		host.Step("touch 0 Began 768 64");
		Assert.Equal(new[] { "sound click", "quit" }, host.Step("touch 0 Ended 768 64"));
		host.Step("touch 0 Began 480 160");
		Assert.Equal(new[] { "sound click", "load level finalsettings" }, host.Step("touch 0 Ended 480 160"));
	}
}
