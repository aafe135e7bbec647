/*
 * Moves the object between random points inside a fixed box centred on the origin. Each
 * five-second linear iTween move calls changePositon on completion, which turns the object 90
 * degrees on z and starts the next move. The bounds are static, so every instance shares them.
 */
using UnityEngine;

public class insectsMovement : MonoBehaviour {

	public static  float maxHeight = 3.858404f;
	public static float maxWidth = 2.386831f;
	public static float minHeight = -3.858404f;
	public static float minWidth = -2.386831f;

	void Start () {
		
		iTween.MoveTo (gameObject,iTween.Hash("x",GetRandomNumber(minWidth,maxWidth),"y",GetRandomNumber(minHeight,maxHeight),
			"time",5.0f,"onComplete","changePositon","onCompleteTarget",gameObject,"easeType",iTween.EaseType.linear));
	}
	
	
	void Update () 
	{

	}

	void changePositon()
	{
		gameObject.transform.Rotate(new Vector3(0, 0 ,90));

		iTween.MoveTo (gameObject,iTween.Hash("x",GetRandomNumber(minWidth,maxWidth),"y",GetRandomNumber(minHeight,maxHeight),
			"time",5.0f,"onComplete","changePositon","onCompleteTarget",gameObject,"easeType",iTween.EaseType.linear));
	}
	public float GetRandomNumber(float minimum,float maximum)
	{
		
		return Random.Range (minimum,maximum);

	}


}
