/*
 * Checks the wave cycle of the Arcade and BigZombie modes: when each wave spawns, how many zombies
 * of which class and stats, and how late arrivals raise the count. It also checks the shop and
 * scoreboard that pause time between waves and at death. Spawn sets the next wave on the mode
 * manager and moves the player far away before the first spawn, so wave contents can be read
 * undisturbed. Shop cases set Points directly and then read the button states and price text that
 * EnableShop prepares.
 */
using System.Linq;
using GooglePlayGames;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class WaveTests
{
	/// <summary>
	/// Looked up on every access, so after a reload these return the managers of the current scene.
	/// </summary>
	private static ArcadeModeManager Arcade
	{
		get { return Game.Find<ArcadeModeManager>("[ArcadeModeManager]"); }
	}

	private static BigZombieModeManager BigZombie
	{
		get { return Game.Find<BigZombieModeManager>("[BigZombieModeManager]"); }
	}

	/// <summary>
	/// Queried anew on each read, so Length reflects spawns and destructions up to that moment.
	/// </summary>
	private static ZombieRegular[] Zombies
	{
		get { return Object.FindObjectsOfType<ZombieRegular>(); }
	}

	/// <summary>
	/// Opens the map with the given wave next, the player out of the zombies' reach, and runs until it spawns.
	/// </summary>
	private static void Spawn (string Map, int Wave)
	{
		// Wave must be set before running, because the first spawn comes between 1.8 and 2.1 s
		// after opening.
		Game.Open(Map);
		dynamic Mode = GameObject.Find("[" + Map + "ModeManager]").GetComponent<MonoBehaviour>();
		Mode.Wave = Wave;
		// z 1000 keeps the player far out of every zombie's reach.
		GameObject.Find("[PlayerObject]").transform.position = new Vector3(0, 0, 1000);
		Scenes.Run(2.1f);
	}

	[Fact]
	public void AnArcadeWaveEndsOnceInTheShopAndTheNextFollowsItsClose ()
	{
		Game.Open("Arcade");
		// Nothing has spawned at 1.8 s, and wave 1's two zombies exist by 2.1 s.
		Scenes.Run(1.8f);
		Assert.Empty(Zombies);
		Scenes.Run(0.3f);
		Assert.Equal(2, Zombies.Length);
		Assert.All(Zombies, Zombie => Assert.Equal("ZombieRegular", Zombie.name));
		Assert.Equal("Wave 1 2 Zombies Left", Game.Text("WaveText") + " " + Game.Text("ZombiesLeftText"));
		foreach (ZombieRegular Zombie in Zombies)
		{
			Zombie.TakeDamage(0, 100);
		}
		// 1.6 s after the last kill the wave reads 2, time is frozen, and the shop is open with
		// its sound playing. A further second at zero time scale changes nothing.
		Scenes.Run(1.6f);
		Assert.Equal(2, Arcade.Wave);
		Assert.Equal(0, Time.timeScale);
		Assert.True(Arcade.GetComponent<AudioSource>().isPlaying && Arcade.ShopWindow.activeSelf);
		Scenes.Run(1);
		Assert.Equal(2, Arcade.Wave);
		// Closing the shop restores time, and wave 2 follows 2.1 s later with 4 zombies.
		Arcade.DisableShop();
		Assert.Equal(1, Time.timeScale);
		Assert.False(Arcade.ShopWindow.activeSelf);
		Scenes.Run(2.1f);
		Assert.Equal("Wave 2 4 Zombies Left", Game.Text("WaveText") + " " + Game.Text("ZombiesLeftText"));
	}

	[Fact]
	public void FastAndBigWavesSpawnTheirClassesAtTheirZones ()
	{
		// Fast waves fall on multiples of 5 with counts 1, 2, 2, 3 and 3. Every zombie has 1 HP
		// and a speed of at least 4.
		foreach ((int Wave, int Count) in new[] { (5, 1), (10, 2), (15, 2), (20, 3), (25, 3) })
		{
			Spawn("Arcade", Wave);
			Assert.Equal("FAST ZOMBIE Wave " + Wave, Game.Text("WaveText"));
			Assert.Equal(Count + " Zombies Left", Game.Text("ZombiesLeftText"));
			Assert.All(Zombies, Zombie => Assert.True(Zombie.GetComponent<ArcadeFastZombie>() != null && Zombie.HP == 1 && Zombie.GetComponent<NavMeshAgent>().speed >= 4));
		}
		// Big waves at 8, 13, 18, 22 and 27 spawn resistant zombies with 15 HP that keep the
		// regular name.
		foreach ((int Wave, int Count) in new[] { (8, 1), (13, 1), (18, 2), (22, 2), (27, 3) })
		{
			Spawn("Arcade", Wave);
			Assert.Equal("BIG ZOMBIE Wave " + Wave, Game.Text("WaveText"));
			Assert.Equal(Count + " Zombies Left", Game.Text("ZombiesLeftText"));
			Assert.All(Zombies, Zombie => Assert.True(Zombie.GetComponent<ArcadeZombieResistant>() != null && Zombie.HP == 15 && Zombie.name == "ZombieRegular"));
		}
	}

	/// <summary>
	/// Each row gives the wave, the count at first spawn, and the HP and speed ranges. For example,
	/// wave 9 spawns 18 zombies with 3 to 7 HP and speeds from 2.2 to 2.7. Waves above 10 start
	/// smaller, like wave 14's 8, because more arrive later.
	/// </summary>
	[Theory]
	[InlineData(1, 2, 1, 5, 1, 2.5f)]
	[InlineData(6, 12, 2, 6, 1.5f, 2.5f)]
	[InlineData(9, 18, 3, 7, 2.2f, 2.7f)]
	[InlineData(14, 8, 4, 9, 2.4f, 2.7f)]
	[InlineData(16, 10, 6, 19, 2.5f, 2.8f)]
	public void RegularWavesSpawnTheirCountWithTheStatsOfTheWave (int Wave, int Count, int LeastHP, int MostHP, float LeastSpeed, float MostSpeed)
	{
		Spawn("Arcade", Wave);
		Assert.Equal("Wave " + Wave, Game.Text("WaveText"));
		Assert.Equal(Count, Zombies.Length);
		Assert.All(Zombies, Zombie => Assert.InRange(Zombie.HP, LeastHP, MostHP));
		Assert.All(Zombies, Zombie => Assert.InRange(Zombie.GetComponent<NavMeshAgent>().speed, LeastSpeed, MostSpeed));
	}

	[Fact]
	public void AboveWave10EachLateZombieRaisesZombiesLeft ()
	{
		// Wave 14 starts at 8 left. A late pair arrives by 20 s and another by 39 s, each adding 2
		// to the count.
		Spawn("Arcade", 14);
		Assert.Equal("8 Zombies Left", Game.Text("ZombiesLeftText"));
		Scenes.Run(20);
		Assert.Equal("10 Zombies Left", Game.Text("ZombiesLeftText"));
		Scenes.Run(19);
		Assert.Equal("12 Zombies Left", Game.Text("ZombiesLeftText"));
	}

	[Fact]
	public void BigZombieWavesEndInTheShopAndReportToTheirManager ()
	{
		// Points are summed before the kills as floor(HP × speed × 25) per zombie, and this sum
		// must equal what the mode credits.
		Game.Open("BigZombie");
		Scenes.Run(2.1f);
		Assert.Equal("BIG ZOMBIE Wave 1 2 Zombies Left", Game.Text("WaveText") + " " + Game.Text("ZombiesLeftText"));
		Assert.All(Zombies, Zombie => Assert.True(Zombie.isBigZombieMode && Zombie.name == "ZombieRegular"));
		int Points = Zombies.Sum(Zombie => Mathf.FloorToInt(Zombie.HP * Zombie.GetComponent<NavMeshAgent>().speed * 25f));
		foreach (ZombieRegular Zombie in Zombies)
		{
			Zombie.TakeDamage(0, 100);
		}
		Scenes.Run(1.6f);
		Assert.Equal(2, BigZombie.ZombiesKilled);
		Assert.Equal(Points + " Points", Game.Text("PointsText"));
		Assert.Equal(2, BigZombie.Wave);
		// As in Arcade, clearing the wave advances it, opens the shop and stops time. Wave 2 then
		// brings 4 big-mode zombies.
		Assert.True(BigZombie.ShopWindow.activeSelf && Time.timeScale == 0);
		BigZombie.DisableShop();
		Scenes.Run(2.1f);
		Assert.Equal("BIG ZOMBIE Wave 2 4 Zombies Left", Game.Text("WaveText") + " " + Game.Text("ZombiesLeftText"));
	}

	/// <summary>
	/// Rows give the wave, the count at first spawn and the count after 20 s. Wave 14 goes from 8
	/// to 10, waves 24 and 36 from 12 to 14, wave 3 adds none, and wave 51 spawns nothing at either
	/// time.
	/// </summary>
	[Theory]
	[InlineData(3, 6, 6)]
	[InlineData(14, 8, 10)]
	[InlineData(24, 12, 14)]
	[InlineData(36, 12, 14)]
	[InlineData(51, 0, 0)]
	public void BigZombieWavesSpawnPartAtOnceAndTheRestLater (int Wave, int AtOnce, int After20Seconds)
	{
		Spawn("BigZombie", Wave);
		Assert.Equal(AtOnce, Zombies.Length);
		Scenes.Run(20);
		Assert.Equal(After20Seconds, Zombies.Length);
	}

	[Fact]
	public void TheShopOpensWithWhatThePointsCoverAndSellsAnUpgrade ()
	{
		Game.Open("Arcade");
		// With 600 points the three upgrades and the ammo refill are affordable, but the health
		// refill is not. Buying damage for 400 leaves 200, below the next damage price of 800, so
		// that button turns off and both point displays update.
		Arcade.Points = 600;
		Arcade.EnableShop();
		UpgradePlayer Shop = Arcade.ShopWindow.GetComponent<UpgradePlayer>();
		Assert.Equal("True True True True False", string.Join(" ", Shop.DamageUp.interactable, Shop.CadencyUp.interactable, Shop.CapacityUp.interactable, Shop.RefillAmmo.interactable, Shop.RefillHP.interactable));
		Assert.Equal("1 > 2 - $400", Game.Text("DamageText"));
		Assert.Equal("0.5 > 0.45 - $300", Game.Text("CadencyText"));
		Assert.Equal("4 > 6 - $500", Game.Text("CapacityText"));
		Assert.Equal("$600", Game.Text("PointText"));
		Shop.UpgradeDamage();
		Assert.Equal(2, Game.Gun.DamageAmount);
		Assert.Equal("2 > 3 - $800", Game.Text("DamageText"));
		Assert.False(Shop.DamageUp.interactable);
		Assert.Equal("$200 200 Points", Game.Text("PointText") + " " + Game.Text("PointsText"));
	}

	[Fact]
	public void UpgradesStopAtTheirMaxLevel ()
	{
		Game.Open("Arcade");
		Arcade.Points = 100000;
		UpgradePlayer Shop = Arcade.ShopWindow.GetComponent<UpgradePlayer>();
		// Each level is set one below its cap, so one purchase each reaches damage 8, cadency 0.05
		// and capacity 18. After that the texts read Max. Level and the buttons stay off.
		Shop.DamageLevel = 7;
		Shop.CadencyLevel = 9;
		Shop.CapacityLevel = 7;
		Arcade.EnableShop();
		Shop.UpgradeDamage();
		Shop.UpgradeCadency();
		Shop.UpgradeCapacity();
		Assert.Equal("8 0.05 18", string.Join(" ", Game.Gun.DamageAmount, Game.Gun.Cadency, Game.Gun.CapacityPerCharger));
		Assert.Equal("Max. Level Max. Level Max. Level", string.Join(" ", Game.Text("DamageText"), Game.Text("CadencyText"), Game.Text("CapacityText")));
		Assert.False(Shop.DamageUp.interactable || Shop.CadencyUp.interactable || Shop.CapacityUp.interactable);
	}

	[Fact]
	public void RefillsFillTheChargerAndAddAmmoAndAHealthKit ()
	{
		Game.Open("Arcade");
		// 1250 points pay for both refills exactly. The ammo refill fills the 4-round charger and
		// brings the reserve to 35, the health refill adds one of item 3, and with no points left
		// both buttons are off.
		Arcade.Points = 1250;
		Game.Gun.Bullets = 0;
		Arcade.EnableShop();
		UpgradePlayer Shop = Arcade.ShopWindow.GetComponent<UpgradePlayer>();
		Shop.MRefillAmmo();
		Shop.MRefillHP();
		Assert.Equal("| | | | 35", Game.Text("BulletText") + " " + Game.Text("BulletLoadsText"));
		Assert.Equal(1, Game.Inventory.GetItemQuantity(3));
		Assert.Equal("$0", Game.Text("PointText"));
		Assert.False(Shop.RefillAmmo.interactable || Shop.RefillHP.interactable);
	}

	[Fact]
	public void TheBigZombieShopSpendsThatModesPoints ()
	{
		Game.Open("BigZombie");
		// The BigZombie shop spends its own manager's points: 500 buys capacity from 4 to 6 and
		// takes both displays to zero. The next step costs 1000.
		BigZombie.Points = 500;
		BigZombie.EnableShop();
		BigZombie.ShopWindow.GetComponent<UpgradePlayerBigZombie>().UpgradeCapacity();
		Assert.Equal(6, Game.Gun.CapacityPerCharger);
		Assert.Equal("6 > 8 - $1000", Game.Text("CapacityText"));
		Assert.Equal("$0 0 Points", Game.Text("PointText") + " " + Game.Text("PointsText"));
	}

	[Fact]
	public void TheScoreboardKeepsAndReportsTheBestScore ()
	{
		Game.Open("Arcade");
		ScoreboardArcade Board = Game.Find<ScoreboardArcade>("[ScoreBoard]");
		// Showing the scoreboard freezes time. The best score in MaxPointsInArcade only rises: 200
		// after 300 keeps 300, while 500 replaces it and is posted to the single-match
		// leaderboard.
		Board.SetScoreboard(300, 2);
		Assert.Equal(0, Time.timeScale);
		Assert.Equal("300 Points 2 Zombies Killed", Game.Text("TotalPoints") + " " + Game.Text("ZombiesKilled"));
		Board.SetScoreboard(200, 1);
		Assert.Equal(300, PlayerPrefs.GetInt("MaxPointsInArcade"));
		Board.SetScoreboard(500, 3);
		Assert.Equal(500, PlayerPrefs.GetInt("MaxPointsInArcade"));
		Assert.Equal(500, PlayGamesPlatform.Instance.Scores[UndeadThreatResources.leaderboard_arcade_points_in_one_match]);
	}

	[Fact]
	public void TheScoreboardReloadsTheMapOrGoesBackToTheMenu ()
	{
		Game.Open("BigZombie");
		// ResetLevel restores time scale at once, and 0.6 s later the reloaded map's scoreboard
		// starts hidden. GoBackToMenu leaves time scale at 1 once the menu is active.
		Game.Find<ScoreboardArcade>("[ScoreBoard]").SetScoreboard(0, 0);
		Game.Find<ScoreboardArcade>("[ScoreBoard]").ResetLevel();
		Assert.Equal(1, Time.timeScale);
		Scenes.Run(0.6f);
		Assert.Equal("BigZombie", SceneManager.GetActiveScene().name);
		Assert.False(Game.Find<ScoreboardArcade>("[ScoreBoard]").ScoreBoardObject.activeSelf);
		Game.Find<ScoreboardArcade>("[ScoreBoard]").SetScoreboard(0, 0);
		Game.Find<ScoreboardArcade>("[ScoreBoard]").GoBackToMenu();
		Scenes.Run(0.6f);
		Assert.Equal("MainMenu", SceneManager.GetActiveScene().name);
		Assert.Equal(1, Time.timeScale);
	}
}
