/*
 * Drives the player, gun, knife and zombies through scripted input, damage and simulated time,
 * then checks the resulting scene state. Each case opens a map with Game.Open and sets axes,
 * fields or PlayerPrefs directly. It then advances the clock with Scenes.Run and reads positions,
 * UI text, button states and the Play Games score and progress tables. Timed checks bracket a
 * threshold by asserting just before and just after it, so the run lengths matter as much as the
 * expected values.
 */
using GooglePlayGames;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityStandardAssets.CrossPlatformInput;
using Xunit;

public class PlayerTests
{
	[Fact]
	public void TheSticksWalkAndTurnThePlayerUnlessMovementIsOff ()
	{
		Game.Open("test");
		Transform Model = GameObject.Find("[PlayerModel]").transform;
		// Holding the vertical axis at 1 for one simulated second leaves the player near z -5,
		// after rounding to one decimal, and turns the model to face negative z.
		CrossPlatformInputManager.SetAxis("Vertical", 1);
		Scenes.Run(1);
		Assert.Equal(-5, Game.Movement.transform.position.z, 1);
		Assert.Equal(-1, Model.forward.z, 3);
		Assert.True(Model.GetComponent<Animation>().IsPlaying("Player_Walk"));
		Assert.False(Game.Movement.AimButton.enabled);
		Assert.True(Game.Movement.WalkButton.enabled);
		// Releasing the stick before Face turns the walk button off, while the model still rotates
		// to face +x.
		CrossPlatformInputManager.SetAxis("Vertical", 0);
		Game.Face(1, 0);
		Assert.Equal(1, Model.forward.x, 3);
		Assert.False(Game.Movement.WalkButton.enabled);
		// With EnableMovement off, half a second of full input leaves z unchanged at -5.
		Game.Movement.EnableMovement = false;
		CrossPlatformInputManager.SetAxis("Vertical", 1);
		Scenes.Run(0.5f);
		Assert.Equal(-5, Game.Movement.transform.position.z, 1);
	}

	[Fact]
	public void TheAimTargetsWhatItFacesWithinReach ()
	{
		Game.Open("test");
		// In the opening pose the picker targets the health kit. Facing (1,1) switches to the
		// notice board as an examinable object, and facing (0,-1) clears the target, both cursors
		// and the pick button.
		ObjectPicker Picker = Game.Find<ObjectPicker>("[PlayerObject]");
		Assert.Equal("Small Health Kit", Picker.Target.name);
		Assert.True(Picker.PickButton.gameObject.activeSelf && Picker.PickButton.interactable && Game.Movement.CursorItemObject.activeSelf);
		Game.Face(1, 1);
		Assert.Equal("Notice Board", Picker.Target.name);
		Assert.Equal(ObjectPicker.ObjectTypeMode.Examinable, Picker.ObjectType);
		Game.Face(0, -1);
		Assert.Null(Picker.Target);
		Assert.False(Picker.PickButton.gameObject.activeSelf || Game.Movement.CursorObject.activeSelf || Game.Movement.CursorItemObject.activeSelf);
		// The gun targets a zombie at 9.5 units. After a weapon change and one frame that target
		// is gone, until the zombie is moved to 2.5 units.
		ZombieRegular Zombie = Game.FaceZombie(-9.5f);
		Assert.Same(Zombie.gameObject, Game.Gun.Target);
		Assert.True(Game.Movement.CursorObject.activeSelf);
		Game.Gun.ChangeWeapon();
		Scenes.Run(Scenes.FrameLength);
		Assert.Null(Game.Gun.Target);
		Assert.Same(Zombie.gameObject, Game.FaceZombie(-2.5f).gameObject);
		Assert.Same(Zombie.gameObject, Game.Gun.Target);
	}

