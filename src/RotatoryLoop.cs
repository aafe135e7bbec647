/*
 * After Delay seconds, starts an iTween rotation on angleAxis to angle with the configured ease
 * and loop type. AnimationPlayOrStop toggles it through ani_Check: one call stops all iTweens on
 * the object, and the next call restarts the delayed rotation.
 */
using UnityEngine;
using System.Collections;

public class RotatoryLoop : MonoBehaviour {

	public string angleAxis = string.Empty;
	public float angle;
	public float time;
	public float speed;
	public float Delay;
	public iTween.EaseType easeType;
	public iTween.LoopType loopType;
	bool ani_Check = true;

	void Start () {

		StartCoroutine(rotationEffect());

	}
	

	void Update () {
	
	}

	IEnumerator rotationEffect()
	{
		yield return new WaitForSeconds(Delay);
		iTween.RotateTo(this.gameObject,iTween.Hash(angleAxis, angle, "speed", speed, 
			"time", time, "easeType",easeType, "loopType",loopType));


	}

	public void StartAgainRotation()
	{
		StartCoroutine(rotationEffect());

	}

	void AnimationPlayOrStop()
	{
		if (ani_Check)
		{
			iTween.Stop (gameObject);
			ani_Check = false;
		}
		else{
			StartCoroutine(rotationEffect());
			ani_Check = true;
		}
	}
}
