/*
 * Maps each scene name to a builder that Engine.Step calls through Application.loader while
 * Engine.loading is set, so no Awake or OnEnable runs until the whole scene exists. Builders use
 * Make for plain objects, Hidden for inactive ones, Text for TextMesh labels and Button for tagged
 * collider objects that Program's click, touch and drag commands find by tag. The static hud is
 * shared state that HudCamera sets, so a builder must call HudCamera before any helper that
 * defaults to the HUD as parent. Objects from Engine.Prefab stay out of the scene and are filled
 * in like live ones, for Instantiate to copy later.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// Builds each scene in code, as the engine would from its scene file: the objects, names, tags,
/// box colliders and inspector fields the scripts use, with blank placeholders for art. The HUD
/// sits 1000 units above the world, a unit a pixel before its camera.
/// </summary>
public static class Scenes
{
	/// <summary>
	/// StoreGuns builds nothing, so loading it leaves an empty scene.
	/// </summary>
	public static readonly Dictionary<string, Action> All = new Dictionary<string, Action>
	{
		{ "MainMenu", MainMenu },
		{ "LevelSelection", LevelSelection },
		{ "Store1", Store1 },
		{ "StoreGuns", () => { } },
		{ "Scene1", Gameplay },
		{ "Scene2", Gameplay },
		{ "Scene3", Gameplay },
		{ "Samples", Samples }
	};

	/// <summary>
	/// The popups, prompts, icons and other objects the screen print tells when showing.
	/// </summary>
	public static readonly HashSet<string> Watched = new HashSet<string>(new[]
	{
		"HealthPackItem", "AirStrikeItem", "HealthKitConfirmationPopup", "AirStrikeConfirmationPopup", "NotEnoughCoinsPopup",
		"ReloadText", "Gun1Icon", "Gun2Icon", "Gun3Icon", "Zombie", "BloodSplatter", "Blast"
	}.Concat(Enumerable.Range(1, 10).Select(i => "Lock" + i)));

	/// <summary>
	/// Never reset between scenes: MainMenu and Samples skip HudCamera, so there it still refers to
	/// the previous scene's removed HUD.
	/// </summary>
	static GameObject hud;

	static GameObject Make(string name, float x = 0, float y = 0, float z = 0, GameObject parent = null)
	{
		GameObject made = new GameObject(name);
		made.transform.parent = parent?.transform;
		// The position is local, so a child's offset is added to its parent's: a buy button at (0,
		// 100) sits 100 above its item.
		made.transform.localPosition = new Vector3(x, y, z);
		return made;
	}

	static GameObject Hidden(string name, GameObject parent = null)
	{
		// SetActive(false) runs no life cycle while the scene is loading, and Step later starts
		// only active roots and active children, so these objects get no Awake until they are
		// shown.
		GameObject made = Make(name, 0, 0, 0, parent ?? hud);
		made.SetActive(false);
		return made;
	}

	static TextMesh Text(string name) => Make(name, 0, 0, 0, hud).AddComponent<TextMesh>();

	/// <summary>
	/// A HUD button of 80 by 80 pixels at (x, y) pixels from the screen's centre.
	/// </summary>
	static GameObject Button(string tag, float x, float y, GameObject parent = null, float width = 80)
	{
		// The name and the tag are the same, so Program's commands and the scripts' raycast checks
		// can use either one.
		GameObject button = Make(tag, x, y, 0, parent ?? hud);
		button.tag = tag;
		// The 1-unit depth is enough, because the HUD camera's rays run straight along z through
		// the button's plane.
		button.AddComponent<BoxCollider>().size = new Vector3(width, 80, 1);
		return button;
	}

	static Camera HudCamera()
	{
		// The camera ends up at world (0, 1000, -10) with no rotation, so a HUD point (x, y) maps
		// to screen (x + 480, y + 320): BackButton at (-400, 250) is clicked at (80, 570).
		hud = Make("HUD", 0, 1000, 0);
		GameObject camera = Make("HudCamera", 0, 0, -10, hud);
		// Camera.main finds the camera by this tag, and Program places every click and touch with
		// it.
		camera.tag = "MainCamera";
		return camera.AddComponent<Camera>();
	}

	static void MainMenu()
	{
		Make("Zombie").AddComponent<ZombieRotation_MainMenu>();
	}

	static void LevelSelection()
	{
		HudCamera();
		TopMenu menu = Make("TopMenu").AddComponent<TopMenu>();
		menu.playerCoinsText = Text("Coins");
		menu.levelsCountText = Text("Levels");
		// Lock1 to Lock10 are also Watched names, so the screen print shows which locks are still
		// active.
		menu.disableBlocks = new GameObject[10];
		for(int i = 0; i < 10; i++)
		{
			menu.disableBlocks[i] = Make("Lock" + (i + 1), 0, 0, 0, hud);
		}
	}

	static void Store1()
	{
		Camera camera = HudCamera();
		Store1Controller store = Make("Store1Controller").AddComponent<Store1Controller>();
		store.hudCamera = camera;
		store.airStrikePriceText = Text("AirStrikePrice");
		store.airStrikeBuyQuantityText = Text("AirStrikeBuyQuantity");
		store.healthPackPriceText = Text("HealthPackPrice");
		store.healthPackBuyQunatityText = Text("HealthPackBuyQuantity");
		store.playerHealthPackCountText = Text("PlayerHealthPackCount");
		store.playerAirStrikeCountText = Text("PlayerAirStrikeCount");
		store.healthPackGameObject = Make("HealthPackItem", 0, 0, 0, hud);
		store.airStrikeGameObject = Make("AirStrikeItem", 0, 0, 0, hud);
		// Each buy button is a child of its item, so hiding the item also takes its button out of
		// tag searches and raycasts.
		Button("Buy_HealthKitButton", 0, 100, store.healthPackGameObject);
		Button("Buy_AirStrikeButton", 0, 100, store.airStrikeGameObject);
		Button("BackButton", -400, 250);
		Button("HeathKitButton_StoreMenu", -300, 0);
		Button("AirStrikeButton_StoreMenu", -300, -100);
		Button("GunsButton_StoreMenu", -300, -200);
		store.healthKitConfirmationPopup = Hidden("HealthKitConfirmationPopup");
		store.airStrikeConfirmationPopup = Hidden("AirStrikeConfirmationPopup");
		store.notEnoughCoinsPopup = Hidden("NotEnoughCoinsPopup");
		// Both popups give their buttons the same YesButton and NoButton tags. While a popup is
		// hidden its buttons are inactive and cannot be found, so only the shown popup's buttons
		// can be clicked.
		foreach(GameObject popup in new[] { store.healthKitConfirmationPopup, store.airStrikeConfirmationPopup })
		{
			Button("YesButton", 100, 0, popup);
			Button("NoButton", 200, 0, popup);
		}
		// The bar is 600 wide and sits near the bottom, at screen y 320 - 280 = 40; the screen
		// print reports its x.
		Button("BottomDescriptionBar", 0, -280, null, 600).AddComponent<StoreBottomBarSmoothMovement>().hudCamera = camera;
	}

	static void Gameplay()
	{
		Make("LevelController").AddComponent<LevelController>();
		Make("EventBroadcaster").AddComponent<EventBroadcaster>();
		Make("UI_InputManager").AddComponent<UI_InputManager>().hudCamera = HudCamera();
		string[] buttons = { "FireButtonStriker", "SwapGunButton", "PauseButton", "AirStrikeButton", "HealthKitButton", "RetryButton", "ContinueButton", "HomeButton", "ResumeButton" };
		for(int i = 0; i < buttons.Length; i++)
		{
			// One row at y -250, 100 apart: FireButtonStriker at x -400 up to ResumeButton, the
			// ninth, at x 400.
			Button(buttons[i], -400 + 100 * i, -250);
		}

		BulletsCountTextScript bullets = Make("BulletsCountTextScript").AddComponent<BulletsCountTextScript>();
		bullets.bulletsCountContainer = Make("BulletsCountContainer", 0, 0, 0, hud);
		bullets.bulletCountText = Text("BulletCount");
		bullets.reloadTextAnimation = Hidden("ReloadText");
		Make("Crosshair", 0, 0, 0, hud).AddComponent<Crosshair>();
		Make("EnemiesCounterScript").AddComponent<EnemiesCounterScript>().enemyCounterText = Text("EnemyCounter");

		SwapGunIconsScript icons = Make("SwapGunIconsScript").AddComponent<SwapGunIconsScript>();
		icons.swapGunContainer = Make("SwapGunContainer", 0, 0, 0, hud);
		icons.swapGunContainer.AddComponent<SpriteRenderer>();
		icons.swapGunContainer_Disabled = new Sprite { name = "SwapGunContainer_Disabled" };
		icons.gun1_icon = Make("Gun1Icon", 0, 0, 0, icons.swapGunContainer);
		icons.gun2_icon = Hidden("Gun2Icon", icons.swapGunContainer);
		icons.gun3_icon = Hidden("Gun3Icon", icons.swapGunContainer);

		AirStrikeScript airStrike = Make("AirStrikeScript").AddComponent<AirStrikeScript>();
		// Five strike points 20 units ahead, at x -8, -4, 0, 4 and 8.
		airStrike.airStrikePositionsGameObject = Make("AirStrikePositions", 0, 0, 20);
		for(int i = 0; i < 5; i++)
		{
			Make("AirStrikePosition", 4 * i - 8, 0, 0, airStrike.airStrikePositionsGameObject);
		}
		// The prefab's components are set up here, because Instantiate copies components with
		// their field values.
		airStrike.blast_prefab = Engine.Prefab("Blast");
		airStrike.blast_prefab.AddComponent<ParticleSystem>();
		airStrike.blast_prefab.AddComponent<Renderer>();
		airStrike.blast_prefab.AddComponent<ZIndex>().order = 5;
		airStrike.blast_prefab.AddComponent<ZN_destroyThisTimed>();

		GameObject player = Make("First Person Controller", 0, 1, 0);
		Make("Spawner", 0, 0, 0, player);
		// One zombie is placed 2 units in front of the player at the start.
		Zombie(Make("Zombie", 0, 1, 2));
		// The spawner's template is built by the same Zombie helper, so every spawned copy carries
		// the collider, Animation, ZombieHandler and its own blood prefab.
		Make("ZN_ZombieCreator", 0, 1, 40).AddComponent<ZN_ZombieCreator>().createThis = new[] { Zombie(Engine.Prefab("Zombie")) };
	}

	static GameObject Zombie(GameObject zombie)
	{
		zombie.AddComponent<BoxCollider>().size = new Vector3(1, 2, 1);
		zombie.AddComponent<Animation>();
		// Each call makes its own blood prefab, so the placed zombie and the spawner's template do
		// not share one.
		GameObject blood = Engine.Prefab("BloodSplatter");
		blood.AddComponent<ZN_destroyThisTimed>();
		zombie.AddComponent<ZombieHandler>().bloodSplatterPrefab = blood;
		return zombie;
	}

	static void Samples()
	{
		Make("MoveSample").AddComponent<MoveSample>();
		Make("RotateSample").AddComponent<RotateSample>();
		Make("SampleInfo").AddComponent<SampleInfo>();
		GameObject target = Make("RotationTarget", 0, 5, 0);
		Make("TestRotation").AddComponent<TestRotation>().target = target.transform;
	}
}
