/*
 * Moves the object linearly to (finalx, finaly) over time seconds, then jumps it back to
 * (initialx, initialy) and repeats without end. Assigning a Vector2 to position sets z to 0 on
 * each reset.
 */
using UnityEngine;
using System.Collections;

public class dropFallingEffect : MonoBehaviour {

	public float initialx;
	public float initialy;
	public float finalx;
	public float finaly;
	public float time;
	bool twist = false;
	float newPOsx;
	float newPOsy;



	void Start () {

		moveLeft();
	}
	
	void moveLeft()
	{
		iTween.MoveTo (gameObject,iTween.Hash("x",finalx,"y",finaly,"time",time,"easeType",iTween.EaseType.linear));
		StartCoroutine(reposition());

	}


	IEnumerator reposition()
	{
		
		yield return new WaitForSeconds(time);
		gameObject.transform.position = new Vector2(initialx,initialy);
		moveLeft();



		
	}

	void Update () {
	
	}
}