	[Fact]
	public void DamageStunsForHalfASecond ()
	{
		Game.Open("test");
		// HP starts at 20, so 7 damage leaves 13. Control is still off at 0.4 s and back by 0.6 s,
		// so the stun ends between the two.
		Game.Movement.TakeDamage(7);
		Assert.Equal(13, Game.Movement.HP);
		Assert.True(Game.Find<AudioSource>("[MaleGrunt1]").isPlaying);
		Assert.False(Game.Movement.EnableMovement || Game.Movement.EnableRotation);
		Scenes.Run(0.4f);
		Assert.False(Game.Movement.EnableMovement || Game.Movement.EnableRotation);
		Scenes.Run(0.2f);
		Assert.True(Game.Movement.EnableMovement && Game.Movement.EnableRotation);
	}

	[Theory]
	[InlineData(25, 20, "FINE", 1)]
	[InlineData(14, 14, "FINE", 1)]
	[InlineData(13, 13, "CAUTION", 0.95f)]
	[InlineData(9, 9, "CAUTION", 0.95f)]
	[InlineData(8, 8, "DANGER", 0.5f)]
	public void HealthIsCappedAt20AndBandedByStatus (int HP, int Kept, string Status, float Green)
	{
		// Values above 20 are clamped to 20. The data sets the bands: 14 and up is FINE with green
		// 1, 9 to 13 is CAUTION with green 0.95, and 8 and below is DANGER with green 0.5.
		Game.Open("test");
		Game.Movement.HP = HP;
		Game.Movement.UpdateHealth();
		Assert.Equal(Kept, Game.Movement.HP);
		Assert.Equal(Status, Game.Movement.HPText.text);
		Assert.Equal(Green, Game.Movement.HPText.color.g);
	}

	[Fact]
	public void DeathInStoryModeGoesBackToTheMenu ()
	{
		Game.Open("test");
		// 20 damage takes full health to zero, and one frame later the active scene is MainMenu.
		Game.Movement.TakeDamage(20);
		Scenes.Run(Scenes.FrameLength);
		Assert.Equal("MainMenu", SceneManager.GetActiveScene().name);
	}

	[Theory]
	[InlineData("Arcade")]
	[InlineData("BigZombie")]
	public void DeathOnAWaveMapShowsThatModesScoreboard (string Map)
	{
		// The manager is reached through dynamic because Arcade and BigZombie use different
		// manager types, and both are set through TotalPoints and ZombiesKilled. Death freezes
		// time and shows both values on the scoreboard.
		Game.Open(Map);
		dynamic Mode = GameObject.Find("[" + Map + "ModeManager]").GetComponent<MonoBehaviour>();
		Mode.TotalPoints = 300;
		Mode.ZombiesKilled = 2;
		Game.Movement.TakeDamage(20);
		Scenes.Run(Scenes.FrameLength);
		Assert.Equal(0, Time.timeScale);
		Assert.Equal("300 Points", Game.Text("TotalPoints"));
		Assert.Equal("2 Zombies Killed", Game.Text("ZombiesKilled"));
	}

	[Fact]
	public void ShootSpendsABulletOnTheTargetAndWaitsTheCadency ()
	{
		Game.Open("test");
		// The charger starts at 4, so one shot leaves three bars and takes the zombie from 3 HP to
		// 2. A second shot inside the cadency window spends nothing. After 0.6 s, past the 0.5
		// cadency, shooting works again.
		ZombieRegular Zombie = Game.FaceZombie(-8);
		Game.Gun.Shoot();
		Assert.Equal("| | |", Game.Text("BulletText"));
		Assert.Equal(2, Zombie.HP);
		Assert.True(Game.Find<AudioSource>("[Gun]").isPlaying);
		Assert.False(Game.Gun.ShootButton.interactable);
		Game.Gun.Shoot();
		Assert.Equal(3, Game.Gun.Bullets);
		Scenes.Run(0.6f);
		Assert.True(Game.Gun.ShootButton.interactable);
		Game.Gun.Shoot();
		Assert.Equal(1, Zombie.HP);
	}

