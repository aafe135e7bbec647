/*
 * Blinks a sprite forever. It stays transparent for a random time between timeMin and timeMax,
 * then opaque for a quarter of that range, and the coroutine then restarts itself.
 */
using UnityEngine;
using System.Collections;

public class EYEBLINK : MonoBehaviour {
	public float timeMax;
	public float timeMin;
	
	// Use this for initialization
	void Start () {
		StartCoroutine (blinkEffect ());
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	IEnumerator blinkEffect(){
				gameObject.GetComponent <tk2dSprite> ().color = new Color (1, 1, 1, 0.0f);
				yield return new WaitForSeconds (Random.Range (timeMin, timeMax));
				gameObject.GetComponent <tk2dSprite> ().color = new Color (1, 1, 1, 1);
				// For example, timeMin 2 and timeMax 6 give 2 to 6 seconds transparent and 0.5 to
				// 1.5 seconds opaque.
				yield return new WaitForSeconds (Random.Range (timeMin/4, timeMax/4));
				StartCoroutine (blinkEffect ());
	}
}
