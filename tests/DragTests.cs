/*
 * Builds small scenes by hand after Game.Start. Make and Sprite create named objects, and Basics
 * is given the names of extra objects that the components look up. The pointer is driven through
 * Host: Press, Move and Release, with Frame or Run moving time on. Drag leaves the button held, so
 * a test can check the state mid-drag before it releases. Receiver counts the completion messages
 * sent by name to its own object, so a test can tell how many times a puzzle has finished.
 */
using UnityEngine;
using Xunit;
using static Scenes;

/// <summary>
/// Receives the completion message that JigSaw and ScaleDecIncNew send.
/// </summary>
public class Receiver : MonoBehaviour
{
	/// <summary>
	/// Starts at 0 and goes up by one per Done message.
	/// </summary>
	public int calls;

	/// <summary>
	/// Reached only by name through SendMessage, which is why the tests set CompleteionCallBack and
	/// actionName to "Done".
	/// </summary>
	void Done ()
	{
		calls++;
	}
}

/// <summary>
/// Jobs 17 to 21: the components that the pointer drags, and the puzzles that they play.
/// </summary>
public class DragTests
{
	/// <summary>
	/// The pointer is pressed at the start point, moved, and the given time is run, with the button
	/// still down at the end.
	/// </summary>
	static void Drag (float fromX, float fromY, float toX, float toY, float seconds = 0.02f)
	{
		Host.Press (fromX, fromY);
		// One frame passes between press and move, so the press is seen at the start point before
		// the pointer moves.
		Host.Frame ();
		Host.Move (toX, toY);
		Host.Run (seconds);
	}

	/// <summary>
	/// Checks x and y to 3 decimals.
	/// </summary>
	static void AssertAt (GameObject g, float x, float y)
	{
		Assert.Equal (x, g.transform.position.x, 3);
		Assert.Equal (y, g.transform.position.y, 3);
	}

	[Fact]
	public void DragToy_picks_a_toy_up_by_its_name_group_follows_the_pointer_and_puts_it_back_on_release ()
	{
		Game.Start ();
		Basics ();
		// The toy sits at 1,1 in sorting order 10, with a child one order above it.
		GameObject toy = Game.Sprite ("toy1", 1, 1, 0);
		toy.AddComponent<DragToy> ();
		GameObject part = Game.Sprite ("part", 1, 1, 0, toy);
		// While held, the toy follows the pointer to -1,-2 at half scale. Its sorting order rises
		// to 20 and the child keeps one above, at 21.
		Drag (1, 1, -1, -2);
		Assert.Equal (0.5f, toy.transform.localScale.x);
		Assert.Equal (20, toy.GetComponent<Renderer> ().sortingOrder);
		Assert.Equal (21, part.GetComponent<Renderer> ().sortingOrder);
		AssertAt (toy, -1, -2);
		// On release the toy returns to 1,1 at scale 1, with orders 10 and 11.
		Host.Release ();
		Host.Frame ();
		AssertAt (toy, 1, 1);
		Assert.Equal (1, toy.transform.localScale.x);
		Assert.Equal (10, toy.GetComponent<Renderer> ().sortingOrder);
		Assert.Equal (11, part.GetComponent<Renderer> ().sortingOrder);
		// The guide is a child of rToy1. While rToy1 is dragged to -2,-1 the guide stays at -2,1.
		GameObject rToy = Game.Sprite ("rToy1", -2, 1, 0);
		rToy.AddComponent<DragToy> ();
		GameObject guide = Game.Sprite ("guide", -2, 1, 0, rToy);
		// btoyy1 is tagged 1. Only while it is held does the guide's colour alpha read 1, and
		// release sets it back to 0.
		GameObject btoyy = Game.Sprite ("btoyy1", 2, -2, 0);
		btoyy.AddComponent<DragToy> ();
		btoyy.tag = "1";
		Drag (-2, 1, -2, -1);
		AssertAt (guide, -2, 1);
		Host.Release ();
		Host.Frame ();
		// Goes on from where the rToy1 drag left the pointer; the press is made again at btoyy1's
		// place.
		Drag (2, -2, 0, -3);
		Assert.Equal (1, guide.GetComponent<tk2dSprite> ().color.a);
		Host.Release ();
		Host.Frame ();
		Assert.Equal (0, guide.GetComponent<tk2dSprite> ().color.a);
	}

