using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

public class SplashTests
{
	[Fact]
	public void Splash_counts_the_launch_and_loads_the_main_menu_after_5_5_seconds ()
	{
		Game.Start ();
		Host.Load (0);
		Host.Run (5);
		Assert.Equal (1, PlayerPrefs.GetInt ("rating_dialog"));
		Assert.Equal (0, Application.loadedLevel);
		Host.Run (1);
		Assert.Equal (1, Application.loadedLevel);
	}
}
