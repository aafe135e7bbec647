/*
 * Tests the pickers, the final scene and the store on levels built by Game. Every picker has a
 * free item with the suffix _2 and a locked one with _7. Purchases fail by default, so clicking a
 * locked item only logs a buy request and changes nothing shown. The last theory turns purchases
 * on and checks that the lock overlay goes and the item can then be chosen.
 */
using Soomla.Store;
using UnityEngine;
using Xunit;

/// <summary>
/// Jobs 11, 13 to 16: the pickers, where tag 6 and above is locked until bought, Final_Scene, the
/// store, and purchases that go through.
/// </summary>
public class PickerTests
{
	static string SpriteName (string name)
	{
		// This reads the sprite an object shows now, as changed by picks.
		return Game.Find (name).GetComponent<tk2dSprite> ().CurrentSprite.name;
	}

	[Fact]
	public void Select_Plates_copies_a_free_plate_onto_the_plate_and_a_locked_one_only_starts_a_purchase ()
	{
		Game.Load ("Select_Plates");
		Game.Click ("Btn_plate");
		Assert.NotNull (Game.Find ("Plates"));
		Assert.Equal (0, Game.Find ("Buttons").transform.position.y);
		// The locked plate only logs a buy: the plate keeps item_1 and the panel stays open.
		Game.Click ("Plates_7", 0.3f);
		Assert.Contains ("Soomla: buy plates", Host.Log);
		Assert.Equal ("item_1", SpriteName ("Plate"));
		Assert.NotNull (Game.Find ("Plates"));
		// The free plate copies item_2 onto the plate and closes the panel.
		Game.Click ("Plates_2", 0.3f);
		Assert.Equal ("item_2", SpriteName ("Plate"));
		Assert.Null (Game.Find ("Plates"));
	}

	[Fact]
	public void Shake_Add_In_Glass_walks_the_girl_in_then_the_jug_pours_and_the_glass_picker_sets_a_free_shade ()
	{
		Game.Load ("Shake_Add_In_Glass");
		// A jug click before the girl has arrived leaves the jug in place; after one second in all
		// she stands at x = 1.5.
		Game.Click ("Btn_Jug", 0.3f);
		Assert.NotNull (Game.Find ("Btn_Jug"));
		Host.Run (0.7f);
		Assert.Equal (1.5f, Game.Find ("Girl").transform.position.x, 3);
		// The second click starts the pour; 2 s later the jug animation is gone and the glass one
		// shows.
		Game.Click ("Btn_Jug", 0.5f);
		Assert.NotNull (Game.Find ("Jug_Ani"));
		Host.Run (2);
		Assert.Null (Game.Find ("Jug_Ani"));
		Assert.NotNull (Game.Find ("Glass_Ani"));
		Assert.Equal (0, Game.Find ("Buttons").transform.position.y);
		Game.Click ("Btn_Glass");
		Game.Click ("Glasses_7", 0.3f);
		Assert.Contains ("Soomla: buy glass_designs", Host.Log);
		Assert.Equal ("item_1", SpriteName ("Shade"));
		Game.Click ("Glasses_2", 0.3f);
		Assert.Equal ("item_2", SpriteName ("Shade"));
		Assert.Null (Game.Find ("Glasses"));
	}

