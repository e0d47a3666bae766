/*
 * Tests the main menu and the pause menu. Each test opens a scene through Game.Open, which also
 * takes a sign-in flag and a news feed address. They check the online text, story mode's stored
 * number and achievement, the arcade load, the achievement and leaderboard output captured from
 * the console, quitting, language choice across reloads, the news feed from a local HTTP server
 * and its fallback, and pausing.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using GooglePlayGames;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class MenuTests
{
	private static InitMenu Menu
	{
		get { return Game.Find<InitMenu>("[Menu]"); }
	}

	[Fact]
	public void SignInAnswerShowsInTheOnlineText ()
	{
		Game.Open("MainMenu");
		// The default open gives a signed-in player.
		Assert.True(InitMenu.IsConnectedToGooglePlay);
		Assert.Equal("Connected", Game.Text("OnlineText"));
		Game.Open("MainMenu", SignedIn: false);
		Assert.False(InitMenu.IsConnectedToGooglePlay);
		Assert.Equal("Disconnected", Game.Text("OnlineText"));
	}

	[Fact]
	public void StoryModeReportsItsAchievementAndLoadsTheStory ()
	{
		Game.Open("MainMenu");
		Menu.StoryMode();
		Assert.True(Game.Find<AudioSource>("[SOUNDBUTTON]").isPlaying);
		// On the first story start, StoryModeNumber becomes 1 and the achievement is reported at
		// 100. The scene load lands one frame later.
		Assert.Equal(1, PlayerPrefs.GetInt("StoryModeNumber"));
		Assert.Equal(100, PlayGamesPlatform.Instance.Progress["ACHIEVEMENT_STORY_MODE_ID"]);
		Scenes.Run(Scenes.FrameLength);
		Assert.Equal("test", SceneManager.GetActiveScene().name);
		Assert.NotNull(GameObject.Find("[PlayerObject]"));
	}

	[Fact]
	public void StoryModeKeepsALaterStoryNumberAndReportsNothing ()
	{
		Game.Open("MainMenu");
		// With a stored 2, the number is kept and nothing is reported.
		PlayerPrefs.SetInt("StoryModeNumber", 2);
		Menu.StoryMode();
		Assert.Equal(2, PlayerPrefs.GetInt("StoryModeNumber"));
		Assert.Empty(PlayGamesPlatform.Instance.Progress);
	}

	[Fact]
	public void ArcadeLoadsTheNamedMap ()
	{
		Game.Open("MainMenu");
		Menu.Arcade("BigZombie");
		Scenes.Run(Scenes.FrameLength);
		Assert.Equal("BigZombie", SceneManager.GetActiveScene().name);
		Assert.NotNull(GameObject.Find("[BigZombieModeManager]"));
	}

	[Fact]
	public void AchievementsAndLeaderboardsShowWhatTheServiceKeeps ()
	{
		Game.Open("MainMenu");
		Menu.StoryMode();
		// The score of 40 goes to the kills leaderboard. The two screens print to the console,
		// which is swapped for a StringWriter and restored before asserting.
		Social.ReportScore(40, UndeadThreatResources.leaderboard_zombie_kills, Success => { });
		TextWriter Before = Console.Out;
		StringWriter Screen = new StringWriter();
		Console.SetOut(Screen);
		Menu.Achievements();
		Menu.Leaderboards();
		Console.SetOut(Before);
		Assert.Contains("[ACHIEVEMENT_STORY_MODE_ID, 100]", Screen.ToString());
		Assert.Contains("[LEADERBOARD_ZOMBIE_KILLS_ID, 40]", Screen.ToString());
	}

	[Fact]
	public void QuitEndsTheLoopFromTheMenuAndFromThePauseMenu ()
	{
		Game.Open("MainMenu");
		Menu.Quit();
		// isPlaying is checked after each quit, and the story scene is opened in between.
		Assert.False(Application.isPlaying);
		Game.Open("test");
		Game.Find<PauseMenu>("[PauseMenu]").QuitApp();
		Assert.False(Application.isPlaying);
	}

	[Fact]
	public void LanguageChoiceHoldsAcrossLoadsAndUnknownValuesChangeNothing ()
	{
		Game.Open("MainMenu");
		Assert.Equal("Story Mode", Game.Text("StoryModeButton"));
		// Language 1 is Spanish, and it survives reopening the menu. Language 2 changes nothing,
		// and language 0 returns to English.
		Game.Find<LanguageSettings>("[Translation System]").ChangeLanguage(1);
		Assert.Equal("Modo Historia", Game.Text("StoryModeButton"));
		Assert.Equal("Idioma", Game.Text("LanguageButton"));
		Scenes.Open("MainMenu");
		Assert.Equal("Salir", Game.Text("QuitButton"));
		Game.Find<LanguageSettings>("[Translation System]").ChangeLanguage(2);
		Assert.Equal("Salir", Game.Text("QuitButton"));
		Game.Find<LanguageSettings>("[Translation System]").ChangeLanguage(0);
		Assert.Equal("Quit", Game.Text("QuitButton"));
	}

	[Fact]
	public void NewsFeedFromThisMachineFillsTheTabs ()
	{
		// Binding to port 0 lets the system pick a free port, which is read and then released for
		// the HttpListener.
		TcpListener Probe = new TcpListener(IPAddress.Loopback, 0);
		Probe.Start();
		string Address = "http://127.0.0.1:" + ((IPEndPoint)Probe.LocalEndpoint).Port + "/";
		Probe.Stop();
		// The feed names three images on the same local server, each served from its own path.
		Dictionary<string, byte[]> Files = new Dictionary<string, byte[]> {
			["/NewsFeed.xml"] = Encoding.UTF8.GetBytes("<UndeadThreat><TitleTab1>News</TitleTab1><WelcomeMessage>Stay alive</WelcomeMessage>"
				+ "<TitleTab2>Maps</TitleTab2><ImageTab2>" + Address + "2.png</ImageTab2><TitleTab3>Guns</TitleTab3><ImageTab3>" + Address + "3.png</ImageTab3>"
				+ "<TitleTab4>Team</TitleTab4><ImageTab4>" + Address + "4.png</ImageTab4></UndeadThreat>"),
			["/2.png"] = Convert.FromBase64String("iVBORw0KGgoAAAANSUhEUgAAAAIAAAABCAIAAAB7QOjdAAAAC0lEQVR4nGNgAAMAAAcAAbKGrPQAAAAASUVORK5CYII="),
			["/3.png"] = Convert.FromBase64String("iVBORw0KGgoAAAANSUhEUgAAAAMAAAACCAIAAAASFvFNAAAAC0lEQVR4nGNgwAQAABQAAX3+Hu4AAAAASUVORK5CYII="),
			["/4.png"] = Convert.FromBase64String("iVBORw0KGgoAAAANSUhEUgAAAAQAAAADCAIAAAA7ljmRAAAADElEQVR4nGNgIAoAAAAnAAHKRxGqAAAAAElFTkSuQmCC")
		};
		using HttpListener Server = new HttpListener();
		Server.Prefixes.Add(Address);
		Server.Start();
		// Each request is answered with the bytes stored under its path until the listener is
		// disposed when the test ends.
		Task.Run(() => {
			while (Server.IsListening)
			{
				HttpListenerContext Asked = Server.GetContext();
				Asked.Response.OutputStream.Write(Files[Asked.Request.Url.AbsolutePath]);
				Asked.Response.Close();
			}
		});
		Game.Open("MainMenu", Address + "NewsFeed.xml");
		// 0.2 seconds is 6 frames for the download.
		Scenes.Run(0.2f);
		RetrieveDataFromServer News = Game.Find<RetrieveDataFromServer>("[News]");
		// The raw feed is saved under persistentDataPath/News.
		Assert.Equal(Files["/NewsFeed.xml"], File.ReadAllBytes(Application.persistentDataPath + "/News/NewsFeed.xml"));
		Assert.Equal("News Maps Guns Team", string.Join(" ", Game.Text("Tab1Button"), Game.Text("Tab2Button"), Game.Text("Tab3Button"), Game.Text("Tab4Button")));
		Assert.EndsWith("<size=40>Stay alive</size>", Game.Text("Tab1Content"));
		// Each tab's sprite size must match its own served image, so swapped images would fail.
		Assert.Equal("2x1 3x2 4x3", string.Join(" ", Array.ConvertAll(new[] { News.ImageTab2, News.ImageTab3, News.ImageTab4 }, Image => Image.sprite.rect.width + "x" + Image.sprite.rect.height)));
		Assert.False(News.Download.activeSelf);
	}

	[Fact]
	public void UnreachableNewsFeedShowsTheFallbackAndTabsChangeOneAtATime ()
	{
		Game.Open("MainMenu");
		RetrieveDataFromServer News = Game.Find<RetrieveDataFromServer>("[News]");
		// Without a reachable feed, Tab1 shows the fallback and only Tab1's button shows.
		Assert.Contains("Error downloading new feed.", Game.Text("Tab1Content"));
		Assert.Equal("True False False False False", string.Join(" ", News.Tab1b.activeSelf, News.Tab2b.activeSelf, News.Tab3b.activeSelf, News.Tab4b.activeSelf, News.Download.activeSelf));
		News.ChangeTab(3);
		Assert.Equal("False False True False", string.Join(" ", News.Tab1o.activeSelf, News.Tab2o.activeSelf, News.Tab3o.activeSelf, News.Tab4o.activeSelf));
		// Tab 5 is out of range and leaves Tab3 open.
		News.ChangeTab(5);
		Assert.Equal("False False True False", string.Join(" ", News.Tab1o.activeSelf, News.Tab2o.activeSelf, News.Tab3o.activeSelf, News.Tab4o.activeSelf));
	}

	[Fact]
	public void PauseStopsTimeAndGoesBackToTheMenu ()
	{
		Game.Open("test");
		PauseMenu Pause = Game.Find<PauseMenu>("[PauseMenu]");
		// Pausing sets the time scale to 0 and resuming sets it to 1. Going back to the menu also
		// sets it to 1, and the menu loads one frame later.
		Pause.EnablePauseMenu();
		Assert.Equal(0, Time.timeScale);
		Assert.True(Pause.PauseMenuObject.activeSelf);
		Pause.DisablePauseMenu();
		Assert.Equal(1, Time.timeScale);
		Assert.False(Pause.PauseMenuObject.activeSelf);
		Pause.EnablePauseMenu();
		Pause.GoBackToMenu();
		Scenes.Run(Scenes.FrameLength);
		Assert.Equal(1, Time.timeScale);
		Assert.Equal("MainMenu", SceneManager.GetActiveScene().name);
	}
}
