/*
 * Puts one or more effect components on hand-made objects after Game.Start and moves time on with
 * Host.Run. Checks are made at chosen moments: transforms, sprite alphas, flags, and lines in
 * Host.Log. Times below are totals since the test began, so each Run adds to the one before. Near
 * gives a margin because per-frame steps and easing land close to a target rather than on it.
 * Calls such as Application.OpenURL and Handheld.Vibrate only write a line through Host.Say, so
 * the tests look for that line in the log. Random is seeded with a fixed 1, not the clock.
 */
using UnityEngine;
using Xunit;
using static Scenes;

/// <summary>
/// Jobs 22 to 27: fades, blinks, tweens, tilt, banner ads, the splash's scene messages and the rest.
/// </summary>
public class EffectTests
{
	/// <summary>
	/// Inclusive range: expected ± within, 0.01 by default.
	/// </summary>
	static void Near (float expected, float actual, float within = 0.01f)
	{
		Assert.InRange (actual, expected - within, expected + within);
	}

	[Fact]
	public void FadeIn_lowers_the_alpha_and_hides_the_help_screen_FadeOut_raises_it_and_FadeInPulse_pulses_until_destroyed ()
	{
		Game.Start ();
		// Built so that FadeIn has a help screen camera to remove once it ends.
		Make ("helpScreenCamera");
		FadeIn fadeIn = Game.Sprite ("in", 0, 0, 0).AddComponent<FadeIn> ();
		fadeIn.time = fadeIn.alphaVal = 1;
		// The out sprite starts transparent, so that FadeOut has something to raise.
		Game.Sprite ("out", 0, 0, 0).GetComponent<tk2dSprite> ().color = new Color (1, 1, 1, 0);
		FadeOut fadeOut = Game.Find ("out").AddComponent<FadeOut> ();
		fadeOut.time = fadeOut.alphaVal = 1;
		// pulse is made hidden and activated only after its sprite and FadeInPulse are on it.
		GameObject pulse = Hidden ("pulse");
		pulse.AddComponent<tk2dSprite> ();
		pulse.AddComponent<FadeInPulse> ().time = 2;
		pulse.SetActive (true);
		// With time 2, the pulse is near alpha 0 at 0.48 s and near 0.9 at 0.92 s.
		Host.Run (0.48f);
		Near (0, Game.Alpha ("pulse"), 0.05f);
		Host.Run (0.44f);
		Near (0.9f, Game.Alpha ("pulse"), 0.05f);
		// At 1.22 s, in has reached alpha 0 and out alpha 1. The help camera is gone and
		// helpScreenHide is set.
		Host.Run (0.3f);
		Near (0, Game.Alpha ("in"));
		Near (1, Game.Alpha ("out"));
		Assert.Null (Game.Find ("helpScreenCamera"));
		Assert.True (GameManager.Instance.helpScreenHide);
		// By 2.02 s the pulse object has been destroyed.
		Host.Run (0.8f);
		Assert.Null (Game.Find ("pulse"));
	}

	[Fact]
	public void EYEBLINK_and_EYEBLINK1_hide_and_show_the_sprite_in_turn_for_as_long_as_the_object_lives ()
	{
		Game.Start ();
		EYEBLINK blink = Game.Sprite ("eye", 0, 0, 0).AddComponent<EYEBLINK> ();
		// Equal limits fix the wait at 0.8 s, so the phase can be checked exactly.
		blink.timeMin = blink.timeMax = 0.8f;
		Game.Sprite ("eye1", 0, 0, 0).AddComponent<EYEBLINK1> ().time = 0.5f;
		// Each cycle is 1 s. At 0.1 s both eyes are hidden, at 0.6 s only eye1 shows, and at 0.9 s
		// eye shows. A hundred cycles check that neither blink drifts.
		for (int cycle = 0; cycle < 100; cycle++) {
			Host.Run (0.1f);
			Assert.Equal (0, Game.Alpha ("eye"));
			Assert.Equal (0, Game.Alpha ("eye1"));
			Host.Run (0.5f);
			Assert.Equal (0, Game.Alpha ("eye"));
			Assert.Equal (1, Game.Alpha ("eye1"));
			Host.Run (0.3f);
			Assert.Equal (1, Game.Alpha ("eye"));
			Host.Run (0.1f);
		}
	}

