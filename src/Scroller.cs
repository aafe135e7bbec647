/*
 * Lets the object be dragged horizontally with the mouse, limited to Min_X to Max_X with y
 * unchanged. It raises ActionDownEvent, ActionMoveEvent and ActionUpEvent on press, drag and
 * release. Unity sends these mouse callbacks only to objects with a collider, which
 * RequireComponent adds.
 */
using UnityEngine;

[RequireComponent(typeof(BoxCollider))]
public class Scroller : MonoBehaviour {


	public static Vector2 setPosOnUP;

	bool isSoapPress = false;
	
	/// <summary>
	/// Its z, 0 unless set, is the depth passed to ScreenToWorldPoint.
	/// </summary>
	Vector3 screenPoint;
	Vector3 offset;

	public float Max_X,Min_X;

	public event System.Action ActionDownEvent;
	public event System.Action ActionMoveEvent;
	public event System.Action ActionUpEvent;

	
	void OnMouseDown()
	{
		


		// The offset keeps the grab point, so the object keeps its distance from the pointer
		// instead of snapping its centre to it.
		offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z));
		
		Cursor.visible = false;
		Debug.Log ("tpuchDown");

		if (ActionDownEvent != null) {
			ActionDownEvent ();
		}

	}

	void OnMouseDrag()
	{
		
		Vector3 curScreenPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z);
		Vector3 curPosition = Camera.main.ScreenToWorldPoint(curScreenPoint) + offset;

		// A position outside the range is skipped rather than clamped, so the object stays at its
		// last position inside the range.
		if (curPosition.x >= Min_X && curPosition.x <= Max_X) {
			Debug.Log("movig");

			transform.position = new Vector2 (curPosition.x, transform.position.y);
		}

		if (ActionMoveEvent != null) {
			ActionMoveEvent ();
		}
		
		
		
	}
	
	void OnMouseUp()
	{
		
		Debug.Log ("tpuch Up");
		Cursor.visible = true;

		if (ActionUpEvent != null) {
			ActionUpEvent ();
		}
		
	}

	
}
