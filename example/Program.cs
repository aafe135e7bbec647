using System;
using UnityEngine;

/// <summary>
/// The program's start. Unity can't be had here, so this does its part on the stand-in engine: it
/// supplies the levels in build order, then plays from the splash through the main menu and the
/// three Egg_Fried steps until Making_Bread has loaded.
/// </summary>
public static class Program
{
	static void Player (string action)
	{
		Console.WriteLine ("-- the player " + action);
	}

	public static void Main ()
	{
		Action unvisited = () => { };
		Host.Start (("Splash", Scenes.Splash), ("MainMenu", Scenes.MainMenu), ("Egg_Fried", Scenes.Egg_Fried),
			("Making_Bread", Scenes.Making_Bread), ("Making_Dough", unvisited), ("Select_Plates", unvisited),
			("Making_Shake", unvisited), ("Shake_Add_In_Glass", unvisited), ("Final_Scene", unvisited), ("Store_Scene", unvisited));
		Host.Load (0);
		Host.Run (6);
		Player ("presses Play");
		GameObject.Find ("MainMenu").SendMessage ("onBtnEvents", 2);
		Host.Run (2);
		Player ("clicks the oil bottle");
		Host.Click (GameObject.Find ("IMG_OIL_Botal"));
		Host.Run (5);
		Player ("clicks the egg");
		Host.Click (GameObject.Find ("IMG_EGG"));
		Host.Run (1);
		Player ("clicks the spoon");
		Host.Click (GameObject.Find ("IMG_SPOON"));
		Host.Run (4);
		Player ("clicks Next");
		Host.Click (GameObject.Find ("Btn_Next"));
		Host.Run (1);
	}
}
