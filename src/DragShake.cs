/*
 * Lets the player drag this object with the mouse or touch while keeping it inside a fixed
 * rectangle. It raises press, move and release events for other scripts to subscribe to. The
 * offset taken on press keeps the grab point under the pointer, so the object's centre does not
 * jump to the cursor.
 */
using UnityEngine;
using System;


[RequireComponent(typeof(BoxCollider))]
public class DragShake : MonoBehaviour
{   private bool isChange;
	public event Action ActionDownEvent;
	public event Action ActionMoveEvent;
	public event Action ActionUpEvent;
	public static Vector2 setPosOnUpMeat;
	public static Vector2 setPosOnUpPoop;
	public static Vector2 setPosOnUpOnion;
	public static Vector2 setPosOnUpBread;
	public static Vector2 setPosOnUpShoe;
	public static Vector2 setPosOnUpCheese;

	private Vector3 screenPoint;
	private Vector3 offset;
	
	private void OnMouseDown() {
  		// screenPoint is never assigned in this class, so the depth passed to ScreenToWorldPoint
  		// is always 0.
  		offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z));
		Cursor.visible = false;
		if(ActionDownEvent != null)
			ActionDownEvent();
	}

	private void OnMouseDrag() {
		var curScreenPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z);
		Vector3 curPosition = Camera.main.ScreenToWorldPoint(curScreenPoint) + offset;

		// The new position is applied only when x and y both fall strictly inside these bounds; a
		// pointer outside them leaves the object at its last valid spot, and the move event still
		// fires.
		if (curPosition.x < 1.926316f && curPosition.x > -2.001303f) {
				if (curPosition.y > -3.518781f && curPosition.y < 3.447724f) {
						transform.position = curPosition;
				}
		} 

		if(ActionMoveEvent != null)
			ActionMoveEvent();
	}

	private void OnMouseUp() {
		Cursor.visible = true;
		if(ActionUpEvent != null)
			ActionUpEvent();
	}
}
