using System.Linq;
using UnityEngine;
using Xunit;

// The engine's state is static, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Scene {
	/// <summary>The component of type T on the scene's object of that name, active or not.</summary>
	public static T Get<T>(string name) where T : Component => (T)Engine.Objects.First(o => o.name == name).GetComponent(typeof(T));
}

public class DemoMenuTests {
	[Fact]
	public void TouchEndingOnAButtonLoadsItsSceneThenOnlyLoadingIsDrawn() {
		Host host = new Host("demo-menu", 960, 640);
		host.Step("touch 0 Began 480 360");
		Assert.Contains("load level 4 DemoSceneDynamicJoystikTouchVisibleCubicNoExtraButtons", host.Step("touch 0 Ended 480 360"));
		Assert.Empty(host.Step("touch 0 Ended 480 600"));
		Assert.Equal(new[] { "Loading..." }, Engine.Texts);
		Assert.Equal("iPhone4", GUI.skin.name);
		Assert.Equal("4 DemoSceneDynamicJoystikTouchVisibleCubicNoExtraButtons", Application.loadedLevelName);
	}

	[Fact]
	public void TouchEndingBesideTheButtonsLoadsNothingAndNarrowScreenUsesIPhone3Skin() {
		Host host = new Host("demo-menu", 480, 320);
		Assert.Empty(host.Step("touch 0 Ended 20 180"));
		Assert.Empty(host.Step("touch 0 Ended 240 5"));
		Assert.Equal(8, Engine.Texts.Count);
		Assert.Equal("iPhone3", GUI.skin.name);
	}
}
