/*
 * After Delay seconds, rotates the object on angleAxis to angle with iTween, waits time plus
 * Delay, then rotates that axis back to 0, once per Start.
 */
using UnityEngine;
using System.Collections;

public class RotatoryEffect : MonoBehaviour {

	/// <summary>
	/// iTween reads this as the axis key, such as "x", "y" or "z".
	/// </summary>
	public string angleAxis = string.Empty;
	public float angle;
	public float time;
	public float speed;
	public float Delay;

	void Start () {

		StartCoroutine(rotationEffect());

	}
	

	void Update () {
	
	}

	IEnumerator rotationEffect()
	{
		yield return new WaitForSeconds(Delay);
		iTween.RotateTo(this.gameObject,iTween.Hash(angleAxis,angle,"speed",speed,"time",time,"easeType",iTween.EaseType.linear));
		yield return new WaitForSeconds(time+Delay);
		iTween.RotateTo(this.gameObject,iTween.Hash(angleAxis,0,"speed",speed,"time",time,"easeType",iTween.EaseType.linear));
	}

}