	[Fact]
	public void ReloadTakesWhatTheChargerLacksOrAllThereIs ()
	{
		Game.Open("test");
		// With a full charger of 4, ReloadGun does nothing. From 1 bullet the reload takes 3 from
		// a reserve of 12, leaving 9.
		Game.Gun.Bullets = 4;
		Game.Gun.ReloadGun();
		Assert.False(Game.Gun.ReloadTime);
		Game.Gun.Bullets = 1;
		Game.Gun.ReloadGun();
		Assert.Equal("[Reloading]", Game.Text("BulletText"));
		Scenes.Run(1.6f);
		Assert.Equal(4, Game.Gun.Bullets);
		Assert.Equal("9", Game.Text("BulletLoadsText"));
		// Removing 7 of item 1 leaves 2 in reserve. An empty charger then disables Shoot, and
		// calling it anyway starts a reload that can take only those 2.
		Game.Inventory.RemoveItem(1, 7);
		Game.Gun.Bullets = 0;
		Game.Gun.UpdateBullets();
		Assert.False(Game.Gun.ShootButton.interactable);
		Assert.True(Game.Gun.ReloadButton.interactable && Game.Gun.ChangeWeaponButton.interactable);
		Game.Gun.Shoot();
		Assert.True(Game.Gun.ReloadTime);
		Scenes.Run(1.6f);
		Assert.Equal(2, Game.Gun.Bullets);
		Assert.Equal("0", Game.Text("BulletLoadsText"));
	}

	[Fact]
	public void TheKnifeHitsWithinReachAndIsAllThatIsLeftWithoutAmmo ()
	{
		Game.Open("test");
		// GunID 1 is the knife, which has no reload. At 2.5 units a knife damage of 2 takes the
		// zombie from 3 HP to 1.
		Game.Gun.ChangeWeapon();
		Assert.Equal(1, Game.Gun.GunID);
		Assert.False(Game.Gun.ReloadButton.interactable);
		ZombieRegular Zombie = Game.FaceZombie(-2.5f);
		Game.Gun.DamageKnife = 2;
		Game.Gun.Shoot();
		Assert.Equal(1, Zombie.HP);
		Assert.True(Game.Find<AudioSource>("[Knife]").isPlaying);
		Game.Gun.ChangeWeapon();
		Assert.Equal(0, Game.Gun.GunID);
		Assert.Null(Game.Gun.Target);
		// With both reserve and charger empty, UpdateBullets forces the knife and locks weapon
		// changes.
		Game.Inventory.RemoveItem(1, 12);
		Game.Gun.Bullets = 0;
		Game.Gun.UpdateBullets();
		Assert.Equal(1, Game.Gun.GunID);
		Assert.False(Game.Gun.ChangeWeaponButton.interactable);
	}

	[Fact]
	public void AZombieWithinItsRadiusChasesAndHitsOncePerCooldown ()
	{
		Game.Open("test");
		// At z -20 the zombie stays put. Moved to -3, it advances about one unit and hits for 2.
		// Hits land by 1.0 s and by 1.9 s but not between 1.0 and 1.5 s, which bounds the
		// cooldown.
		GameObject Zombie = GameObject.Find("ZombieRegular");
		Scenes.Run(0.5f);
		Assert.Equal(-20, Zombie.transform.position.z);
		Zombie.transform.position = new Vector3(0, 0, -3);
		Scenes.Run(0.5f);
		Assert.Equal(-2, Zombie.transform.position.z, 1);
		Assert.Equal(20, Game.Movement.HP);
		Scenes.Run(0.5f);
		Assert.Equal(18, Game.Movement.HP);
		Scenes.Run(0.5f);
		Assert.Equal(18, Game.Movement.HP);
		Scenes.Run(0.4f);
		Assert.Equal(16, Game.Movement.HP);
	}

