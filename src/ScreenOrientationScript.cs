using UnityEngine;

/// <summary>
/// Reapplies the chosen orientation every frame.
/// </summary>
public class ScreenOrientationScript : MonoBehaviour 
{
	public ScreenOrientation screenOrientation;
	// Use this for initialization
	void Start () {}
	
	// Update is called once per frame
	void Update () 
	{
		Screen.orientation = screenOrientation;
	}
}