	[Fact]
	public void GameManager_FadeInOut_hands_the_alpha_to_the_next_sprite_and_FadeIn_lowers_it_until_transparent ()
	{
		Game.Start ();
		GameObject current = Game.Sprite ("current", 0, 0, 0), next = Game.Sprite ("next", 0, 0, 0);
		next.GetComponent<tk2dSprite> ().color = new Color (1, 1, 1, 0);
		int steps = 0;
		// Each false return is one step of 0.25. Alpha moves from current to next, 0 to 1 in four
		// steps, so four calls return false before one returns true.
		while (!GameManager.Instance.FadeInOut (current, next, 0.25f))
			steps++;
		Assert.Equal (4, steps);
		Assert.Equal (1, Game.Alpha ("next"));
		// FadeIn returns true at once on a sprite that is already transparent. Otherwise it takes
		// one step, from 1 to 0.75, and returns false.
		Assert.True (GameManager.Instance.FadeIn (current, 0.25f));
		Assert.False (GameManager.Instance.FadeIn (next, 0.25f));
		Assert.Equal (0.75f, Game.Alpha ("next"));
	}

	[Fact]
	public void Scale_tweens_punchScaleEffect_ZoomInOut_and_ZoomInOutModifier_swing_the_scale_and_come_back ()
	{
		Game.Start ();
		GameObject punch = Make ("punch"), zoom = Make ("zoom"), modifier = Make ("modifier");
		punch.AddComponent<punchScaleEffect> ();
		ZoomInOut zoomInOut = zoom.AddComponent<ZoomInOut> ();
		// x grows by 0.1 while y shrinks by 0.1, then they swap each second.
		zoomInOut.x = zoomInOut.y = 0.1f;
		zoomInOut.time = 1;
		Utils.ZoomInOutModifier (modifier, 1, 2, 2, 2);
		// At 0.1 s the punch has swung the x scale to between 1.1 and 1.3.
		Host.Run (0.1f);
		Assert.InRange (punch.transform.localScale.x, 1.1f, 1.3f);
		// At 1.02 s zoom is at 1.1 by 0.9, and the modifier's z is near 2.
		Host.Run (0.92f);
		Near (1.1f, zoom.transform.localScale.x);
		Near (0.9f, zoom.transform.localScale.y);
		Near (2, modifier.transform.localScale.z, 0.05f);
		// At 1.52 s the punch has come back to scale 1.
		Host.Run (0.5f);
		Near (1, punch.transform.localScale.x);
		// At 2.02 s zoom has swapped to 0.9 by 1.1, and the modifier's x is back near 1.
		Host.Run (0.5f);
		Near (0.9f, zoom.transform.localScale.x);
		Near (1.1f, zoom.transform.localScale.y);
		Near (1, modifier.transform.localScale.x, 0.05f);
	}

	[Fact]
	public void Rotations_RotatoryEffect_goes_to_its_angle_and_back_footballEffect_spins_and_RotatoryLoop_stops_and_restarts_on_its_toggle ()
	{
		Game.Start ();
		RotatoryEffect effect = Make ("effect").AddComponent<RotatoryEffect> ();
		effect.angleAxis = "z";
		effect.angle = 45;
		effect.speed = 90;
		effect.time = 1;
		effect.Delay = 0.5f;
		GameObject ball = Make ("ball");
		ball.AddComponent<footballEffect> ();
		RotatoryLoop loop = Make ("loop").AddComponent<RotatoryLoop> ();
		loop.angleAxis = "z";
		loop.angle = 90;
		loop.speed = 90;
		loop.loopType = iTween.LoopType.pingPong;
		// At 1.1 s the effect has reached 45 degrees, and the ball's z has spun to about -805,
		// within 20.
		Host.Run (1.1f);
		Near (45, effect.transform.eulerAngles.z);
		Near (5 - 810, ball.transform.eulerAngles.z, 20);
		// The first toggle stops the loop: its z must not change over the next 1.5 s. Meanwhile
		// the effect returns to 0.
		loop.gameObject.SendMessage ("AnimationPlayOrStop");
		float stopped = loop.transform.eulerAngles.z;
		Host.Run (1.5f);
		Near (0, effect.transform.eulerAngles.z);
		Assert.Equal (stopped, loop.transform.eulerAngles.z);
		// The second toggle restarts it, and after 0.5 s even a single frame changes z.
		loop.gameObject.SendMessage ("AnimationPlayOrStop");
		Host.Run (0.5f);
		stopped = loop.transform.eulerAngles.z;
		Host.Frame ();
		Assert.NotEqual (stopped, loop.transform.eulerAngles.z);
	}

