using System;
using UnityEngine;

/// <summary>
/// The program's start. Unity can't be had here, so this does its part on the stand-in engine: it
/// supplies the levels in build order, then plays from the splash through the main menu and the
/// three Egg_Fried steps until Making_Bread has loaded.
/// </summary>
public static class Program
{
	/// <summary>
	/// Clicks the object as a player would, then waits.
	/// </summary>
	static void Click (string action, string name, float thenWait)
	{
		Console.WriteLine ("-- the player clicks " + action);
		Host.Click (GameObject.Find (name));
		Host.Run (thenWait);
	}

	public static void Main ()
	{
		Action unvisited = () => { };
		Host.Start (("Splash", Scenes.Splash), ("MainMenu", Scenes.MainMenu), ("Egg_Fried", Scenes.Egg_Fried),
			("Making_Bread", Scenes.Making_Bread), ("Making_Dough", unvisited), ("Select_Plates", unvisited),
			("Making_Shake", unvisited), ("Shake_Add_In_Glass", unvisited), ("Final_Scene", unvisited), ("Store_Scene", unvisited));
		Host.Load (0);
		Host.Run (6);
		Console.WriteLine ("-- the player presses Play");
		GameObject.Find ("MainMenu").SendMessage ("onBtnEvents", 2);
		Host.Run (2);
		Click ("the oil bottle", "IMG_OIL_Botal", 5);
		Click ("the egg", "IMG_EGG", 1);
		Click ("the spoon", "IMG_SPOON", 4);
		Click ("Next", "Btn_Next", 1);
	}
}
