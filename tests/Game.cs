/*
 * Builds the test host's levels and gives the tests short ways to drive them by object name. Start
 * resets static game state and registers ten named levels with Host, each paired with a method
 * that builds that level's objects. Several builders here attach a scene controller component and
 * hand it child objects, buttons and pickers whose clicks are sent as named messages to that
 * controller. Load calls Start so every test begins from the same reset state, then loads a level
 * and runs one frame; Find, Click, Alpha and Level then act on the running level or read the
 * host's log.
 */
using System.Linq;
using Soomla.Store;
using UnityEngine;
using static Scenes;

/// <summary>
/// The game's levels in build order: the scenes that the example builds, and here the others, made
/// as the scripts find them. Each test starts the game afresh.
/// </summary>
public static class Game
{
	/// <summary>
	/// One collection shared by every built sprite: pickers give the free item sprite 1 and the
	/// locked item sprite 2, while Plate, Shade and Straw start on sprite 0, which the picker tests
	/// read as item_1 and, after a free pick, item_2.
	/// </summary>
	public static readonly tk2dSpriteCollectionData Sprites = new tk2dSpriteCollectionData ("item_1", "item_2", "item_7", "SCREEN5_SHAKE_ANIM_4");

	/// <summary>
	/// These fields are static and outlive a test, so they are reset here rather than trusted from
	/// the previous test.
	/// </summary>
	public static void Start ()
	{
		ConsoliAds.Instance.rewardedVideoAvailable = false;
		// With this false a buy click only logs a request and leaves the lock in place; the
		// purchase theory sets it true after Load, because Load runs Start and would reset it.
		SoomlaStore.purchasesGoThrough = false;
		// global:: is needed because inside this class the bare name Store_Scene means the builder
		// method below, not the scene type.
		global::Store_Scene.item_Number = 0;
		// The levels are listed in build order, so Splash is index 0 and MainMenu index 1, which
		// the menu tests load by number. Names qualified with Scenes come from that class; bare
		// names resolve to this class's builders, which take precedence over the static import.
		Host.Start (("Splash", Scenes.Splash), ("MainMenu", Scenes.MainMenu), ("Egg_Fried", Scenes.Egg_Fried),
			("Making_Bread", Scenes.Making_Bread), ("Making_Dough", Making_Dough), ("Select_Plates", Select_Plates),
			("Making_Shake", Making_Shake), ("Shake_Add_In_Glass", Shake_Add_In_Glass), ("Final_Scene", Final_Scene),
			("Store_Scene", Store_Scene));
	}

	/// <summary>
	/// Starts the game afresh at the level and runs its first frame.
	/// </summary>
	public static void Load (string level)
	{
		// Resetting first keeps one test's purchases, ads or store index from leaking into the
		// next.
		Start ();
		Host.Load (level);
		// One frame lets the level's start-up code run before the test inspects it.
		Host.Frame ();
	}

	/// <summary>
	/// The name of the level loaded last.
	/// </summary>
	public static string Level { get { return Host.Log.Last (l => l.Contains (" loaded: ")).Split (": ") [1]; } }

	/// <summary>
	/// The tests expect null for objects that are hidden or destroyed, as in Assert.Null on
	/// Btn_restore or on a picker after a free pick.
	/// </summary>
	public static GameObject Find (string name)
	{
		return GameObject.Find (name);
	}

	/// <summary>
	/// Waiting after the click gives timed effects a chance to finish; for example,
	/// Click("Btn_Jug", 0.3f) clicks and then runs the host for 0.3 s, while the default of 0 runs
	/// no extra time.
	/// </summary>
	public static void Click (string name, float thenWait = 0)
	{
		Host.Click (Find (name));
		Host.Run (thenWait);
	}

	public static float Alpha (string name)
	{
		return Find (name).GetComponent<tk2dSprite> ().color.a;
	}

	/// <summary>
	/// The object comes from Make at (x, y), under parent when one is given, and gets a tk2dSprite
	/// from the shared collection showing spriteId.
	/// </summary>
	public static GameObject Sprite (string name, float x, float y, int spriteId, GameObject parent = null)
	{
		GameObject g = Make (name, x, y, parent);
		tk2dSprite sprite = g.AddComponent<tk2dSprite> ();
		sprite.Collection = Sprites;
		sprite.spriteId = spriteId;
		return g;
	}

