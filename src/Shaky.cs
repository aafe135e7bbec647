/*
 * At Start, begins a looping iTween position shake on each of x and y with a positive amount; for
 * example shakyX 0.1 with shakyY 0 shakes along x only. If neither is positive, nothing shakes.
 */
using UnityEngine;

public class Shaky : MonoBehaviour {

	public float shakyX;
	public float shakyY;
	public float time;


	// Use this for initialization
	void Start () {
		if (shakyX > 0 && shakyY <= 0)
			iTween.ShakePosition (this.gameObject, iTween.Hash ("x", shakyX, "loopType", iTween.LoopType.loop, "time", time));
		else if (shakyY > 0 && shakyX <= 0)
			iTween.ShakePosition (this.gameObject, iTween.Hash ("y", shakyY, "loopType", iTween.LoopType.loop, "time", time));
		else if (shakyX > 0 && shakyY > 0)
			iTween.ShakePosition (this.gameObject, iTween.Hash ("x", shakyX, "y", shakyY, "loopType", iTween.LoopType.loop, "time", time));
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
