using UnityEngine;

/// <summary>
/// The game's levels in build order, for a test to load.
/// </summary>
public static class Game
{
	public static void Start ()
	{
		Host.Start (("Splash", Scenes.Splash), ("MainMenu", Scenes.MainMenu), ("Egg_Fried", Scenes.Egg_Fried),
			("Making_Bread", Scenes.Making_Bread));
	}
}