	[Fact]
	public void Moves_moveIndication_Shaky_dropFallingEffect_and_TitleEffect_reach_their_places ()
	{
		Game.Start ();
		moveIndication indication = Make ("indication", 1, 1).AddComponent<moveIndication> ();
		// Starts at x 1 and is asked to move x by 1 over 1 s, turning to z 30.
		indication.x = indication.time = 1;
		indication.rotate = 30;
		Shaky shaky = Make ("shaky").AddComponent<Shaky> ();
		shaky.shakyX = 0.2f;
		shaky.time = 1;
		dropFallingEffect drop = Make ("drop", 0, 2).AddComponent<dropFallingEffect> ();
		drop.initialy = 2;
		drop.finaly = -2;
		drop.time = 1;
		TitleEffect title = Game.Sprite ("title", 0, 0, 0).AddComponent<TitleEffect> ();
		title.MOveTo = new Vector2 (1, 2);
		title.time = 1;
		title.rotation = 30;
		title.rotation_speed = 60;
		// At 0.52 s the shaky x is non-zero and within ±0.2, and the drop is near y 0.
		Host.Run (0.52f);
		Assert.InRange (shaky.transform.position.x, -0.2f, 0.2f);
		Assert.NotEqual (0, shaky.transform.position.x);
		Near (0, drop.transform.position.y, 0.05f);
		// At 1.02 s the indication is at x 2 and exactly z 30. The title is at 1,2 and x angle 30.
		Host.Run (0.5f);
		Near (2, indication.transform.position.x);
		Assert.Equal (30, indication.transform.eulerAngles.z);
		Near (1, title.transform.position.x);
		Near (2, title.transform.position.y);
		Near (30, title.transform.eulerAngles.x);
		// At 1.12 s the drop is back between y 1.5 and 2.
		Host.Run (0.1f);
		Assert.InRange (drop.transform.position.y, 1.5f, 2);
		// At 2.12 s the title's x angle has returned to 0 and its scale to 1.
		Host.Run (1);
		Near (0, title.transform.eulerAngles.x);
		Near (1, title.transform.localScale.x);
	}

	[Fact]
	public void Wanderers_insectsMovement_and_RandomMovement_keep_wandering_inside_their_bounds_through_onComplete ()
	{
		Game.Start ();
		GameObject insect = Make ("insect");
		insect.AddComponent<insectsMovement> ();
		RandomMovement wanderer = Make ("wanderer").AddComponent<RandomMovement> ();
		wanderer.minWidth = wanderer.minHeight = -1;
		wanderer.maxWidth = wanderer.maxHeight = 1;
		Host.Run (0.1f);
		// Each leg is 5 s. The wanderer's x changes and its y stays within -1 to 1.
		for (int leg = 1; leg <= 4; leg++) {
			Vector3 before = wanderer.transform.position;
			Host.Run (5);
			Assert.NotEqual (before.x, wanderer.transform.position.x);
			Assert.InRange (wanderer.transform.position.y, -1, 1);
			Assert.InRange (insect.transform.position.x, insectsMovement.minWidth, insectsMovement.maxWidth);
			// The insect turns 90 degrees per leg, so z reads 90, 180, 270, then 360.
			Assert.Equal (90 * leg, insect.transform.eulerAngles.z);
		}
	}