	/// <summary>
	/// A picker's hidden panel with a free item (tag 2) and a locked one (tag 7), each a button
	/// showing its own sprite.
	/// </summary>
	static GameObject Picker (string name, GameObject controller, string message)
	{
		// The panel sits at (0, 2) and the locked item at (1, 2), the same spot where the scene
		// builders place each lock overlay.
		GameObject panel = Make (name, 0, 2);
		// The box colliders make both items clickable.
		Sprite (name + "_2", -1, 2, 1, panel).AddComponent<BoxCollider> ();
		Sprite (name + "_7", 1, 2, 2, panel).AddComponent<BoxCollider> ();
		foreach (string tag in new[] { "2", "7" }) {
			// Lookup by name works only while the panel is still active, which is why the panel is
			// hidden only after this loop.
			GameObject item = Find (name + "_" + tag);
			item.tag = tag;
			tk2dButton button = item.AddComponent<tk2dButton> ();
			// A click sends message to the scene controller, which reads the item's tag to tell
			// the free item from the locked one.
			button.targetObject = controller;
			button.messageName = message;
		}
		// Hidden until the scene's picker button opens it.
		panel.SetActive (false);
		return panel;
	}

	static void Making_Dough ()
	{
		Basics ("spark", "egg_breaking", "blend", "completion_sound", "male_nice_job");
		GameObject controller = Make ("Making_Dough");
		Making_Dough scene = controller.AddComponent<Making_Dough> ();
		scene.Flour_In_Pan = Hidden ("Flour_In_Pan");
		scene.Sugar_In_Pan = Hidden ("Sugar_In_Pan");
		scene.Milk_In_Pan = Hidden ("Milk_In_Pan");
		scene.Egg_In_Pan = Hidden ("Egg_In_Pan");
		// Of the four tools, only the flour passes true.
		Tool ("IMG_Flour", -2, -2, controller, "On_Flour_Click", true);
		Tool ("IMG_Sugar", -0.7f, -2, controller, "On_Sugar_Click", false);
		Tool ("IMG_Milk", 0.7f, -2, controller, "On_Milk_Click", false);
		Tool ("IMG_EGG", 2, -2, controller, "On_Egg_Click", false);
		Button ("MIXER", 20, 20, controller, "On_mixer_Click");
		// The animator sits on a child of MIXER, so MIXER must exist before this Find.
		Make ("MIXER_Ani", 20, 20, Find ("MIXER")).AddComponent<tk2dSpriteAnimator> ();
		for (int i = 1; i <= 3; i++)
			Faded ("Effect" + i);
		NextAndBack (controller);
	}

	static void Select_Plates ()
	{
		Basics ("spark", "completion_sound", "male_nice_job");
		GameObject controller = Make ("Select_Plates");
		Select_Plates scene = controller.AddComponent<Select_Plates> ();
		// Sprite 0 is the starting plate that the plate test reads as item_1.
		scene.Plate = Sprite ("Plate", 0, -1, 0);
		scene.Btn_plate = Button ("Btn_plate", 0, -3, controller, "OnPlate_btn_Click");
		// The plate picker sends Select_Plate, and Plates_Locks covers its locked item's position.
		scene.Plate_Selection = Picker ("Plates", controller, "Select_Plate");
		scene.Plates_Locks = Make ("Plates_Locks", 1, 2);
		NextAndBack (controller);
	}

	static void Making_Shake ()
	{
		Basics ("spark", "egg_breaking", "pouring", "water boiling", "completion_sound", "male_nice_job");
		GameObject controller = Make ("Making_Shake");
		Making_Shake scene = controller.AddComponent<Making_Shake> ();
		scene.Machine = Make ("Machine");
		scene.Machine_Jug = Make ("Machine_Jug");
		scene.Ice_Ani = Hidden ("Ice_Ani");
		scene.Milk_Ani1 = Hidden ("Milk_Ani1");
		scene.Milk_Ani2 = Hidden ("Milk_Ani2");
		// The shake keeps its animator but starts hidden.
		scene.Shake = Sprite ("Shake", 0, 1, 0);
		scene.Shake.AddComponent<tk2dSpriteAnimator> ();
		scene.Shake.SetActive (false);
		Make ("IMG_BNANA_PIECES").AddComponent<SpriteRenderer> ().enabled = false;
		Make ("Ice").AddComponent<SpriteRenderer> ().enabled = false;
		Make ("Blade").AddComponent<tk2dSpriteAnimator> ();
		Tool ("Btn_banana", -2, -2, controller, "On_Banana_Click", true);
		Tool ("Btn_iceglass", -0.7f, -2, controller, "Add_Ics", false);
		Tool ("Btn_MIULK", 0.7f, -2, controller, "Add_Milk", false);
		Tool ("Btn_Machine", 2, -2, controller, "StartMaking_Shake", false);
		Button ("IMG_SPOON", 2, 3, controller, "SpoonEffect");
		NextAndBack (controller);
	}

