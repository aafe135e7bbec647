/*
 * Blinks a sprite forever with a fixed period: transparent for time seconds, then opaque for time
 * seconds, then the coroutine starts a fresh copy of itself.
 */
using UnityEngine;
using System.Collections;

public class EYEBLINK1 : MonoBehaviour {
	public float time;
	
	// Use this for initialization
	void Start () {
		StartCoroutine (blinkEffect ());
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	IEnumerator blinkEffect(){
		gameObject.GetComponent <tk2dSprite> ().color = new Color (1, 1, 1, 0.0f);
		yield return new WaitForSeconds (time);
		gameObject.GetComponent <tk2dSprite> ().color = new Color (1, 1, 1, 1);
		yield return new WaitForSeconds (time);
		StartCoroutine (blinkEffect ());
	}
}
