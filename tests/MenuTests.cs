/*
 * Tests for the splash, the first run's stored defaults and the main menu, run on the host's
 * simulated time and its log. Each test resets state through Game.Start or Game.Load, and test
 * parallelization is turned off for the assembly, because Host and the game's singletons are
 * static and shared by all tests.
 */
using Soomla.Store;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// Jobs 1 to 6: the splash, the first run's defaults and the main menu.
/// </summary>
public class MenuTests
{
	[Fact]
	public void Splash_counts_the_launch_and_loads_the_main_menu_after_5_5_seconds ()
	{
		Game.Start ();
		// Index 0 is Splash in the build order that Game.Start registers.
		Host.Load (0);
		// After 5 s the launch is counted and the splash is still showing; one more second passes
		// the 5.5 s switch, so level 1, the main menu, is loaded.
		Host.Run (5);
		Assert.Equal (1, PlayerPrefs.GetInt ("rating_dialog"));
		Assert.Equal (0, Application.loadedLevel);
		Host.Run (1);
		Assert.Equal (1, Application.loadedLevel);
	}

	[Fact]
	public void The_first_run_writes_the_lock_defaults_and_a_later_run_leaves_them ()
	{
		Game.Load ("Splash");
		foreach (string key in new[] { "unlock_plates", "unlock_glass", "unlock_side_order", "unlock_straw", "CHECK_ADS_FREE" })
			Assert.True (PlayerPrefsX.GetBool (key));
		// Turning one default off and then reloading the splash shows that a later run does not
		// write the defaults again.
		PlayerPrefsX.SetBool ("unlock_plates", false);
		Host.Load (0);
		Host.Frame ();
		Assert.False (PlayerPrefsX.GetBool ("unlock_plates"));
	}

	[Fact]
	public void The_main_menu_opens_with_restore_hidden_the_title_transition_and_its_ad ()
	{
		Game.Load ("MainMenu");
		Assert.Null (Game.Find ("Btn_restore"));
		Assert.Contains ("TransitionKit: wind transition of 1 s", Host.Log);
		Assert.Contains ("ConsoliAds: ad slot 0", Host.Log);
	}

	[Fact]
	public void The_rating_dialog_slides_in_on_every_fifth_visit_from_the_second_such_visit_on ()
	{
		// Start runs once, so the visit count carries across the fifteen loads of level 1.
		Game.Start ();
		for (int visit = 1; visit <= 15; visit++) {
			Host.Load (1);
			Host.Run (2.5f);
			// After 2.5 s the dialog is at x = 0 only on visits 10 and 15 and at x = 20 on every
			// other visit, including the fifth; the comparison allows 3 decimal places.
			Assert.Equal (visit == 10 || visit == 15 ? 0 : 20, Game.Find ("RatingDialog").transform.position.x, 3);
		}
	}

	[Fact]
	public void Play_loads_Egg_Fried_after_0_9_seconds ()
	{
		Game.Load ("MainMenu");
		Game.Find ("MainMenu").SendMessage ("onBtnEvents", 2);
		// At 0.8 s the menu is still loaded, and by 1.0 s Egg_Fried has been loaded, which
		// brackets the 0.9 s delay.
		Host.Run (0.8f);
		Assert.Equal ("MainMenu", Game.Level);
		Host.Run (0.2f);
		Assert.Equal ("Egg_Fried", Game.Level);
	}

	[Fact]
	public void The_menu_opens_the_more_games_and_rating_links_slides_the_dialogs_away_and_quits ()
	{
		Game.Load ("MainMenu");
		GameObject menu = Game.Find ("MainMenu");
		menu.SendMessage ("onBtnEvents", 1);
		Assert.Contains ("OpenURL https://example.com/more-games", Host.Log);
		foreach (string button in new[] { "rateUs", "SendEmail" }) {
			// Both dialogs are put back at the origin before each button, so each of the two
			// buttons must slide both away within 1.1 s.
			Game.Find ("RatingDialog").transform.position = Game.Find ("exitDialog").transform.position = new Vector2 (0, 0);
			Game.Click (button, 1.1f);
			Assert.Equal (20, Game.Find ("RatingDialog").transform.position.x, 3);
			Assert.Equal (20, Game.Find ("exitDialog").transform.position.x, 3);
		}
		// Exactly one rating link is opened across the two clicks, so only rateUs opens it.
		Assert.Single (Host.Log, "OpenURL https://example.com/rate-us");
		menu.SendMessage ("onBtnEvents", 5);
		Assert.Contains ("Application.Quit", Host.Log);
	}

	[Fact]
	public void Escape_slides_the_exit_dialog_in_and_freezes_time_then_no_slides_it_away_and_yes_quits ()
	{
		Game.Load ("MainMenu");
		for (int i = 0; i < 2; i++) {
			// Escape is held for 1.1 s of host time and then released; the second round leaves the
			// dialog open so that yes can be clicked.
			Host.Key (KeyCode.Escape, true);
			Host.Run (1.1f);
			Host.Key (KeyCode.Escape, false);
			Assert.Equal (0, Game.Find ("exitDialog").transform.position.x, 3);
			// While the exit dialog is open the time scale is 0, and no sets it back to 1.
			Assert.Equal (0, Time.timeScale);
			if (i == 0) {
				Game.Click ("no", 1.1f);
				Assert.Equal (1, Time.timeScale);
				Assert.Equal (20, Game.Find ("exitDialog").transform.position.x, 3);
				Assert.DoesNotContain ("Application.Quit", Host.Log);
			}
		}
		Game.Click ("yes");
		Assert.Contains ("Application.Quit", Host.Log);
	}

	[Fact]
	public void Restore_asks_the_store_marks_the_game_manager_and_shows_a_toast ()
	{
		Game.Load ("MainMenu");
		Game.Find ("MainMenu").SendMessage ("restore");
		Assert.Contains ("Soomla: restore transactions, none restored", Host.Log);
		Assert.True (GameManager.Instance.restoreButtonClicked);
		Assert.Contains ("com.plum.androidlib.AdsClass.showToast(Restore Completed)", Host.Log);
	}
}
