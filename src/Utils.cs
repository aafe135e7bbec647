/*
 * Static helpers that convert coordinates laid out for a 480 by 800 design into current screen
 * pixels, start a ping-pong scale loop, and write unlock flags to PlayerPrefs through
 * PlayerPrefsX.
 */
using UnityEngine;

public class Utils
{

	public static float getX (float valX)
	{
		
		
		// For example, valX 240 gives 50, so half of Screen.width: 540 on a 1080-pixel-wide
		// screen.
		float x = (valX / 480.0f) * 100.0f;
		
		return ((x / 100.0f) *  Screen.width);
		
		
	}
	
	public static float getY (float valY)
	{
		
	
		
		// valY is a float, so dividing by the int 800 is still float division; 400 gives half of
		// Screen.height.
		float y = (valY / 800) * 100;
		
		return ((y / 100) * Screen.height);
		
		
	}

	
	public bool isBackKeyPressed ()
	{
		return Input.GetKeyDown (KeyCode.Escape);
	}


	/// <summary>
	/// Same formula as getX.
	/// </summary>
	public static float percX (float valX)
	{
		
		
		float x = (valX / 480.0f) * 100.0f;
		
		return ((x / 100.0f) *  Screen.width);
		
		
	}
	
	public static float percY (float valY)
	{
		
		float y = (valY / 800) * 100;
		
		return ((y / 100.0f) * Screen.height);
		
		
	}
	
	// Zoom In and Zoom Out Modifier
	
	public static void ZoomInOutModifier (GameObject pGameObject, float pTime, float pScaleValueX, float pScaleValueY, float pScaleValueZ)
	{
		// The pingPong loop scales the object to the given values and back without end.
		iTween.ScaleTo (pGameObject, iTween.Hash ("x", pScaleValueX, "y", pScaleValueY, "z", pScaleValueZ, "time", pTime, "loopType", iTween.LoopType.pingPong));				
	}


	public static void unlock_Plates()
	{

		Debug.Log ("perchase" + PlayerPrefsX.GetBool ("unlock_plates", true));

		// These unlock methods store false, the opposite of the true that LockInApps sets on first
		// run; the log shows the earlier value, true when the key is absent.
		PlayerPrefsX.SetBool ("unlock_plates",false);

	}

	public static void unlock_Glass()
	{
		Debug.Log ("perchase" + PlayerPrefsX.GetBool ("unlock_glass", true));
		PlayerPrefsX.SetBool ("unlock_glass",false);
		
	}
	
	public static void unlock_Side_Order()
	{
		Debug.Log ("perchase" + PlayerPrefsX.GetBool ("unlock_side_order", true));
		PlayerPrefsX.SetBool ("unlock_side_order",false);
		
	}
	
	public static void unlock_Straw()
	{
		Debug.Log ("perchase" + PlayerPrefsX.GetBool ("unlock_straw", true));
		PlayerPrefsX.SetBool ("unlock_straw",false);
		
	}

	public static void unlockLevel3()
	{
		PlayerPrefsX.SetBool("level3lock",false);
	}

	public static void unlockLevel4()
	{
		PlayerPrefsX.SetBool("level4lock",false);
	}
	
	
}