	[Fact]
	public void AKilledZombieIsCountedScoredAndGone ()
	{
		Game.Open("Arcade");
		Scenes.Run(2.1f);
		ArcadeModeManager Mode = Game.Find<ArcadeModeManager>("[ArcadeModeManager]");
		ZombieRegular Zombie = Object.FindObjectsOfType<ZombieRegular>()[0];
		// Points use full HP from before the damage; for example HP 3 at speed 2 gives floor(3 × 2
		// × 25) = 150.
		int Points = Mathf.FloorToInt(Zombie.HP * Zombie.GetComponent<NavMeshAgent>().speed * 25f);
		Zombie.TakeDamage(0, Zombie.HP - 1);
		Assert.Equal(1, Zombie.HP);
		Zombie.TakeDamage(0, 1);
		// Dying adds a [Dead] suffix to the name, moves the zombie to layer 0, ends attack mode
		// and disables its agent. 1.6 s later it is counted, scored and destroyed.
		Assert.Equal("ZombieRegular[Dead] 0 False False", string.Join(" ", Zombie.name, Zombie.gameObject.layer, Zombie.AttackMode, Zombie.GetComponent<NavMeshAgent>().enabled));
		Scenes.Run(1.6f);
		Assert.Equal(1, Mode.ZombiesKilled);
		Assert.Equal("1 Zombies Left", Game.Text("ZombiesLeftText"));
		Assert.Equal(Points + " Points", Game.Text("PointsText"));
		Assert.Null(GameObject.Find("ZombieRegular[Dead]"));
	}

	[Fact]
	public void AZombieWithDropZombieLeavesAnItemBelowIt ()
	{
		Game.Open("test");
		ZombieRegular Zombie = Game.FaceZombie(-8);
		Zombie.TakeDamage(0, 3);
		Scenes.Run(1.6f);
		GameObject Dropped = GameObject.Find("9mm Ammo Box(Clone)");
		// The drop sits 0.35 below the zombie's y and carries the Item tag.
		Assert.Equal(Zombie.transform.position.y - 0.35f, Dropped.transform.position.y);
		Assert.Equal("Item", Dropped.tag);
	}

	/// <summary>
	/// Clones the scene's zombie at z -30 and kills it at once, since 10 damage exceeds the clone's
	/// 3 HP.
	/// </summary>
	private static void Kill ()
	{
		((GameObject)Object.Instantiate(GameObject.Find("ZombieRegular"), new Vector3(0, 0, -30), Quaternion.identity)).GetComponent<ZombieRegular>().TakeDamage(0, 10);
	}

	[Fact]
	public void KillTotalsReachTheLeaderboardAndEachMilestoneWhenSignedIn ()
	{
		Game.Open("test");
		// Each milestone is reached by setting the stored total one below it and killing once. The
		// total, the kill leaderboard and the matching achievement at 100 must then agree.
		foreach (int Milestone in new int[] { 1, 10, 25, 50, 100, 250, 500 })
		{
			PlayerPrefs.SetInt("ZombieKillsTotal", Milestone - 1);
			Kill();
			Assert.Equal(Milestone, PlayerPrefs.GetInt("ZombieKillsTotal"));
			Assert.Equal(Milestone, PlayGamesPlatform.Instance.Scores[UndeadThreatResources.leaderboard_zombie_kills]);
			Assert.Equal(100, PlayGamesPlatform.Instance.Progress[Milestone == 1 ? "ACHIEVEMENT_FIRST_KILL_ID" : "ACHIEVEMENT_" + Milestone + "_KILLS_ID"]);
		}
		// A 501st kill adds no progress entry, so only the seven milestone achievements exist.
		Kill();
		Assert.Equal(7, PlayGamesPlatform.Instance.Progress.Count);
	}

	[Fact]
	public void KillsAreCountedButNotReportedWhenSignedOut ()
	{
		// When signed out, kills still raise the stored total, but the score and progress tables
		// stay empty.
		Game.Open("test", SignedIn: false);
		Kill();
		Kill();
		Assert.Equal(2, PlayerPrefs.GetInt("ZombieKillsTotal"));
		Assert.Empty(PlayGamesPlatform.Instance.Scores);
		Assert.Empty(PlayGamesPlatform.Instance.Progress);
	}
}
