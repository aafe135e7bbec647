/*
 * Lowers a sprite's alpha in 0.1-second steps, by alphaVal in total over about time seconds. After
 * time seconds it marks the help screen hidden in GameManager and turns off helpScreenCamera.
 */
using UnityEngine;
using System.Collections;

public class FadeIn : MonoBehaviour {
	public float time;
	public float alphaVal;
	float counter;
	
	// Use this for initialization
	void Start () {
		StartCoroutine (fadeInFunction());
		StartCoroutine(onCompleteFade());
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	IEnumerator fadeInFunction(){
		yield return new WaitForSeconds (0.1f);
		if(counter < time){
			Debug.Log("auya");
			counter += 0.1f;
			// Each step subtracts alphaVal/time*0.1, so time 2 and alphaVal 1 remove 0.05 per step
			// across about 20 steps; the RGB is reset to white each time.
			gameObject.GetComponent<tk2dSprite>().color = new Color(1,1,1, gameObject.GetComponent<tk2dSprite>().color.a - ((alphaVal/time)*0.1f));
			StartCoroutine(fadeInFunction());
		}
	}
	IEnumerator onCompleteFade(){
		yield return new WaitForSeconds (time);
		GameManager.Instance.helpScreenHide = true;
		if(GameObject.Find("helpScreenCamera").activeSelf){
			GameObject.Find("helpScreenCamera").SetActive(false);
		}
	}
}
