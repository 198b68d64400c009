/*
 * Checks the main menu, built fresh for each test, frame by frame at 0.02 s. The opening fade
 * takes the overlay from nearly opaque to alpha 0 over 100 frames and hides it one frame later.
 * The info panel fades up over 100 frames and back down the same way. Start fades the overlay up
 * over 100 frames and only then asks for scene 1.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class MenuTests : SceneTest
{
	mobinnputmenu menu;

	public MenuTests() { menu = Scenes.Menu(); }

	[Fact]
	public void OpeningSetsTheScreenAndFadesTheOverlayAway()
	{
		menu.screenRot = ScreenOrientation.Portrait;
		Engine.Run(1);
		Assert.True(Screen.autorotateToPortrait);
		Assert.False(Screen.autorotateToPortraitUpsideDown || Screen.autorotateToLandscapeLeft || Screen.autorotateToLandscapeRight);
		Assert.Equal(ScreenOrientation.Portrait, Screen.orientation);
		// After one frame, the alpha has dropped a little below 255.
		Assert.InRange(menu.blackscr.color.a, 240, 254);
		Engine.Run(99);
		Assert.Equal(0, menu.blackscr.color.a);
		Assert.True(menu.blackscr.gameObject.activeSelf);
		Engine.Run(1);
		Assert.False(menu.blackscr.gameObject.activeSelf);
	}

	[Fact]
	public void ButtonsRunTheirHandlerOncePerClick()
	{
		Engine.Run(300);
		Scenes.Click("Garage");
		Scenes.Click("More");
		Scenes.Click("Exit");
		// Split yields one more piece than there are matches, so 2 means the three clicks logged
		// button clicked exactly once.
		Assert.Equal(2, log.ToString().Split("button clicked").Length);
		Assert.Contains("OpenURL https://play.google.com/store/apps/dev?id=1000000000000000001", log.ToString());
		Assert.Contains("Application.Quit", log.ToString());
		Scenes.Click("Help");
		Assert.True(menu.helpob.activeSelf);
	}

	[Fact]
	public void HelpPagesStepAndWrap()
	{
		Engine.Run(1);
		Scenes.Click("Help");
		// Two Nexts from help1 reach help3, a third wraps to help1, and Previous from there wraps
		// back to help3.
		Assert.Equal("help1", Scenes.Page(menu));
		Assert.False(menu.menu.activeSelf);
		Scenes.Click("Next");
		Scenes.Click("Next");
		Assert.Equal("help3", Scenes.Page(menu));
		Scenes.Click("Next");
		Assert.Equal("help1", Scenes.Page(menu));
		Scenes.Click("Previous");
		Assert.Equal("help3", Scenes.Page(menu));
		Scenes.Click("Back from help");
		Assert.True(menu.menu.activeSelf);
		Assert.False(menu.helpob.activeSelf);
	}

	byte[] InfoAlphas() => new[] { menu.infotext.color.a, menu.backinf.color.a, menu.ok.color.a };

	[Fact]
	public void InfoPanelFadesUpAndBack()
	{
		Engine.Run(101);
		Scenes.Click("Info");
		Engine.Run(100);
		Assert.True(menu.infob.activeSelf);
		Assert.Equal(255, menu.blackscr.color.a);
		Assert.Equal(new byte[] { 255, 255, 255 }, InfoAlphas());
		Scenes.Click("Back from info");
		Engine.Run(99);
		Assert.Equal(0, menu.blackscr.color.a);
		// Ninety-nine frames into the fade back, the info parts are at 3 while the overlay is
		// already at 0; the next frame hides both.
		Assert.Equal(new byte[] { 3, 3, 3 }, InfoAlphas());
		Assert.True(menu.infob.activeSelf);
		Engine.Run(1);
		Assert.False(menu.infob.activeSelf || menu.blackscr.gameObject.activeSelf);
	}

	[Fact]
	public void LaunchFadesUpThenAsksForSceneOne()
	{
		Engine.Run(1);
		Scenes.Click("Start");
		Engine.Run(99);
		Assert.Equal(255, menu.blackscr.color.a);
		// -1 is the value for no scene asked for, which holds until the 100th frame after the
		// click.
		Assert.Equal(-1, SceneManager.requested);
		Engine.Run(1);
		Assert.Equal(1, SceneManager.requested);
	}
}