	static void Shake_Add_In_Glass ()
	{
		Basics ("spark", "pouring", "male_nice_job");
		GameObject controller = Make ("Shake_Add_In_Glass");
		Shake_Add_In_Glass scene = controller.AddComponent<Shake_Add_In_Glass> ();
		// The girl starts at x = -3; the glass test expects her at x = 1.5 one second after
		// loading.
		Make ("Girl", -3, 0);
		scene.Btn_Jug = Tool ("Btn_Jug", -1.5f, -2, controller, "Btn_Jug_Click", false);
		scene.Jug_Ani = Hidden ("Jug_Ani");
		scene.Glass_Ani = Hidden ("Glass_Ani");
		Sprite ("Shade", 0, -1, 0);
		Button ("Btn_Glass", 1.5f, -2, controller, "OnGlass_Click");
		// The glass picker sends Set_Glass_Shade, which the test sees change the Shade sprite.
		scene.Glass_Selection = Picker ("Glasses", controller, "Set_Glass_Shade");
		scene.Glass_Lock = Make ("Glass_Lock", 1, 2);
		NextAndBack (controller);
	}

	static void Final_Scene ()
	{
		Basics ("completion_sound", "male_nice_job", "yum");
		GameObject controller = Make ("Final_Scene");
		Final_Scene scene = controller.AddComponent<Final_Scene> ();
		// Eating starts disabled; the final-scene test shows that clicking Btn_Eat later lets a
		// click on the scene add an Eating_Mask copy under Clone_Obj.
		controller.AddComponent<Eating> ().enabled = false;
		scene.Straw_Selection = Picker ("Straws", controller, "Select_Straw");
		scene.Side_Order_Selection = Picker ("Sides", controller, "Select_Side_Order");
		scene.Straw_Lock = Make ("Straw_Lock", 1, 2);
		scene.Side_obj_Lock = Make ("Side_obj_Lock", 1, 2);
		Sprite ("Straw", 0, 0, 0);
		Make ("Shake", -1.7f, 0);
		Make ("Glass_Mask", -1.7f, 2);
		Make ("Eating_Mask", 20, 20);
		Make ("Clone_Obj");
		Button ("Btn_Straw", -2, -3, controller, "Btn_Straw_Click");
		Button ("Btn_SideOrder", -0.7f, -3, controller, "Btn_SideOrder_Click");
		Button ("Btn_Next", 2, -3, controller, "Btn_Next_Click");
		scene.Btn_Drink = Button ("Btn_Drink", -2, -4.5f, controller, "Btn_Drink_Click");
		scene.Btn_Eat = Button ("Btn_Eat", -0.7f, -4.5f, controller, "Btn_Eating_Click");
		scene.Btn_Home = Button ("Btn_Home", 0.7f, -4.5f, controller, "Btn_Home_Click");
		scene.Btn_Replay = Button ("Btn_Replay", 2, -4.5f, controller, "Btn_Replay_Click");
		scene.Btn_Capture = Make ("Btn_Capture", 0, 4);
		// These five start hidden; the Home and Replay test shows Home and Replay appearing only
		// once both drinking and eating are done.
		foreach (GameObject hidden in new[] { scene.Btn_Drink, scene.Btn_Eat, scene.Btn_Home, scene.Btn_Replay, scene.Btn_Capture })
			hidden.SetActive (false);
	}

	/// <summary>
	/// Eight pages, each with a buy button whose tag names a goods entry.
	/// </summary>
	static void Store_Scene ()
	{
		Basics ();
		GameObject controller = Make ("Store_Scene");
		GameObject items = Make ("StoreItems");
		for (int i = 0; i < 8; i++)
			Button ("Buy" + i, 0, 0, controller, "On_Purches_Item_Click", Make ("Item" + i, 0, 0, items)).tag = "" + i % 4;
		GameObject particles = Make ("Particals", 0, 3);
		// Three particle systems sit under one parent at (0, 3).
		for (int i = 0; i < 3; i++)
			Make ("Partical" + i, 0, 3, particles).AddComponent<ParticleSystem> ();
		Store_Scene scene = controller.AddComponent<Store_Scene> ();
		scene.StoreItems = items;
		scene.Btn_Back = Button ("Btn_Back", -2, -4, controller, "On_Btn_Back_Click");
		scene.Btn_Next = Button ("Btn_Next", 2, -4, controller, "On_Btn_Next_Click");
		// Where Play leads depends on GameManager.sceneNo; the store test sets it to 5 and lands
		// on Select_Plates.
		Button ("Btn_Play", 0, -4, controller, "Goto_GamePlay");
	}
}
