/*
 * Builds each scene in code when SceneManager reports it loaded. LayOut matches the scene name and
 * calls a builder, which creates GameObjects with the names, tags and fields that the game scripts
 * look up. Open subscribes LayOut before loading, so the objects already exist in the frames where
 * the loaded scripts start. Builders are composed from small helpers. Make places an object on the
 * x-z plane, Add puts a component on it, Label and Panel give texts and closed windows, Body gives
 * collidable objects, and Zombie, Item and Door add game pieces on top. Set fills fields by name
 * where the type is generic.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Lays out each scene that the scripts load by name, in place of the scene files: every object with the name,
/// tag, layer and components that the scripts look up. Art is a blank placeholder.
/// </summary>
public static class Scenes
{
	/// <summary>
	/// This is 30 frames per second, so Run(1) runs 30 frames.
	/// </summary>
	public const float FrameLength = 1f / 30;

	/// <summary>
	/// Loads the scene as the engine would, then runs the frames that lay it out and start it.
	/// </summary>
	public static void Open (string Name)
	{
		// Removing before adding keeps exactly one subscription across repeated Opens. Loads
		// started by the scripts themselves, such as the story mode button loading "test", are
		// laid out too.
		SceneManager.sceneLoaded -= LayOut;
		SceneManager.sceneLoaded += LayOut;
		SceneManager.LoadScene(Name);
		Loop.Frame(FrameLength);
		Loop.Frame(FrameLength);
	}

	/// <summary>
	/// Runs frames of FrameLength for that many seconds, while the game plays.
	/// </summary>
	public static void Run (float Seconds)
	{
		// Seconds round to the nearest frame count. Run(0.9f) runs 27 frames and Run(0.2f) runs 6,
		// while anything under half a frame, or negative, runs none.
		for (int Frame = (int)Math.Round(Seconds / FrameLength); Frame > 0 && Application.isPlaying; Frame--)
		{
			Loop.Frame(FrameLength);
		}
	}

	/// <summary>
	/// A scene name not listed here gets no objects.
	/// </summary>
	public static void LayOut (Scene Loaded)
	{
		switch (Loaded.name)
		{
		case "MainMenu":
			MainMenu();
			break;
		case "test":
			Story();
			break;
		case "Arcade":
			WaveMode<ArcadeModeManager, UpgradePlayer>("[ArcadeModeManager]");
			// Four spawners sit 12 units out on each side of the origin. The fast zombie has 1 HP
			// and speed 5, and the resistant one has 15 HP and speed 1.5. The flag set goes on the
			// prefab's ZombieRegular that Spawner returns.
			Spawner<SpawnZone, ArcadeZombie>("Spawner", 0, 12, 3, 2).isArcade = true;
			Spawner<SpawnZone, ArcadeZombie>("Spawner", 0, -12, 3, 2).isArcade = true;
			Spawner<SpawnZoneFast, ArcadeFastZombie>("SpawnerFast", 12, 0, 1, 5).isArcade = true;
			Spawner<SpawnZoneResistant, ArcadeZombieResistant>("SpawnerResistant", -12, 0, 15, 1.5f).isArcade = true;
			break;
		case "BigZombie":
			WaveMode<BigZombieModeManager, UpgradePlayerBigZombie>("[BigZombieModeManager]");
			// The BigZombie map has two resistant spawners, north and south, each with 8 HP
			// zombies.
			Spawner<SpawnZoneResistant, ArcadeZombieResistant>("SpawnerResistant", 0, 12, 8, 1.5f).isBigZombieMode = true;
			Spawner<SpawnZoneResistant, ArcadeZombieResistant>("SpawnerResistant", 0, -12, 8, 1.5f).isBigZombieMode = true;
			break;
		}
	}

	private static void MainMenu ()
	{
		Add<AudioSource>("[SOUNDBUTTON]");
		Add<InitMenu>("[Menu]").OnlineText = Label("OnlineText");
		TranslationMenu Labels = Add<TranslationMenu>("[Translation System]");
		Labels.gameObject.AddComponent<LanguageSettings>();
		// Both arrays are sized to the eight button labels assigned below, and their entries are
		// left null here.
		Labels.English = new string[8];
		Labels.Spanish = new string[8];
		Labels.StoryMode = Label("StoryModeButton");
		Labels.ArcadeMode = Label("ArcadeModeButton");
		Labels.Achievements = Label("AchievementsButton");
		Labels.Leaderboards = Label("LeaderboardsButton");
		Labels.Options = Label("OptionsButton");
		Labels.Credits = Label("CreditsButton");
		Labels.Quit = Label("QuitButton");
		Labels.Language = Label("LanguageButton");
		RetrieveDataFromServer News = Add<RetrieveDataFromServer>("[News]");
		// The feed address comes from NEWS_FEED_URL when that is set, otherwise from the
		// component's own default.
		News.NewsFeedURL = Environment.GetEnvironmentVariable("NEWS_FEED_URL") ?? News.NewsFeedURL;
		News.NewsFeedImage = new string[5];
		// Tab1o is a plain active object while Tabs 2 to 4 are closed panels, so the first tab
		// starts open.
		News.Download = Make("Download");
		News.Tab1o = Make("Tab1");
		News.Tab2o = Panel("Tab2");
		News.Tab3o = Panel("Tab3");
		News.Tab4o = Panel("Tab4");
		News.ContentTab1 = Label("Tab1Content");
		News.ImageTab2 = Add<Image>("Tab2Image", News.Tab2o);
		News.ImageTab3 = Add<Image>("Tab3Image", News.Tab3o);
		News.ImageTab4 = Add<Image>("Tab4Image", News.Tab4o);
		News.TitleTab1 = Label("Tab1Button");
		News.TitleTab2 = Label("Tab2Button");
		News.TitleTab3 = Label("Tab3Button");
		News.TitleTab4 = Label("Tab4Button");
		// Each tab button is its title label's own object.
		News.Tab1b = News.TitleTab1.gameObject;
		News.Tab2b = News.TitleTab2.gameObject;
		News.Tab3b = News.TitleTab3.gameObject;
		News.Tab4b = News.TitleTab4.gameObject;
	}

	private static void Story ()
	{
		Player(false);
		GiveItemOnStart Handgun = Add<GiveItemOnStart>("[GiveHandgun]");
		// The givers hand out item 5 once and item 1 twelve times. The tests read these back as
		// Handgun 1 and 9mm Ammo 12.
		Handgun.ID = 5;
		Handgun.Quantity = 1;
		GiveItemOnStart Ammo = Add<GiveItemOnStart>("[GiveAmmo]");
		Ammo.ID = 1;
		Ammo.Quantity = 12;
		// The dropped box starts inactive so it does not lie on the map. The first zombie's
		// DropZombie holds it as its item.
		GameObject Dropped = Item("9mm Ammo Box", 0, 0, ItemScript.ItemType.AmmoPistol, 1, 10);
		Dropped.SetActive(false);
		Zombie(Body("ZombieRegular", "Untagged", 0, -20), 3, 2).gameObject.AddComponent<DropZombie>().Item = new GameObject[] { Dropped };
		Zombie(Body("ZombieRegular", "Untagged", 15, -25), 3, 2);
		// The pickable and examinable pieces ring the player's start at the origin: kit (0,2),
		// ammo (2,0), key (-2,0), board (2,2), diary (-2,2), library door (2,-2) and exit door
		// (-2,-2). The tests face the player toward these directions.
		Item("Small Health Kit", 0, 2, ItemScript.ItemType.Health, 2, 1);
		// With Amount 0 and a random range of 5 to 11, the pickup test expects an amount from 5 to
		// 10.
		ItemScript Box = Item("9mm Ammo Box", 2, 0, ItemScript.ItemType.AmmoPistol, 1, 0).GetComponent<ItemScript>();
		Box.RandomAmount = true;
		Box.RandomMin = 5;
		Box.RandomMax = 11;
		// The key's ID 7 is the ID that the library door below asks for.
		Item("Library Key", -2, 0, ItemScript.ItemType.ItemIDLocal, 7, 1);
		ExaminableObject Board = Body("Notice Board", "Examinable", 2, 2).AddComponent<ExaminableObject>();
		Board.gameObject.AddComponent<AudioSource>();
		Board.Emitter = "Notice";
		Board.Content = "The library is closed until further notice.";
		Board.PlaySound = true;
		BookRead Diary = Body("Diary", "Examinable", -2, 2).AddComponent<BookRead>();
		Diary.Emitter = new string[] { "Diary", "Diary", "Diary" };
		Diary.Content = new string[] { "Day 1: They came at night.", "Day 2: The key is in the hall.", "Day 3: Do not open the library." };
		// Content0 shows while the key is missing and Content1 once it fits. RemoveItem takes the
		// key.
		PhasedDoor Library = Door("Library Door", 2, -2, 7, "It is locked. The library key must be around.", "The key fits.");
		Library.RemoveItem = true;
		Library.PlaySoundCase1 = true;
		Library.DoorTypeOfTeleport = PhasedDoor.TypeOfTeleport.Local;
		// The test expects the player at z 40 after entering, which is this target's position.
		Library.TeleportToLocal = Make("[LibraryInside]", null, 0, 40);
		// The exit door asks for item 5, the same ID as the handgun given at the start.
		PhasedDoor Exit = Door("Exit Door", -2, -2, 5, "I won't go out unarmed.", "Ready to go.");
		Exit.DoorTypeOfTeleport = PhasedDoor.TypeOfTeleport.Map;
		Exit.TeleportToMap = "MainMenu";
		Add<FadeScript>("[FadeObject]").gameObject.AddComponent<Animation>();
		// A trigger of radius 1 at (0,-8) toggles the Building at (6,-8).
		Collider Area = Add<Collider>("BuildingTrigger", null, 0, -8);
		Area.isTrigger = true;
		Area.radius = 1;
		Area.gameObject.AddComponent<Trigger>().AffectedObject = Make("Building", null, 6, -8);
	}

	private static void Player (bool Arcade)
	{
		// These are sound sources that the scripts look up by object name.
		foreach (string Sound in new string[] { "[Gun]", "[Knife]", "[ReloadSound]", "[PickupItemSound]", "[Box]", "[MaleGrunt1]", "[ZombieDamage]", "[ZombieDamage2]", "[BodyFall]" })
		{
			Add<AudioSource>(Sound);
		}
		// All of the player's scripts share [PlayerObject], which sits at the origin.
		InventoryManager Inventory = Add<InventoryManager>("[PlayerObject]");
		GameObject Player = Inventory.gameObject;
		ItemList Items = Player.AddComponent<ItemList>();
		PlayerShooting Shooting = Player.AddComponent<PlayerShooting>();
		PlayerMovement Movement = Player.AddComponent<PlayerMovement>();
		ObjectPicker Picker = Player.AddComponent<ObjectPicker>();
		Player.AddComponent<AudioSource>();
		Add<Animation>("[PlayerModel]", Player).gameObject.AddComponent<Collider>();
		// Each icon is a blank 1x1 sprite named from ItemList.ItemNames, or "Icon" plus its index
		// past the end of that list. Tests compare these names.
		for (int Icon = 0; Icon < Items.ItemIcons.Length; Icon++)
		{
			Items.ItemIcons[Icon] = Sprite.Create(new Texture2D(1, 1), new Rect(0, 0, 1, 1), new Vector2(0.5f, 0.5f), 100);
			Items.ItemIcons[Icon].name = Icon < ItemList.ItemNames.Length ? ItemList.ItemNames[Icon] : "Icon" + Icon;
		}
		Inventory.SlotGameObject = new GameObject[8];
		// There are eight slots, Slot1 to Slot8, each starting as "Empty" with icon 0 and quantity
		// "00".
		for (int Slot = 0; Slot < 8; Slot++)
		{
			ItemProperties Properties = Add<ItemProperties>("Slot" + (Slot + 1));
			Properties.ItemName = "Empty";
			Properties.ItemSprite = Properties.gameObject.AddComponent<Image>();
			Properties.ItemSprite.sprite = Items.ItemIcons[0];
			Properties.QuantityText = Properties.gameObject.AddComponent<Text>();
			Properties.QuantityText.text = "00";
			Inventory.SlotGameObject[Slot] = Properties.gameObject;
		}
		Movement.MoveSpeed = 5;
		// 20 HP is the cap that the healing tests expect.
		Movement.HP = 20;
		Movement.isArcade = Arcade;
		Movement.HPText = Add<TextMesh>("HPText", Player);
		Movement.CursorObject = Make("Cursor");
		Movement.CursorItemObject = Make("CursorItem");
		Movement.WalkButton = Add<Image>("WalkButton");
		Movement.AimButton = Add<Image>("AimButton");
		Shooting.BulletText = Label("BulletText");
		Shooting.BulletLoadsText = Label("BulletLoadsText");
		Shooting.ShootButton = Add<Button>("ShootButton");
		Shooting.ReloadButton = Add<Button>("ReloadButton");
		Shooting.ChangeWeaponButton = Add<Button>("ChangeWeaponButton");
		Picker.PickButton = Add<Button>("PickButton");
		InventoryIcons Use = Add<InventoryIcons>("[UseWindow]");
		Use.UseItemWindow = Panel("UseItemWindow");
		Use.ItemToUse = Label("ItemToUse", Use.UseItemWindow);
		Use.ItemIcon = Add<Image>("ItemIcon", Use.UseItemWindow);
		NoticeWindow Notice = Add<NoticeWindow>("[NoticeWindow]");
		Notice.NoticeWindowObject = Panel("NoticePanel");
		Notice.EmitterText = Label("NoticeEmitter", Notice.NoticeWindowObject);
		Notice.ContentText = Label("NoticeContent", Notice.NoticeWindowObject);
		Add<PauseMenu>("[PauseMenu]").PauseMenuObject = Panel("PausePanel");
	}

	/// <summary>
	/// A wave map: the player, the mode manager with its texts and sound, its shop in a closed window, and the
	/// scoreboard. Manager and shop are joined by the field names that both modes share.
	/// </summary>
	private static void WaveMode<TManager, TShop> (string Name) where TManager : MonoBehaviour, new() where TShop : MonoBehaviour, new()
	{
		Player(true);
		TManager Manager = Add<TManager>(Name);
		Manager.gameObject.AddComponent<AudioSource>();
		GameObject Window = Panel("ShopWindow");
		// Set goes by field name because TManager and TShop are generic. Both mode managers and
		// shops must declare these names, or Set throws.
		Set(Manager, "ShopWindow", Window);
		TShop Shop = Window.AddComponent<TShop>();
		foreach (string Field in new string[] { "PointsText", "WaveText", "ZombiesLeftText" })
		{
			Set(Manager, Field, Label(Field));
		}
		foreach (string Field in new string[] { "RefillAmmo", "RefillHP", "DamageUp", "CadencyUp", "CapacityUp" })
		{
			Set(Shop, Field, Add<Button>(Field, Window));
		}
		foreach (string Field in new string[] { "DamageText", "CadencyText", "CapacityText", "PointText" })
		{
			Set(Shop, Field, Label(Field, Window));
		}
		// These are parallel tables with one cost and one value per level: 8 damage levels, 10
		// cadency levels and 8 capacity levels.
		Set(Shop, "CostDamage", new int[] { 400, 800, 1200, 1600, 2000, 2400, 2800, 3200 });
		Set(Shop, "DamageValueLvl", new int[] { 2, 3, 4, 5, 6, 7, 8, 9 });
		Set(Shop, "CostCadency", new int[] { 300, 600, 900, 1200, 1500, 1800, 2100, 2400, 2700, 3000 });
		Set(Shop, "CadencyValueLvl", new float[] { 0.45f, 0.4f, 0.35f, 0.3f, 0.25f, 0.2f, 0.15f, 0.1f, 0.05f, 0.05f });
		Set(Shop, "CostCapacity", new int[] { 500, 1000, 1500, 2000, 2500, 3000, 3500, 4000 });
		Set(Shop, "CapacityValueLvl", new int[] { 6, 8, 10, 12, 14, 16, 18, 20 });
		ScoreboardArcade Board = Add<ScoreboardArcade>("[ScoreBoard]");
		Board.ScoreBoardObject = Panel("ScoreBoardPanel");
		Board.TotalPointsObject = Label("TotalPoints", Board.ScoreBoardObject);
		Board.ZombiesKilledObject = Label("ZombiesKilled", Board.ScoreBoardObject);
	}

	/// <summary>
	/// A spawn zone tagged Tag, holding an inactive prefab zombie of class TZombie that chases the player from
	/// anywhere on the map.
	/// </summary>
	private static ZombieRegular Spawner<TZone, TZombie> (string Tag, float x, float z, int HP, float Speed) where TZone : MonoBehaviour, new() where TZombie : MonoBehaviour, new()
	{
		TZone Zone = Add<TZone>(Tag, null, x, z);
		// The zone's object gets the tag as both its name and its tag.
		Zone.gameObject.tag = Tag;
		// The prefab carries TZombie, and then ZombieRegular from Zombie.
		GameObject Prefab = Body(typeof(TZombie).Name, "Untagged", x, z);
		Prefab.AddComponent<TZombie>();
		Prefab.SetActive(false);
		ZombieRegular Zombie = Scenes.Zombie(Prefab, HP, Speed);
		Zombie.RadiusDistance = 100;
		foreach (string Field in new string[] { "RegularZombie", "FastZombie", "ResistantZombie" })
		{
			// Zone types name their prefab field differently. The null check skips the names that
			// a zone lacks, so each zone gets the prefab in whichever field it has.
			Zone.GetType().GetField(Field)?.SetValue(Zone, Prefab);
		}
		return Zombie;
	}

	private static ZombieRegular Zombie (GameObject Body, int HP, float Speed)
	{
		// The agent's speed is the zombie's move speed, and the sound and animation components sit
		// on the same object.
		Body.AddComponent<NavMeshAgent>().speed = Speed;
		Body.AddComponent<Animation>();
		Body.AddComponent<AudioSource>();
		ZombieRegular Zombie = Body.AddComponent<ZombieRegular>();
		Zombie.HP = HP;
		return Zombie;
	}

	private static GameObject Item (string Name, float x, float z, ItemScript.ItemType Type, int ID, int Amount)
	{
		// Items are tagged "Item" and examinable objects "Examinable". Both go through Body.
		ItemScript Item = Body(Name, "Item", x, z).AddComponent<ItemScript>();
		Item.TypeOfItem = Type;
		Item.ItemID = ID;
		Item.Amount = Amount;
		return Item.gameObject;
	}

	private static PhasedDoor Door (string Name, float x, float z, int ItemID, string Content0, string Content1)
	{
		PhasedDoor Door = Body(Name, "Examinable", x, z).AddComponent<PhasedDoor>();
		Door.gameObject.AddComponent<AudioSource>();
		Door.ItemID = ItemID;
		// Both door phases speak as "Me".
		Door.Emitter0 = Door.Emitter1 = "Me";
		Door.Content0 = Content0;
		Door.Content1 = Content1;
		return Door;
	}

	/// <summary>
	/// An object that the player's aim can meet: on layer 8, with a collider.
	/// </summary>
	private static GameObject Body (string Name, string Tag, float x, float z)
	{
		GameObject Made = Add<Collider>(Name, null, x, z).gameObject;
		Made.tag = Tag;
		Made.layer = 8;
		return Made;
	}

	private static void Set (object Target, string Field, object Value)
	{
		// Only public instance fields are found. A missing name makes GetField return null, and
		// the call throws.
		Target.GetType().GetField(Field).SetValue(Target, Value);
	}

	private static Text Label (string Name, GameObject Parent = null)
	{
		return Add<Text>(Name, Parent);
	}

	private static GameObject Panel (string Name)
	{
		GameObject Made = Make(Name);
		// Inactive from the start, so the window is closed until a script opens it.
		Made.SetActive(false);
		return Made;
	}

	private static T Add<T> (string Name, GameObject Parent = null, float x = 0, float z = 0) where T : Component, new()
	{
		return Make(Name, Parent, x, z).AddComponent<T>();
	}

	private static GameObject Make (string Name, GameObject Parent = null, float x = 0, float z = 0)
	{
		GameObject Made = new GameObject(Name);
		// Height is always 0, so x and z place every object on the ground plane.
		Made.transform.position = new Vector3(x, 0, z);
		if (Parent != null)
		{
			Made.transform.SetParent(Parent.transform);
		}
		return Made;
	}
}