	[Fact]
	public void DragShake_stops_at_the_screen_rectangle_and_stays_where_dropped_and_Scroller_keeps_to_x_within_its_range ()
	{
		Game.Start ();
		Basics ();
		GameObject shake = Make ("shake");
		shake.AddComponent<DragShake> ();
		Drag (0, 0, 1, 1);
		// Moving on to 3,1 leaves the shake at 1,1, so the drag stops at the screen rectangle
		// rather than following.
		Host.Move (3, 1);
		Host.Frame ();
		Host.Release ();
		Host.Frame ();
		AssertAt (shake, 1, 1);
		// Scroller is limited to x between -1 and 1.
		Scroller scroller = Make ("bar", 0, -3).AddComponent<Scroller> ();
		scroller.Min_X = -1;
		scroller.Max_X = 1;
		Drag (0, -3, 0.5f, -1);
		AssertAt (scroller.gameObject, 0.5f, -3);
		// A move to x 2, past Max_X 1, leaves the bar at 0.5 instead of clamping it to 1. Vertical
		// moves were already ignored: y stayed at -3.
		Host.Move (2, -3);
		Host.Frame ();
		AssertAt (scroller.gameObject, 0.5f, -3);
	}

	[Fact]
	public void DragSwipe_steps_the_filler_and_injection_on_each_swipe_and_the_seventh_finishes_the_puzzle ()
	{
		Game.Start ();
		Basics ("bell");
		// Seven sprite names per collection, indexed 0 to 6.
		string[] fillers = new string[7], injections = new string[7];
		for (int i = 0; i < 7; i++) {
			fillers [i] = "filler" + i;
			injections [i] = "inj" + i;
		}
		Make ("injectionFiller").AddComponent<tk2dSprite> ().Collection = new tk2dSpriteCollectionData (fillers);
		Make ("INJ").AddComponent<tk2dSprite> ().Collection = new tk2dSpriteCollectionData (injections);
		Make ("indC2").AddComponent<tk2dSprite> ();
		Make ("c10");
		Make ("p1").AddComponent<ParticleSystem> ();
		Make ("injectionPuzzle");
		Make ("injectiontool");
		GameObject syringe = Make ("syringe", 1, 1);
		syringe.AddComponent<SpriteRenderer> ();
		syringe.AddComponent<DragSwipe> ();
		for (int swipe = 1; swipe <= 7; swipe++) {
			// Each swipe runs from 1,1 to -0.5,-0.5 over 0.1 s, is released, and then has 1 s to
			// settle.
			Drag (1, 1, -0.5f, -0.5f, 0.1f);
			Host.Release ();
			Host.Run (1);
			// After swipe n, for n up to 6, both sprites show name n. For example, after the third
			// swipe they show filler3 and inj3.
			if (swipe <= 6) {
				Assert.Equal ("filler" + swipe, Game.Find ("injectionFiller").GetComponent<tk2dSprite> ().CurrentSprite.name);
				Assert.Equal ("inj" + swipe, Game.Find ("INJ").GetComponent<tk2dSprite> ().CurrentSprite.name);
				Assert.Equal (1, Game.Alpha ("indC2"));
			}
		}
		// The seventh swipe tags the filler "100" and starts the bell and the p1 particles.
		Assert.Equal ("100", Game.Find ("injectionFiller").tag);
		Assert.True (Game.Find ("bell").GetComponent<AudioSource> ().isPlaying);
		Assert.True (Game.Find ("p1").GetComponent<ParticleSystem> ().isPlaying);
		// 3 s later the puzzle has moved to y -8 and the tool to x -1.53.
		Host.Run (3);
		Assert.Equal (-8, Game.Find ("injectionPuzzle").transform.position.y, 3);
		Assert.Equal (-1.53f, Game.Find ("injectiontool").transform.position.x, 3);
	}

	/// <summary>
	/// The piece that is in play, tagged 1.
	/// </summary>
	static GameObject Live (GameObject pieces)
	{
		// Children are scanned in order. The first one tagged 1 that is active in its own right is
		// the one in play.
		for (int i = 0; i < pieces.transform.childCount; i++)
			if (pieces.transform.GetChild (i).tag == "1" && pieces.transform.GetChild (i).gameObject.activeSelf)
				return pieces.transform.GetChild (i).gameObject;
		// Null when no active child is tagged 1.
		return null;
	}

