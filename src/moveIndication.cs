/*
 * At Start, turns the object by rotate degrees on z when that is positive, then tweens it by x and
 * y from its current position with the chosen ease and loop type. Only positive offsets move it: x
 * 0.5 with y 0 moves along x only, and if neither is positive nothing moves.
 */
using UnityEngine;

public class moveIndication : MonoBehaviour {

	public float x;
	public float y;
	public float rotate;
	public float time;
	public iTween.EaseType easeType;
	public iTween.LoopType loopType;

	void Start () {
		if (rotate > 0) {
		
						gameObject.transform.Rotate(new Vector3(0, 0, rotate));
				}
		if (x > 0 && y <= 0) {
		iTween.MoveTo (gameObject, iTween.Hash ("x", gameObject.transform.position.x + x, "time", time, "loopType",loopType, "easeType", easeType));
		}else if (y > 0 && x <= 0) {

			iTween.MoveTo (gameObject, iTween.Hash ("y", gameObject.transform.position.y + y, "time", time, "loopType",loopType, "easeType", easeType));

		}else if(x>0 && y >0){

			iTween.MoveTo (gameObject, iTween.Hash ("x", gameObject.transform.position.x + x,"y",gameObject.transform.position.y + y, "time", time, "loopType",loopType, "easeType", easeType));
		}
	}
	

	void Update () {
	
	}
}
