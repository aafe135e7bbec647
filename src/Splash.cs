/*
 * Counts starts of this scene in PlayerPrefs and loads build index 1 after 5.5 s. Other coroutines
 * here zoom the tk2d camera, blink loading dots and spin falling objects, and changeSpriteColor
 * converts 0 to 255 colour values.
 */
using UnityEngine;
using System.Collections;

public class Splash : MonoBehaviour {
	int count;
	// Use this for initialization
	void Start () {
		StartCoroutine (postToMain ());
		// rating_dialog starts at 0 and grows by one on each start of this scene.
		int counter = PlayerPrefs.GetInt("rating_dialog", 0);
		counter++;
		PlayerPrefs.SetInt("rating_dialog", counter);
		if (!PlayerPrefsX.GetBool("CHECK_ADS_FREE", true)) {
			
		}
	} 

	// Update is called once per frame
	void Update () {

	}

	IEnumerator callCamerZooming()
	{
		yield return new WaitForSeconds (2f);
		iTween.MoveTo (GameObject.Find ("tk2dCamera"), iTween.Hash (
						"x", 1.35f,
					"time", 3.5f,
					"easeType", iTween.EaseType.linear
				));
		StartCoroutine (CAMERZOOMING ());
	}
	IEnumerator postToMain()
	{
		yield return new WaitForSeconds (5.5f);

		Application.LoadLevel(1);
	}

	IEnumerator postObjectFall(GameObject obj)
	{
		Handheld.Vibrate ();
		obj.GetComponent<Rigidbody>().isKinematic = false;
		obj.GetComponent<BoxCollider>().isTrigger = true;
		iTween.RotateTo (obj, iTween.Hash (
			"z", 500,
			"speed", 80f,
			"loopType", iTween.LoopType.loop
			));

		yield return new WaitForSeconds (0.5f);
	}
	public static void changeSpriteColor(tk2dSprite sprite,float rValue,float gValue,float bValue)
	{
				// Dividing by 255 maps to Unity's 0 to 1 range, e.g. 255, 128, 0 gives 1, about
				// 0.502, 0.
				float parsedR = rValue / 255;
				float parsedG = gValue / 255;
				float parsedB = bValue / 255;
				sprite.color = new Color (parsedR,parsedG,parsedB);
	}
	IEnumerator CAMERZOOMING()
	{
		yield return new WaitForSeconds (0.01f);
		// Adds 0.005 per step until the zoom reaches 1.9, e.g. 180 steps from 1.0; each step waits
		// at least a frame.
		GameObject.Find ("tk2dCamera").GetComponent<tk2dCamera> ().ZoomFactor = GameObject.Find ("tk2dCamera").GetComponent<tk2dCamera> ().ZoomFactor + 0.005f;
		if(GameObject.Find ("tk2dCamera").GetComponent<tk2dCamera> ().ZoomFactor <1.9f)
		{
			StartCoroutine(CAMERZOOMING());
		}
	}

	IEnumerator dotAnimation()
	{
		yield return new WaitForSeconds (0.5f);
		// count runs 1 to 3 to show dot1 to dot3, then after another 0.5 s all three hide and it
		// resets to 0, repeating forever.
		count ++;
		GameObject.Find("dot"+count).GetComponent<Renderer>().enabled = true;
		if(count >= 3){
			count = 0;
			yield return new WaitForSeconds (0.5f);
		GameObject.Find("dot1").GetComponent<Renderer>().enabled = false;
		GameObject.Find("dot2").GetComponent<Renderer>().enabled = false;
		GameObject.Find("dot3").GetComponent<Renderer>().enabled = false;
		}
		StartCoroutine (dotAnimation ());
	}
}
