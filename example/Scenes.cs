using UnityEngine;

/// <summary>
/// The scenes that the start visits, as Unity would load them: their objects named as the scripts
/// find them, with the components the scripts get, and tk2dButtons whose target and message are the
/// scripts' handlers. Scenes are not written, so each is built here in code.
/// </summary>
public static class Scenes
{
	public static GameObject Make (string name, float x = 0, float y = 0, GameObject parent = null)
	{
		GameObject g = new GameObject (name);
		g.transform.position = new Vector2 (x, y);
		if (parent)
			g.transform.SetParent (parent.transform);
		return g;
	}

	/// <summary>
	/// An object that the scene shows later.
	/// </summary>
	public static GameObject Hidden (string name, float x = 0, float y = 0)
	{
		GameObject g = Make (name, x, y);
		g.SetActive (false);
		return g;
	}

	/// <summary>
	/// A transparent sprite whose FadeOut, switched on later, shows it over one second.
	/// </summary>
	public static GameObject Faded (string name)
	{
		GameObject g = Make (name);
		g.AddComponent<tk2dSprite> ().color = new Color (1, 1, 1, 0);
		FadeOut fade = g.AddComponent<FadeOut> ();
		fade.enabled = false;
		fade.time = fade.alphaVal = 1;
		return g;
	}

	public static GameObject Button (string name, float x, float y, GameObject target, string message, GameObject parent = null)
	{
		GameObject g = Make (name, x, y, parent);
		g.AddComponent<BoxCollider> ();
		tk2dButton button = g.AddComponent<tk2dButton> ();
		button.targetObject = target;
		button.messageName = message;
		return g;
	}

	/// <summary>
	/// A tool of a cooking step: a button that pulses; a later tool starts with both off until the
	/// step before unlocks it.
	/// </summary>
	public static GameObject Tool (string name, float x, float y, GameObject target, string message, bool unlocked)
	{
		GameObject g = Button (name, x, y, target, message);
		g.GetComponent<BoxCollider> ().enabled = unlocked;
		g.AddComponent<punchScaleEffect> ().enabled = unlocked;
		return g;
	}

	/// <summary>
	/// The main camera, the particle bursts P1 to P4 and the scene's sounds.
	/// </summary>
	public static void Basics (params string[] sounds)
	{
		GameObject camera = Make ("Main Camera");
		camera.tag = "MainCamera";
		camera.transform.position = new Vector3 (0, 0, -10);
		camera.AddComponent<Camera> ();
		for (int i = 1; i <= 4; i++)
			Make ("P" + i).AddComponent<ParticleSystem> ();
		foreach (string sound in sounds)
			Make (sound).AddComponent<AudioSource> ();
	}

	/// <summary>
	/// Next and Back, parked off screen under "Buttons" until the scene brings them in.
	/// </summary>
	public static void NextAndBack (GameObject controller, string next = "btn_Next_Click", string back = "btn_Back_Click")
	{
		GameObject buttons = Make ("Buttons", 0, -20);
		Button ("Btn_Next", 1.5f, -24, controller, next, buttons);
		Button ("Btn_Back", -1.5f, -24, controller, back, buttons);
	}

	/// <summary>
	/// The auto toaster that opens the watch-a-video dialog, and the dialog, off screen, with its
	/// Watch_Video and Skip buttons; gives the "not available" note.
	/// </summary>
	static GameObject VideoDialog (GameObject controller)
	{
		Button ("auto toaster", 0, -3.18f, controller, "Video_Dialog").AddComponent<SpriteRenderer> ();
		GameObject dialog = Make ("Video_Dialog", 10, 0);
		Button ("Watch_Video", 9, -2, controller, "WatchRewardedVideo", dialog).AddComponent<SpriteRenderer> ();
		Button ("Skip", 11, -2, controller, "Skip", dialog);
		return Make ("Video_Not_Available", 10, 1, dialog);
	}

	public static void Splash ()
	{
		Basics ();
		GameObject splash = Make ("Splash");
		splash.AddComponent<Splash> ();
		splash.AddComponent<LockInApps> ();
	}

	public static void MainMenu ()
	{
		Basics ("btn1", "btn2", "btn3", "btn4", "btn5", "btn6");
		GameObject menu = Make ("MainMenu");
		Button ("Btn_restore", 0, -2, menu, "restore");
		GameObject rating = Make ("RatingDialog", 20, 0);
		Button ("rateUs", 19, -1, menu, "rateUs", rating);
		Button ("SendEmail", 21, -1, menu, "SendEmail", rating);
		GameObject exit = Make ("exitDialog", 20, 0);
		Button ("yes", 19, -1, menu, "exitButtons", exit);
		Button ("no", 21, -1, menu, "exitButtons", exit);
		menu.AddComponent<MainMenu> ();
	}

	public static void Egg_Fried ()
	{
		Basics ("drop", "egg_breaking", "completion_sound");
		GameObject controller = Make ("Egg_Fried");
		Egg_Fried scene = controller.AddComponent<Egg_Fried> ();
		scene.failDialogSprite = new Sprite { name = "video_not_available" };
		scene.watchDialogSprite = new Sprite { name = "watch_video" };
		scene.Pan = Make ("Pan");
		scene.Egg_In_Pan = Faded ("Egg_In_Pan");
		scene.Egg_In_Pan.AddComponent<tk2dSpriteAnimator> ();
		Faded ("IMG_OILSPREAD");
		Make ("IMG_OILDROP", 0.5f, 0.3f).AddComponent<SpriteRenderer> ().enabled = false;
		Tool ("IMG_OIL_Botal", -1.5f, 2, controller, "On_OilBotal_Click", true);
		Tool ("IMG_EGG", 1.5f, 2, controller, "On_Egg_Click", false);
		Tool ("IMG_SPOON", 0, 3, controller, "On_Spoon_Click", false);
		NextAndBack (controller);
		scene.Video_Not_Available = VideoDialog (controller);
	}

	public static void Making_Bread ()
	{
		Basics ("oven", "spark", "male_nice_job");
		GameObject controller = Make ("Making_Bread");
		Making_Bread scene = controller.AddComponent<Making_Bread> ();
		scene.failDialogSprite = new Sprite { name = "video_not_available" };
		scene.watchDialogSprite = new Sprite { name = "watch_video" };
		scene.Btn_Machine = Tool ("Btn_Machine", 0, 1, controller, "On_MachineBtn_Click", true);
		scene.toat1 = Hidden ("toast1", -1, 0);
		scene.toat2 = Hidden ("toast2", 1, 0);
		scene.Spoon1 = Button ("IMG_SPOON_1", -2, -1.5f, controller, "SpoonEffect");
		scene.Spoon2 = Button ("IMG_SPOON_2", 2, -1.5f, controller, "SpoonEffect");
		NextAndBack (controller);
		scene.Video_Not_Available = VideoDialog (controller);
	}
}
