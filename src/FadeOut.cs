/*
 * Raises a sprite's alpha by alphaVal over about time seconds, in 0.1-second steps, resetting its
 * RGB to white each step.
 */
using UnityEngine;
using System.Collections;

public class FadeOut : MonoBehaviour {
	public float time;
	public float alphaVal;
	float counter;
	
	// Use this for initialization
	void Start () {
		StartCoroutine (fadeInFunction());
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	IEnumerator fadeInFunction(){
		yield return new WaitForSeconds (0.1f);
		if(counter < time){
			Debug.Log("auya");
			counter += 0.1f;
			// Each step adds alphaVal/time*0.1 with no clamping; for example, time 1 and alphaVal
			// 1 add 0.1 per step.
			gameObject.GetComponent<tk2dSprite>().color = new Color(1,1,1, gameObject.GetComponent<tk2dSprite>().color.a + ((alphaVal/time)*0.1f));
			StartCoroutine(fadeInFunction());
		}
	}
}