	[Fact]
	public void Final_Scene_sets_a_straw_copies_a_side_dish_that_can_be_dragged_then_drinks_and_eats ()
	{
		Game.Load ("Final_Scene");
		Game.Click ("Btn_Straw", 0.2f);
		Game.Click ("Straws_7", 0.2f);
		Assert.Contains ("Soomla: buy straws", Host.Log);
		Game.Click ("Straws_2", 0.2f);
		Assert.Equal ("item_2", SpriteName ("Straw"));
		Game.Click ("Btn_SideOrder", 0.2f);
		Game.Click ("Sides_7", 0.2f);
		Assert.Contains ("Soomla: buy side_orders", Host.Log);
		Game.Click ("Sides_2", 0.2f);
		// Picking a free side dish adds a copy under Clone_Obj, drawn at sorting order 100.
		GameObject dish = Game.Find ("Clone_Obj").transform.GetChild (0).gameObject;
		Assert.Equal ("item_2", dish.GetComponent<tk2dSprite> ().CurrentSprite.name);
		Assert.Equal (100, dish.GetComponent<Renderer> ().sortingOrder);
		// The press lands where the side picker's free item sat, (-1, 2); after the move and
		// release the copy sits at (0.5, 1).
		Host.Press (-1, 2);
		Host.Frame ();
		Host.Move (0.5f, 1);
		Host.Frame ();
		Host.Release ();
		Host.Frame ();
		Assert.Equal (0.5f, dish.transform.position.x, 3);
		Assert.Equal (1, dish.transform.position.y, 3);
		Game.Click ("Btn_Next", 0.2f);
		Game.Click ("Btn_Drink", 1.3f);
		Assert.Null (Game.Find ("Shake"));
		Assert.Null (Game.Find ("Glass_Mask"));
		Game.Click ("Btn_Eat", 0.2f);
		// While eating, a click adds an Eating_Mask copy as the second child of Clone_Obj, after
		// the dish.
		Host.Click (1, 1);
		Assert.Equal ("Eating_Mask(Clone)", Game.Find ("Clone_Obj").transform.GetChild (1).name);
	}

	[Theory]
	[InlineData ("Btn_Home", "MainMenu")]
	[InlineData ("Btn_Replay", "Egg_Fried")]
	public void Home_and_Replay_come_only_after_both_drinking_and_eating (string button, string level)
	{
		Game.Load ("Final_Scene");
		Game.Click ("Btn_Next", 0.2f);
		// Eating alone does not show the button; it appears only after drinking as well.
		Game.Click ("Btn_Eat", 0.2f);
		Assert.Null (Game.Find (button));
		Game.Click ("Btn_Drink", 0.2f);
		Game.Click (button, 0.1f);
		Assert.Equal (level, Game.Level);
	}

	[Fact]
	public void The_store_shows_one_item_a_page_without_Back_on_the_first_or_Next_on_the_last_and_buys_the_tagged_goods ()
	{
		// The first page shows Item0 only and has no Back button.
		Game.Load ("Store_Scene");
		Assert.Null (Game.Find ("Btn_Back"));
		Assert.NotNull (Game.Find ("Item0"));
		Assert.Null (Game.Find ("Item1"));
		Game.Click ("Buy0");
		Assert.Contains ("Soomla: buy plates", Host.Log);
		// Seven clicks on Next reach the eighth and last page, where Next is gone and Item7 shows.
		for (int page = 1; page < 8; page++)
			Game.Click ("Btn_Next", 0.1f);
		Assert.Null (Game.Find ("Btn_Next"));
		Assert.NotNull (Game.Find ("Item7"));
		Game.Click ("Buy7");
		Assert.Contains ("Soomla: buy straws", Host.Log);
		Game.Click ("Btn_Back", 0.1f);
		Assert.NotNull (Game.Find ("Item6"));
		// Play's target depends on sceneNo; with 5 the game loads Select_Plates.
		GameManager.Instance.sceneNo = 5;
		Game.Click ("Btn_Play", 0.1f);
		Assert.Equal ("Select_Plates", Game.Level);
	}

	[Theory]
	[InlineData ("Select_Plates", "Btn_plate", "Plates_7", "Plates_Locks")]
	[InlineData ("Shake_Add_In_Glass", "Btn_Glass", "Glasses_7", "Glass_Lock")]
	[InlineData ("Final_Scene", "Btn_Straw", "Straws_7", "Straw_Lock")]
	[InlineData ("Final_Scene", "Btn_SideOrder", "Sides_7", "Side_obj_Lock")]
	public void A_purchase_that_goes_through_unlocks_its_goods_so_the_lock_goes_and_the_item_can_be_chosen (string level, string picker, string item, string lockOverlay)
	{
		Game.Load (level);
		// This is set after Load, because Load runs Start, which would reset it to false.
		SoomlaStore.purchasesGoThrough = true;
		Game.Click (picker, 0.2f);
		// With purchases going through, the first click on the locked item buys it and removes the
		// lock overlay; the second click picks it and closes the panel, so the item can no longer
		// be found.
		Game.Click (item, 0.1f);
		Assert.Null (Game.Find (lockOverlay));
		Game.Click (item, 0.3f);
		Assert.Null (Game.Find (item));
	}
}