	[Fact]
	public void AccelerometerInput_moves_the_object_with_the_tilt_inside_its_range_drifts_it_back_from_outside_and_keeps_it_within_its_vertical_range ()
	{
		Game.Start ();
		AccelerometerInput input = Make ("tilted").AddComponent<AccelerometerInput> ();
		input.isHorizontal = true;
		input.minX = -2;
		input.maxX = 2;
		input.speed = 2;
		// With speed 2, a tilt of 0.5 moves x by 0.5 × 2 = 1 per second, so x reads 1 after 1 s.
		Host.Tilt (new Vector3 (0.5f, 0, 0));
		Host.Run (1);
		Near (1, input.transform.position.x);
		// Placed at 3, beyond maxX 2, the object drifts back to 2.5 in 1 s instead of snapping to
		// 2.
		input.transform.position = new Vector2 (3, 0);
		Host.Run (1);
		Near (2.5f, input.transform.position.x);
		// Only the vertical axis now follows the tilt, with minY -1 and maxY 1.
		input.isHorizontal = false;
		input.isVertical = true;
		input.minY = -1;
		input.maxY = 1;
		Host.Tilt (new Vector3 (0, 0.25f, 0));
		Host.Run (1);
		Near (0.5f, input.transform.position.y);
		// 2 s more at 0.5 per second would reach 1.5, but y stays at maxY 1.
		Host.Run (2);
		Near (1, input.transform.position.y, 0.05f);
		// Reversing the tilt brings y down by 0.5 in 1 s.
		Host.Tilt (new Vector3 (0, -0.25f, 0));
		Host.Run (1);
		Near (0.5f, input.transform.position.y, 0.05f);
	}

	[Fact]
	public void CustomAdEvent_shows_another_banner_every_5_seconds_and_a_click_opens_the_url_of_the_one_shown ()
	{
		Game.Start ();
		CustomAdEvent banners = Make ("banners").AddComponent<CustomAdEvent> ();
		banners.ads = new System.Collections.Generic.List<GameObject> { Make ("ad0"), Make ("ad1"), Make ("ad2") };
		banners.urls = new System.Collections.Generic.List<string> { "https://example.com/0", "https://example.com/1", "https://example.com/2" };
		// After 5.1 s exactly one of the three banners is active.
		Host.Run (5.1f);
		int shown = banners.ads.FindIndex (ad => ad.activeSelf);
		Assert.InRange (shown, 0, 2);
		Assert.Single (banners.ads, ad => ad.activeSelf);
		// The click opens the url at the same index as the banner shown.
		banners.gameObject.SendMessage ("onAdClick");
		Assert.Contains ("OpenURL https://example.com/" + shown, Host.Log);
	}

	[Fact]
	public void The_splash_scene_messages_zoom_the_camera_animate_the_dots_drop_an_object_and_set_a_colour ()
	{
		Game.Start ();
		Basics ();
		Make ("tk2dCamera").AddComponent<tk2dCamera> ();
		for (int i = 1; i <= 3; i++)
			Make ("dot" + i).AddComponent<SpriteRenderer> ().enabled = false;
		GameObject fallen = Make ("fallen");
		fallen.AddComponent<Rigidbody> ().isKinematic = true;
		fallen.AddComponent<BoxCollider> ();
		GameObject splash = Make ("splash");
		// Disabled, so Splash acts here only on the messages sent to it.
		splash.AddComponent<Splash> ().enabled = false;
		splash.SendMessage ("callCamerZooming");
		splash.SendMessage ("dotAnimation");
		splash.SendMessage ("postObjectFall", fallen);
		// At 1.1 s dot2 is on and dot3 off, a vibration is logged, and the fallen object is
		// dynamic, a trigger, and turned to about 88 degrees.
		Host.Run (1.1f);
		Assert.True (Game.Find ("dot2").GetComponent<Renderer> ().enabled);
		Assert.False (Game.Find ("dot3").GetComponent<Renderer> ().enabled);
		Assert.Contains ("Handheld.Vibrate", Host.Log);
		Assert.False (fallen.GetComponent<Rigidbody> ().isKinematic);
		Assert.True (fallen.GetComponent<BoxCollider> ().isTrigger);
		Near (88, fallen.transform.eulerAngles.z, 2);
		Host.Run (1);
		Assert.False (Game.Find ("dot1").GetComponent<Renderer> ().enabled);
		// At 6.1 s the camera is at x 1.35 with ZoomFactor 1.9.
		Host.Run (4);
		Near (1.35f, Game.Find ("tk2dCamera").transform.position.x);
		Near (1.9f, Game.Find ("tk2dCamera").GetComponent<tk2dCamera> ().ZoomFactor);
		tk2dSprite sprite = Game.Sprite ("coloured", 0, 0, 0).GetComponent<tk2dSprite> ();
		// Each channel is divided by 255: 255, 51, 0 gives 1, 0.2, 0.
		Splash.changeSpriteColor (sprite, 255, 51, 0);
		Assert.Equal (new Color (1, 0.2f, 0), sprite.color);
	}

