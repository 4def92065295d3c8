/*
 * Loads scenes through Program.Load, drives them with text commands, then checks which canvases,
 * images and buttons are enabled and which named objects exist.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The stand-in's scene is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class MenuTests {
	// The component T on the running object of that name.
	public static T Get<T>(string name) where T : Component {
		// First throws when no running object has that name, so a missing object fails the test
		// rather than yielding null.
		return Engine.Running<T>().First(c => c.gameObject.name == name);
	}

	[Fact]
	public void MoreAndTutorialOverlaysOpenCloseAndStartLoadsMain() {
		Program.Load("Menu");
		Assert.False(Get<Canvas>("more").enabled);
		Assert.False(Get<Canvas>("tutorial").enabled);
		Program.Command("click more");
		Assert.True(Get<Canvas>("more").enabled);
		Assert.False(Get<Image>("logo").enabled);
		// While the more overlay is open, start does not load Main, so logo still exists.
		Program.Command("click start");
		Assert.NotNull(GameObject.Find("logo"));
		Program.Command("click tutorial");
		Assert.True(Get<Canvas>("tutorial").enabled);
		Program.Command("click closeTutorial");
		// Closing the tutorial hides both overlays, not just the tutorial.
		Assert.False(Get<Canvas>("more").enabled || Get<Canvas>("tutorial").enabled);
		Assert.True(Get<Button>("start").enabled && Get<Button>("more").enabled && Get<Image>("logo").enabled);
		Program.Command("click start");
		Assert.Null(GameObject.Find("logo"));
		Assert.NotNull(GameObject.Find("knight"));
	}

	[Fact]
	public void InvokeSpawnsOneAlvoAfterTwoSeconds() {
		Program.Load("Invoke");
		Program.Command("wait 1.9");
		Assert.Null(GameObject.Find("alvo(Clone)"));
		// The waits add up to 2.1 seconds, past the 2-second spawn, and Single also fails if more
		// than one clone appeared.
		Program.Command("wait 0.2");
		Assert.Equal("(0, 2, 0)", Engine.objects.Single(o => o.name == "alvo(Clone)").transform.position.ToString());
	}
}
