/*
 * Walks each cooking scene through its clicks and lets it play, then checks the positions, alphas,
 * sprite names, animator flags and found or missing objects that each step leaves. The time passed
 * after a click counts towards that step's animation. For example, 4.8 s after the bread machine
 * is clicked no toast exists yet, and 0.4 s later, past 5 s, both do. Some tests click a tool
 * early on purpose and check that its object is still there before clicking in the right order.
 * The video tests open the dialog through the object named auto toaster and look at the two
 * outcomes of Watch_Video.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// Jobs 7 to 10 and 12: the cooking scenes, their steps in order, and the video that skips a step.
/// A click on a tool whose step has not come does nothing.
/// </summary>
public class CookingTests
{
	/// <summary>
	/// World-space height of a named object; most tests use it to check that the Buttons panel
	/// ended at y 0.
	/// </summary>
	static float Y (string name)
	{
		return Game.Find (name).transform.position.y;
	}

	/// <summary>
	/// Z Euler angle of a named object, where the spoon wobble is read.
	/// </summary>
	static float Angle (string name)
	{
		return Game.Find (name).transform.eulerAngles.z;
	}

	/// <summary>
	/// Ends by checking the spoon is gone, Buttons is at y 0, and the Egg_In_Pan animator is
	/// playing.
	/// </summary>
	[Fact]
	public void Egg_Fried_takes_the_oil_then_the_egg_then_the_spoon_and_brings_in_the_buttons ()
	{
		Game.Load ("Egg_Fried");
		// The egg comes second in this scene, so clicking it first must leave it in place.
		Game.Click ("IMG_EGG", 0.5f);
		Assert.NotNull (Game.Find ("IMG_EGG"));
		// The oil step gets 4.5 s. After it the oil spread is opaque to 2 decimals and the bottle
		// sits at x -1.5.
		Game.Click ("IMG_OIL_Botal", 4.5f);
		Assert.Equal (1, Game.Alpha ("IMG_OILSPREAD"), 2);
		Assert.Equal (-1.5f, Game.Find ("IMG_OIL_Botal").transform.position.x, 3);
		// The spoon is also early here, before the egg, so it stays.
		Game.Click ("IMG_SPOON", 0.5f);
		Assert.NotNull (Game.Find ("IMG_SPOON"));
		// The egg's step has now come, and its object is destroyed once it goes into the pan.
		Game.Click ("IMG_EGG", 0.5f);
		Assert.Null (Game.Find ("IMG_EGG"));
		Game.Click ("IMG_SPOON", 3.5f);
		Assert.True (Game.Find ("Egg_In_Pan").GetComponent<tk2dSpriteAnimator> ().Playing);
		Assert.Null (Game.Find ("IMG_SPOON"));
		Assert.Equal (0, Y ("Buttons"));
	}

	/// <summary>
	/// Each row names a scene, the scene Next leads to, and the scene Back leads to.
	/// </summary>
	[Theory]
	[InlineData ("Egg_Fried", "Making_Bread", "MainMenu")]
	[InlineData ("Making_Bread", "Making_Dough", "Egg_Fried")]
	[InlineData ("Making_Dough", "Select_Plates", "Making_Bread")]
	[InlineData ("Select_Plates", "Making_Shake", "Making_Dough")]
	[InlineData ("Making_Shake", "Shake_Add_In_Glass", "Select_Plates")]
	[InlineData ("Shake_Add_In_Glass", "Final_Scene", "Making_Shake")]
	public void Next_and_Back_load_the_scenes_on_either_side (string level, string next, string back)
	{
		// The scene is loaded again for each button, because the first click leaves it.
		foreach (string[] button in new[] { new[] { "Btn_Next", next }, new[] { "Btn_Back", back } }) {
			Game.Load (level);
			// Buttons is put at the origin, where a finished step leaves it (see the Egg_Fried
			// test), so both buttons can be clicked without cooking first.
			Game.Find ("Buttons").transform.position = new Vector2 (0, 0);
			Game.Click (button [0], 0.3f);
			Assert.Equal (button [1], Game.Level);
		}
	}

	[Theory]
	[InlineData ("Egg_Fried", "IMG_OIL_Botal")]
	[InlineData ("Making_Bread", "Btn_Machine")]
	public void The_video_dialog_disables_the_tools_Watch_with_no_ad_shows_the_fail_art_and_Skip_closes_it (string level, string tool)
	{
		Game.Load (level);
		// Opening the dialog moves it to x 0 and disables the tool's tk2dButton, so a click on the
		// tool cannot go through while the dialog is up.
		Game.Click ("auto toaster");
		Assert.Equal (0, Game.Find ("Video_Dialog").transform.position.x);
		Assert.False (Game.Find (tool).GetComponent<tk2dButton> ().enabled);
		// This test does not set the rewarded flag that the next test sets, so Watch_Video only
		// swaps in the video_not_available sprite.
		Game.Click ("Watch_Video");
		Assert.Equal ("video_not_available", Game.Find ("Watch_Video").GetComponent<SpriteRenderer> ().sprite.name);
		// Skip sends the dialog back to x 10 and enables the tool again. Video_Not_Available can
		// no longer be found.
		Game.Click ("Skip");
		Assert.Equal (10, Game.Find ("Video_Dialog").transform.position.x);
		Assert.True (Game.Find (tool).GetComponent<tk2dButton> ().enabled);
		Assert.Null (Game.Find ("Video_Not_Available"));
	}

	[Fact]
	public void A_completed_rewarded_video_finishes_the_step_in_Egg_Fried_and_after_it_in_Making_Bread ()
	{
		Game.Load ("Egg_Fried");
		// The flag is set before the dialog opens, so Watch_Video takes the completed path.
		ConsoliAds.Instance.rewardedVideoAvailable = true;
		Game.Click ("auto toaster");
		// Egg_Fried ends as if done by hand: the egg is moved to x 20, Egg_In_Pan is opaque and
		// Buttons is at 0.
		Game.Click ("Watch_Video", 1.2f);
		Assert.Equal (20, Game.Find ("IMG_EGG").transform.position.x);
		Assert.Equal (1, Game.Alpha ("Egg_In_Pan"), 2);
		Assert.Equal (0, Y ("Buttons"));
		// Next leads to Making_Bread. There the video skips the machine step, so the toasts exist
		// and Btn_Machine is gone, but Buttons rests at y 2.5 instead of 0.
		Game.Click ("Btn_Next", 0.3f);
		Game.Click ("auto toaster");
		Game.Click ("Watch_Video");
		Assert.NotNull (Game.Find ("toast1"));
		Assert.NotNull (Game.Find ("toast2"));
		Assert.Null (Game.Find ("Btn_Machine"));
		Assert.Equal (2.5f, Y ("Buttons"));
	}

	[Fact]
	public void Making_Bread_lowers_the_bread_for_5_seconds_then_shows_both_toasts_and_the_spoons_wobble_also_on_a_tap ()
	{
		Game.Load ("Making_Bread");
		// The bread takes 5 s. At 4.8 s no toast exists; the run below goes past 5 s.
		Game.Click ("Btn_Machine", 4.8f);
		Assert.Null (Game.Find ("toast1"));
		Host.Run (0.4f);
		Assert.NotNull (Game.Find ("toast1"));
		Assert.NotNull (Game.Find ("toast2"));
		// The machine ends at y -1, and the first spoon is tilted between 5 and 30 degrees.
		Assert.Equal (-1, Y ("Btn_Machine"), 3);
		Assert.InRange (Angle ("IMG_SPOON_1"), 5, 30);
		// 1.5 s later the second spoon has settled back to angle 0.
		Host.Run (1.5f);
		Assert.Equal (0, Angle ("IMG_SPOON_2"), 3);
		Assert.Equal (0, Y ("Buttons"));
		// Tapping a settled spoon starts its wobble again.
		Game.Click ("IMG_SPOON_1", 0.2f);
		Assert.InRange (Angle ("IMG_SPOON_1"), 5, 30);
	}

	[Fact]
	public void Making_Dough_takes_flour_sugar_milk_and_egg_in_order_then_the_mixer_comes_mixes_and_leaves ()
	{
		Game.Load ("Making_Dough");
		// Sugar is second, so it stays until the flour has gone in.
		Game.Click ("IMG_Sugar", 0.3f);
		Assert.NotNull (Game.Find ("IMG_Sugar"));
		// Each ingredient is destroyed as soon as it is used, in this order.
		foreach (string step in new[] { "IMG_Flour", "IMG_Sugar", "IMG_Milk", "IMG_EGG" }) {
			Game.Click (step, 0.3f);
			Assert.Null (Game.Find (step));
		}
		Assert.NotNull (Game.Find ("Egg_In_Pan"));
		// After the egg, the mixer arrives within 2 s at y 2.8.
		Host.Run (2);
		Assert.Equal (2.8f, Y ("MIXER"), 3);
		Game.Click ("MIXER", 1.5f);
		Assert.True (Game.Find ("MIXER_Ani").GetComponent<tk2dSpriteAnimator> ().Playing);
		// After mixing, the mixer leaves to y 100. Particles P1 to P4 play and Effect3 becomes
		// opaque.
		Host.Run (8);
		Assert.Equal (100, Y ("MIXER"));
		Assert.Equal (0, Y ("Buttons"));
		for (int i = 1; i <= 4; i++)
			Assert.True (Game.Find ("P" + i).GetComponent<ParticleSystem> ().isPlaying);
		Assert.Equal (1, Game.Alpha ("Effect3"), 2);
	}

	[Fact]
	public void Making_Shake_takes_banana_ice_and_milk_then_blends_to_the_fixed_shake_sprite_and_the_spoon_wobbles ()
	{
		Game.Load ("Making_Shake");
		// Milk comes last, after banana and ice, so this early click leaves it.
		Game.Click ("Btn_MIULK", 0.3f);
		Assert.NotNull (Game.Find ("Btn_MIULK"));
		Game.Click ("Btn_banana", 0.3f);
		Assert.True (Game.Find ("IMG_BNANA_PIECES").GetComponent<Renderer> ().enabled);
		// Each step shows its part by enabling a renderer rather than making a new object.
		Game.Click ("Btn_iceglass", 2.3f);
		Assert.True (Game.Find ("Ice").GetComponent<Renderer> ().enabled);
		Game.Click ("Btn_MIULK", 2.3f);
		// After blending, the Shake sprite is always SCREEN5_SHAKE_ANIM_4, and the Blade object is
		// destroyed.
		Game.Click ("Btn_Machine", 2.3f);
		Assert.Equal ("SCREEN5_SHAKE_ANIM_4", Game.Find ("Shake").GetComponent<tk2dSprite> ().CurrentSprite.name);
		Assert.Null (Game.Find ("Blade"));
		Assert.Equal (0, Y ("Buttons"));
		// A 0.2 s tap on the spoon is enough to tilt it between 5 and 30 degrees.
		Game.Click ("IMG_SPOON", 0.2f);
		Assert.InRange (Angle ("IMG_SPOON"), 5, 30);
	}
}