	[Fact]
	public void The_rest_orientation_particle_fix_video_dialog_dressup_buttons_and_notifications ()
	{
		Game.Start ();
		Make ("orientation").AddComponent<ScreenOrientationScript> ().screenOrientation = ScreenOrientation.LandscapeLeft;
		GameObject sparks = Hidden ("sparks");
		sparks.AddComponent<ParticleSystem> ();
		Make ("child", 0, 0, sparks).AddComponent<ParticleSystem> ();
		// Added while sparks is inactive. Emission is already off on both systems, and after one
		// frame both emit and play.
		sparks.AddComponent<CFX_ShurikenThreadFix> ();
		sparks.SetActive (true);
		ParticleSystem[] systems = sparks.transform.GetComponentsInChildren<ParticleSystem> ();
		Assert.All (systems, ps => Assert.False (ps.enableEmission));
		GameObject dialog = Make ("dialog");
		dialog.AddComponent<RewardedVideoDialog> ();
		// The dialog is still active 0.6 s after the first frame and inactive 0.1 s later.
		dialog.SendMessage ("showVideo");
		GameObject buttons = Make ("buttons");
		Make ("dressup").AddComponent<DressupDialogScene> ();
		GameObject notifications = Make ("notifications");
		notifications.AddComponent<NotificationManager> ();
		notifications.SendMessage ("CancelAll");
		// After this frame the orientation is LandscapeLeft, buttonsBandage is the buttons object,
		// and GamePlay_Tutorial reads true.
		Host.Frame ();
		Assert.All (systems, ps => Assert.True (ps.enableEmission && ps.isPlaying));
		Assert.Equal (ScreenOrientation.LandscapeLeft, Screen.orientation);
		Assert.Same (buttons, GameManager.Instance.buttonsBandage);
		Assert.True (PlayerPrefsX.GetBool ("GamePlay_Tutorial"));
		Host.Run (0.6f);
		Assert.True (dialog.activeSelf);
		Host.Run (0.1f);
		Assert.False (dialog.activeSelf);
	}

	[Fact]
	public void Utils_scales_a_480_by_800_layout_to_the_screen ()
	{
		// Against the 1080 by 1920 screen, x scales by 1080 / 480 = 2.25 and y by 1920 / 800 =
		// 2.4.
		Assert.Equal (540, Utils.getX (240));
		Assert.Equal (960, Utils.getY (400));
		Assert.Equal (1080, Utils.percX (480));
		Assert.Equal (480, Utils.percY (200));
	}

	[Fact]
	public void GameManager_setCubeObject_starts_a_new_round_that_addObjectInArray_fills ()
	{
		Game.Start ();
		GameObject cube = Make ("cube");
		GameManager.Instance.scoreCounter = 7;
		GameManager.Instance.gameOver = true;
		// Sets the cube, resets the score from 7 to 0, and clears gameOver.
		GameManager.Instance.setCubeObject (cube);
		Assert.Same (cube, GameManager.Instance.cube);
		Assert.Equal (0, GameManager.Instance.scoreCounter);
		Assert.False (GameManager.Instance.gameOver);
		GameManager.Instance.addObjectInArray (cube);
		Assert.Single (GameManager.Instance.objectsArray);
		Assert.Empty (GameManager.Instance.obsticlesArray);
	}

	[Fact]
	public void PlayerPrefsX_reads_only_1_as_true_and_uses_the_default_only_for_a_missing_key ()
	{
		Game.Start ();
		Assert.True (PlayerPrefsX.GetBool ("missing", true));
		Assert.False (PlayerPrefsX.GetBool ("missing"));
		// A stored false reads false even when the default is true.
		PlayerPrefsX.SetBool ("off", false);
		Assert.False (PlayerPrefsX.GetBool ("off", true));
		// Any stored value other than 1, such as 2, reads false. True is stored as 1.
		PlayerPrefs.SetInt ("two", 2);
		Assert.False (PlayerPrefsX.GetBool ("two", true));
		PlayerPrefsX.SetBool ("on", true);
		Assert.Equal (1, PlayerPrefs.GetInt ("on"));
	}
}
