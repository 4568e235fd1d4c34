/*
 * Checks the site lock, the out-of-date notice scene and the main menu. Guarded builds a
 * one-object scene that holds only the lock with the given contexts, then reports which scene the
 * engine ended on, so each lock case is tested apart from the menus. The menu tests load the real
 * scenes, drive them with clicks at screen points and read back the drawn GUI lines through
 * Engine.Show. Page and File are the page and file addresses that every lock case compares
 * against.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using M = ContextComparisonMethod;

public class MenuTests : Play
{
	const string Page = "http://games.example/ball/index.html", File = "http://games.example/ball/ball.unity3d";

	/// <summary>
	/// Builds one allowed context, in which the page address and the file address each have their
	/// own comparison method.
	/// </summary>
	static AuthorizedContext Context(M urlBy, string url, M srcBy, string src) => new AuthorizedContext
	{
		absoluteURLComparisonMethod = urlBy, absoluteURL = url, srcValueComparisonMethod = srcBy, srcValue = src,
	};

	static string Guarded(string hackedSceneName, params AuthorizedContext[] contexts)
	{
		// Set before loading so that the lock compares against these values during the scene's
		// first step.
		Application.absoluteURL = Page;
		Application.srcValue = File;
		// Replaces any Guarded scene left by an earlier call in the same test, so each call runs
		// only its own contexts.
		Engine.scenes.RemoveAll(s => s.name == "Guarded");
		Engine.scenes.Add(("Guarded", () =>
		{
			var guard = new GameObject("SecuredWebApp").AddComponent<SecuredWebApp>();
			guard.authorizedContexts = contexts;
			guard.hackedSceneName = hackedSceneName;
		}));
		Load("Guarded");
		// Returns "Guarded" when the lock let the scene stay, or otherwise the name of the scene
		// it moved to.
		return Application.loadedLevelName;
	}

	// The menu scene holds the site lock; these begin behind it, the player taken as let through.
	static MainMenu MainMenuBehindTheLock()
	{
		Engine.Load("MainMenu");
		// Engine.next is cleared between loading and the first step, which keeps that step from
		// moving on to another scene.
		Engine.next = null;
		Engine.Step();
		return Get<MainMenu>("MainMenu");
	}

	[Theory]
	[InlineData(M.Equals, Page, M.Equals, File)]
	[InlineData(M.StartsWith, "http://games.example/", M.EndsWith, "/ball.unity3d")]
	[InlineData(M.EndsWith, "/index.html", M.StartsWith, "http://games.example/ball/")]
	public void SiteLockLetsAMatchingContextStay(M urlBy, string url, M srcBy, string src)
	{
		// Each row pairs a page rule with a file rule that both hold for Page and File, for
		// example StartsWith on the site root together with EndsWith on the file name.
		Assert.Equal("Guarded", Guarded("Hacked", Context(urlBy, url, srcBy, src)));
	}

	[Fact]
	public void SiteLockSendsAnyOtherContextToHacked()
	{
		// With no contexts the lock redirects. A context needs both its page rule and its file
		// rule to match, so the third case fails even though each address is matched by one of the
		// two contexts. When the hacked scene name is the guarded scene itself, the result is that
		// same name.
		Assert.Equal("Hacked", Guarded("Hacked"));
		Assert.Equal("Hacked", Guarded("Hacked", Context(M.Equals, Page, M.StartsWith, "http://elsewhere.example/")));
		Assert.Equal("Hacked", Guarded("Hacked", Context(M.Equals, Page, M.Equals, "x"), Context(M.Equals, "x", M.Equals, File)));
		Assert.Equal("Guarded", Guarded("Guarded"));
	}

	[Fact]
	public void NoticePlayNowHandsThePageItsRedirect()
	{
		Load("Hacked");
		Assert.Contains(Engine.Show(), s => s.StartsWith("Label \"This game is not up to date!"));
		// The click lands on the play-now control, which hands the page a script that sets the top
		// location; no main menu gets loaded.
		Engine.Click(500, 400);
		Assert.Contains("ExternalEval: top.location.href=", output.ToString());
		Assert.Null(Find("MainMenu"));
	}

	[Fact]
	public void ScoresSlidesToTheListAndBackReturns()
	{
		Load("Hacked");
		var menu = Get<MainMen_Hacked>("MainMenu");
		Assert.Equal(new[] { 51, 66, 71, 27 }, new[] { menu.menuSkin.label.fontSize, menu.menuSkin.button.fontSize, menu.menuSkinShadow.label.fontSize, menu.highScoreSkin.label.fontSize });
		Engine.Click(700, 600);
		Assert.Equal("click", menu.GetComponent<AudioSource>().played.Single().name);
		Engine.Wait(1.6f);
		// On a screen 1024 pixels wide the scores page sits one screen width to the right, so the
		// scroll ends at 1024. The second click scrolls back to 0.
		Assert.Equal(1024, menu.scrollPosition.x);
		Assert.Contains(Engine.Show(), s => s.StartsWith($"Label \"{menu.hsController.retrievedHighscores}\" (label, 27px) at 84,"));
		Assert.DoesNotContain("Loading Scores", menu.hsController.retrievedHighscores);
		Engine.Click(700, 600);
		Engine.Wait(1.6f);
		Assert.Equal(0, menu.scrollPosition.x);
	}

	[Theory]
	[InlineData(700, 1024)]
	[InlineData(300, 0)]
	public void HalfScrolledViewSnapsToTheNearerPage(float from, float to)
	{
		Load("Hacked");
		var menu = Get<MainMen_Hacked>("MainMenu");
		menu.scrollPosition.x = from;
		Engine.Step();
		Assert.Equal(to, menu.scrollPosition.x);
	}

	[Fact]
	public void NewGameFadesTheCameraThenStartsTheGame()
	{
		MainMenuBehindTheLock();
		Engine.Click(500, 150);
		Assert.Equal("click", Get<AudioSource>("MainMenu").played.Single().name);
		// At 1 second the camera fade is fully dark and the level has not changed yet; by 2.1
		// seconds the main game is loaded.
		Engine.Wait(1);
		Assert.Equal(1, Get<GUITexture>("iTween Camera Fade").color.a, 3);
		Engine.Wait(1.1f);
		Assert.Equal("MainGame", Application.loadedLevelName);
	}

	[Fact]
	public void HighScoresSlidesTheScoresPageIntoViewAndKeepsIt()
	{
		Screen.width = 1200;
		Screen.height = 800;
		var menu = MainMenuBehindTheLock();
		// On a 1200 by 800 screen, the high scores click slides the menu a full screen width to
		// the left, to -1200, and the New Game button is no longer drawn.
		Assert.Equal(new[] { 100, 50, 91, 105, 50 }, new[] { menu.menuSkin.button.fontSize, menu.menuSkin.label.fontSize, menu.menuSkin.customStyles[0].fontSize, menu.menuSkinShadow.label.fontSize, menu.highScoreSkin.label.fontSize });
		Engine.Click(600, 450);
		Engine.Wait(3);
		Assert.Equal(-1200, menu.mainMenuPosition.x);
		Assert.Contains(Engine.Show(), s => s.StartsWith($"Label \"{menu.hsController.retrievedHighscores}\" (label, 50px) at 100,100"));
		Assert.DoesNotContain(Engine.Show(), s => s.StartsWith("Button \"New Game\""));
	}

	[Fact]
	public void OptionsAndCreditsLogTheirNamesAndExitQuits()
	{
		MainMenuBehindTheLock();
		Engine.Click(500, 300);
		Engine.Click(100, 560);
		// Options and Credits only write their names to the console, which is captured in output.
		// Line endings are normalised before matching.
		Assert.Contains("Options\nCredits\n", output.ToString().Replace("\r", ""));
		Engine.Click(800, 560);
		Assert.True(Engine.quit);
	}

	[Fact]
	public void MenuButtonDrawsTheCentredBoxAndExitQuitsOnMouseDown()
	{
		MainMenuBehindTheLock();
		// The box is centred on the default 1024 by 768 screen: (1024 - 800) / 2 = 112 and (768 -
		// 600) / 2 = 84.
		Assert.Contains(Engine.Show(), s => s.StartsWith("Box \"This box is now centered!") && s.EndsWith("at 112,84 800x600"));
		Find("Exit").SendMessage("OnMouseDown");
		Assert.True(Engine.quit);
	}
}
