/*
 * Moves the object in an endless chain of five-second linear iTween moves to random points inside
 * the min/max box. Each move names changePositon as its onComplete callback, and that callback
 * starts the next move. StartAgainMovement starts the same chain from outside.
 */
using UnityEngine;

public class RandomMovement : MonoBehaviour {

	public float maxHeight;
	public float maxWidth;
	public float minHeight;
	public float minWidth;

	void Start () {

		iTween.MoveTo (gameObject,iTween.Hash("x",GetRandomNumber(minWidth,maxWidth),"y",GetRandomNumber(minHeight,maxHeight),
			"time",5.0f,"onComplete","changePositon","onCompleteTarget",gameObject,"easeType",iTween.EaseType.linear));
	}
	

	void Update () {
	
	}
	private void changePositon()
	{
		iTween.MoveTo (gameObject,iTween.Hash("x",GetRandomNumber(minWidth,maxWidth),"y",GetRandomNumber(minHeight,maxHeight),
			"time",5.0f,"onComplete","changePositon","onCompleteTarget",gameObject,"easeType",iTween.EaseType.linear));
	}
	/// <summary>
	/// Float Random.Range, so the result lies between minimum and maximum, both inclusive.
	/// </summary>
	public float GetRandomNumber(float minimum,float maximum)
	{

		return Random.Range (minimum,maximum);

	}
	public void StartAgainMovement()
	{

		iTween.MoveTo (gameObject,iTween.Hash("x",GetRandomNumber(minWidth,maxWidth),"y",GetRandomNumber(minHeight,maxHeight),
			"time",5.0f,"onComplete","changePositon","onCompleteTarget",gameObject,"easeType",iTween.EaseType.linear));
	}

	
	

}
