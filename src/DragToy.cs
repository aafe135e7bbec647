/*
 * Drags toy sprites with the pointer and, on release, returns each one to its pressed position.
 * Scale, sorting order and related sprites change according to which named group the dragged
 * object belongs to. Membership is found by looking up objects named bbtoyN, toyN, mtoyN, btoyN,
 * btoyyN and rToyN for N from 1 to 8 and comparing their names with this object's own. OnMouseDown
 * raises the toy and applies its held look, and OnMouseUp undoes each of those changes group by
 * group.
 */
using UnityEngine;
using System;

[RequireComponent(typeof(BoxCollider))]

public class DragToy : MonoBehaviour
{   
	public event Action ActionDownEvent;
	public event Action ActionMoveEvent;
	public event Action ActionUpEvent;
	/// <summary>
	/// Static, so all DragToy instances share it; it holds the position of the most recent press
	/// and is where the released object is put back.
	/// </summary>
	public static Vector2 setPosOnUP;
	private Vector3 screenPoint;
	private Vector3 offset;
	private Transform[] detachedChildren;
	
	void OnMouseDown() {
  		offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z));
		Cursor.visible = false;
		setPosOnUP = gameObject.transform.position;

		if(ActionDownEvent != null)
			ActionDownEvent();

		// The two animated toys stop and return to their first frame while held, and play again on
		// release.
		if (transform.name == "toyMagnifyngGlass") {
			gameObject.GetComponent<tk2dSpriteAnimator>().StopAndResetFrame();
		}
		
		if (transform.name == "toyNeedle") {
			gameObject.GetComponent<tk2dSpriteAnimator>().StopAndResetFrame();
		}
		

		// GameObject.Find returns null when no active object has the name, so missing slots are
		// skipped; matching is by name, so this object matches slot N whenever it carries the same
		// name as the found object.
		for(int i = 0; i < 8; i++) {
			GameObject bbtoy = GameObject.Find("bbtoy" + (i+1));
			if(bbtoy != null) {
				if(transform.name == bbtoy.transform.name) {
					// A bbtoy press shows the toy with the same number at quarter opacity; release
					// sets that toy back to fully transparent.
					GameObject.Find("toy" + (i+1)).GetComponent<tk2dSprite>().color = new Color(1,1,1,0.25f);
					transform.GetComponent<Renderer>().sortingOrder = 5;
				}
			}
		}

		for(int i = 0; i < 8; i++) {
			GameObject ctoy = GameObject.Find("toy" + (i+1));
			if(ctoy != null) {
				if(transform.name == ctoy.transform.name) {
					gameObject.transform.localScale  = new Vector2(0.5f,0.5f);
					transform.GetComponent<Renderer>().sortingOrder = 20;

					// Index 1 is toy2, which must have two children; every other toy must have at
					// least one, or GetChild throws.
					if(i == 1){
						transform.GetChild(0).GetComponent<Renderer>().sortingOrder = 21;
						transform.GetChild(1).GetComponent<Renderer>().sortingOrder = 21;
					} else {
						transform.GetChild(0).GetComponent<Renderer>().sortingOrder = 21;
					}
				}
			}
		}

		// mtoy items are enlarged to 1.3 while held and have no child renderers raised.
		for(int i = 0; i < 8; i++) {
			GameObject ctoy = GameObject.Find("mtoy" + (i+1));
			if(ctoy != null) {
				if(transform.name == ctoy.transform.name) {
					gameObject.transform.localScale  = new Vector2(1.3f,1.3f);
					transform.GetComponent<Renderer>().sortingOrder = 20;
				}
			}
		}

		for(int i = 0; i < 8; i++) {
			GameObject ctoy = GameObject.Find("btoy" + (i+1));
			if(ctoy != null) {
				if(transform.name == ctoy.transform.name) {
					gameObject.transform.localScale  = new Vector2(0.8f,0.8f);
					transform.GetComponent<Renderer>().sortingOrder = 20;

					if(i == 1){
						transform.GetChild(0).GetComponent<Renderer>().sortingOrder = 21;
						transform.GetChild(1).GetComponent<Renderer>().sortingOrder = 21;
					} else {
						transform.GetChild(0).GetComponent<Renderer>().sortingOrder = 21;
					}
				}
			}
		}

		// Pressing btoyyN makes the first child sprite of rToyN fully opaque; release hides it
		// again only when this object's tag is 1.
		for(int i = 0; i < 8; i++) {
			GameObject ctoy = GameObject.Find("btoyy" + (i+1));
			if(ctoy != null) {
				if(transform.name == ctoy.transform.name) {
					GameObject.Find("rToy" + (i+1)).transform.GetChild(0).GetComponent<tk2dSprite>().color = new Color(1,1,1,1);

				}
			}
		}

		for(int i = 0; i < 8; i++) {
			GameObject rtoy = GameObject.Find("rToy" + (i+1));
			if(rtoy != null) {
				if(transform.name == rtoy.transform.name) {
					// Stops any running tween and detaches children so they do not move or scale
					// with the dragged toy; they are attached again on release.
					iTween.Stop(gameObject);
					// The children are saved before DetachChildren so that OnMouseUp can reparent
					// the same transforms.
					detachedChildren = new Transform[transform.childCount];
					for(int c = 0; c < detachedChildren.Length; c++)
						detachedChildren[c] = transform.GetChild(c);
					transform.DetachChildren();
					transform.GetComponent<Renderer>().sortingOrder = 23;
					gameObject.transform.localScale  = new Vector2(0.7f,0.7f);
				}
			}
		}

		


	}

	void OnMouseDrag() {
		var curScreenPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z);
		Vector3 curPosition = Camera.main.ScreenToWorldPoint(curScreenPoint) + offset;
			// No bounds are checked here, so the toy follows the pointer anywhere.
			this.transform.position = curPosition;
		
		if(ActionMoveEvent != null)
			ActionMoveEvent();
	}

	void OnMouseUp() {
		// The position is restored before the detached children are reparented below, so they
		// rejoin the toy at its original spot rather than where it was dropped.
		gameObject.transform.position = setPosOnUP;

		for(int i = 0; i < 8; i++) {
			GameObject bbtoy = GameObject.Find("bbtoy" + (i+1));
			if(bbtoy != null) {
				if(transform.name == bbtoy.transform.name) {
					GameObject.Find("toy" + (i+1)).GetComponent<tk2dSprite>().color = new Color(1,1,1,0f);
				
				}
			}
		}

		Cursor.visible = true;
		if(ActionUpEvent != null)
			ActionUpEvent();

		if (transform.name == "toyMagnifyngGlass") {
			gameObject.GetComponent<tk2dSpriteAnimator>().Play();
		}
		
		if (transform.name == "toyNeedle") {
			gameObject.GetComponent<tk2dSpriteAnimator>().Play();
		}

		for(int i = 0; i < 8; i++) {
			GameObject bbtoy = GameObject.Find("btoyy" + (i+1));
			if(bbtoy != null) {
				if(transform.name == bbtoy.transform.name) {
					// int.Parse throws a FormatException when the tag is not an integer, so btoyy
					// objects need numeric tags.
					if(int.Parse(gameObject.tag) == 1){
					GameObject.Find("rToy" + (i+1)).transform.GetChild(0).GetComponent<tk2dSprite>().color = new Color(1,1,1,0f);
					}
									transform.GetComponent<Renderer>().sortingOrder = 5;
				}
			}
		}

		for(int i = 0; i < 8; i++) {
			GameObject rtoy = GameObject.Find("rToy" + (i+1));
			if(rtoy != null) {
				if(transform.name == rtoy.transform.name) {
									// rToy returns to scale 1 and sorting order 1, below the order
									// 10 used by the other toy groups.
									gameObject.transform.localScale  = new Vector2(1f,1f);
									transform.GetComponent<Renderer>().sortingOrder = 1;
									foreach(Transform child in detachedChildren)
										child.SetParent(transform);
									 
									
				}
			}
		}

		// The toy, mtoy and btoy blocks restore scale 1 and sorting order 10, with children at 11;
		// this is the base layering that the press handlers raise to 20 and 21.
		for(int i = 0; i < 8; i++) {
			GameObject toy = GameObject.Find("toy" + (i+1));
			if(toy != null) {
				if(transform.name.Equals(toy.transform.name) ) {
									gameObject.transform.localScale  = new Vector2(1f,1f);
					transform.GetComponent<Renderer>().sortingOrder = 10;

					if(i == 1){
						transform.GetChild(0).GetComponent<Renderer>().sortingOrder = 11;
						transform.GetChild(1).GetComponent<Renderer>().sortingOrder = 11;
					} else {
						transform.GetChild(0).GetComponent<Renderer>().sortingOrder = 11;
					}
									}
				
			}
		}

		for(int i = 0; i < 8; i++) {
			GameObject toy = GameObject.Find("mtoy" + (i+1));
			if(toy != null) {
				if(transform.name.Equals(toy.transform.name) ) {
					gameObject.transform.localScale  = new Vector2(1f,1f);
					transform.GetComponent<Renderer>().sortingOrder = 10;
				}
				
			}
		}

		for(int i = 0; i < 8; i++) {
			GameObject toy = GameObject.Find("btoy" + (i+1));
			if(toy != null) {
				if(transform.name.Equals(toy.transform.name) ) {
					gameObject.transform.localScale  = new Vector2(1f,1f);
					transform.GetComponent<Renderer>().sortingOrder = 10;
					if(i == 1){
						transform.GetChild(0).GetComponent<Renderer>().sortingOrder = 11;
						transform.GetChild(1).GetComponent<Renderer>().sortingOrder = 11;
					} else {
						transform.GetChild(0).GetComponent<Renderer>().sortingOrder = 11;
					}
				}
				
			}
		}

	}
}