	[Fact]
	public void JigSaw_shows_the_slot_of_each_placed_piece_brings_a_next_one_and_calls_back_when_all_are_placed ()
	{
		Game.Start ();
		Basics ("SPARKLE1", "SPARKLE2", "SPARKLE3", "SPARKLE4", "thinkSound");
		Make ("newStar").AddComponent<ParticleSystem> ();
		// pPos marks where each next piece is brought: x 0, y -3.
		Make ("pPos", 0, -3);
		GameObject slots = Make ("settledObjects"), pieces = Make ("setUpObjects");
		// Slots sit at x -1, 0, 1 on y 2 with hidden renderers. Pieces sit at x -2, 0, 2 on y -1.
		for (int i = 0; i < 3; i++) {
			Make ("slot" + i, i - 1, 2, slots).AddComponent<BoxCollider> ();
			Game.Find ("slot" + i).AddComponent<SpriteRenderer> ().enabled = false;
			Make ("piece" + i, i * 2 - 2, -1, pieces).AddComponent<BoxCollider> ();
			Game.Find ("piece" + i).AddComponent<SpriteRenderer> ();
		}
		// Only piece0 starts in play.
		Game.Find ("piece0").tag = "1";
		GameObject board = Make ("board");
		board.AddComponent<JigSaw> ().CompleteionCallBack = "Done";
		Receiver receiver = board.AddComponent<Receiver> ();
		Host.Frame ();
		for (int placed = 1; placed <= 3; placed++) {
			GameObject live = Live (pieces);
			// Index 5 is the digit after "piece", so piece2 gives 2 and is matched with slot2.
			int i = live.name [5] - '0';
			// The piece is set onto its slot directly, with no drag.
			live.transform.position = Game.Find ("slot" + i).transform.position;
			// 1.1 s later the slot's renderer is on and the piece is inactive.
			Host.Run (1.1f);
			Assert.True (Game.Find ("slot" + i).GetComponent<SpriteRenderer> ().enabled);
			Assert.False (live.activeSelf);
			// Done arrives only with the third piece. Until then the next live piece waits at
			// pPos.
			Assert.Equal (placed == 3 ? 1 : 0, receiver.calls);
			if (placed < 3)
				AssertAt (Live (pieces), 0, -3);
		}
	}

	[Theory]
	[InlineData (false)]
	[InlineData (true)]
	public void ScaleDecIncNew_shrinks_or_grows_what_is_under_the_tool_to_its_limit_and_one_left_before_goes_back_to_tag_1 (bool grow)
	{
		Game.Start ();
		Basics ("SPARKLE1", "SPARKLE2", "SPARKLE3", "SPARKLE4", "rub", "done");
		// dirt1 sits at x -1 and dirt2 at x 1, both tagged 1.
		for (int i = 1; i <= 2; i++) {
			Make ("dirt" + i, i * 2 - 3, 0).AddComponent<BoxCollider> ();
			Game.Find ("dirt" + i).AddComponent<SpriteRenderer> ();
			Game.Find ("dirt" + i).tag = "1";
		}
		// The tool starts at 0,4, away from both dirt objects.
		GameObject tool = Make ("tool", 0, 4);
		tool.AddComponent<BoxCollider> ();
		GameObject particles = Make ("rubParticles");
		particles.AddComponent<ParticleSystem> ();
		particles.AddComponent<SpriteRenderer> ();
		ScaleDecIncNew scaler = Make ("scaler").AddComponent<ScaleDecIncNew> ();
		scaler.numberOfObjects = 2;
		scaler.ObjectsNameInitial = "dirt";
		scaler.toolRect = tool;
		scaler.TargetObject = Make ("target");
		Receiver receiver = scaler.TargetObject.AddComponent<Receiver> ();
		scaler.actionName = "Done";
		scaler.alphaValue = 0.1f;
		// The limit scale is 1.5 when growing and 0.3 when shrinking.
		scaler.lastAlphaValue = grow ? 1.5f : 0.3f;
		scaler.isScaleInc = grow;
		scaler.isScaleDec = !grow;
		scaler.particlesOnAlphaDec = particles;
		scaler.soundOnAlphaDec = Game.Find ("rub");
		scaler.completeionSound = Game.Find ("done");
		// With the tool over dirt1, 0.06 s is enough to tag it "2" and start the rub sound and
		// particles.
		tool.transform.position = new Vector2 (-1, 0);
		Host.Run (0.06f);
		Assert.Equal ("2", Game.Find ("dirt1").tag);
		Assert.True (particles.GetComponent<ParticleSystem> ().isPlaying);
		Assert.True (Game.Find ("rub").GetComponent<AudioSource> ().isPlaying);
		// 0.3 s more takes dirt1 to its limit and tags it "100". Done is sent once and the
		// completion sound plays. The renderer stays on only when growing.
		Host.Run (0.3f);
		Assert.Equal ("100", Game.Find ("dirt1").tag);
		Assert.Equal (grow ? 1.5f : 0.3f, Game.Find ("dirt1").transform.localScale.x, 1);
		Assert.Equal (1, receiver.calls);
		Assert.True (Game.Find ("done").GetComponent<AudioSource> ().isPlaying);
		Assert.Equal (grow, Game.Find ("dirt1").GetComponent<Renderer> ().enabled);
		// Over dirt2, the last one left, the tag becomes "2".
		tool.transform.position = new Vector2 (1, 0);
		Host.Frame ();
		Assert.Equal ("2", Game.Find ("dirt2").tag);
		// With the tool away again, dirt2 goes back to "1" and the particles stop.
		tool.transform.position = new Vector2 (0, 4);
		Host.Frame ();
		Assert.Equal ("1", Game.Find ("dirt2").tag);
		Assert.False (particles.GetComponent<ParticleSystem> ().isPlaying);
	}
}
