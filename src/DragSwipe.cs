/*
 * Turns drag gestures into steps of an injection-filling sequence. While pressed, it counts drag
 * frames spent below and left of both the press position and the object "c10". Each time more than
 * three such frames accumulate, onInj advances the filler and INJ sprites. After six steps, the
 * next trigger plays the finishing effects and moves the puzzle and tool away. On release the
 * object always snaps back to where it was pressed, and a tag of "100" on injectionFiller makes
 * later presses return early.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;

[RequireComponent(typeof(BoxCollider))]

public class DragSwipe : MonoBehaviour
{   
	public event Action ActionDownEvent;
	public event Action ActionMoveEvent;
	public event Action ActionUpEvent;
	/// <summary>
	/// Shared by every DragSwipe instance: the position at the last press, used as the left/down
	/// reference while dragging and as the snap-back point on release.
	/// </summary>
	public static Vector2 setPosOnUP;
	public Vector2 dummLensPos;
	int z = 0;
	int imgCounter = 0;
	int counter = 0;
	bool once = false;
	private Vector3 screenPoint;
	private Vector3 offset;
	
	void OnMouseDown() {

		     if(GameObject.Find("injectionFiller").tag == "100"){
		     	return;
		     }
  	 	      	offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z));
		  	 Cursor.visible = false;
			setPosOnUP = gameObject.transform.position;
			z = transform.GetComponent<Renderer>().sortingOrder;
			if(ActionDownEvent != null)
				ActionDownEvent();
			GameManager.Instance.touchDown = true;
	}

	void OnMouseDrag() {
		var curScreenPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z);
		Vector3 curPosition = Camera.main.ScreenToWorldPoint(curScreenPoint) + offset;

		// A frame counts only when the pointer-adjusted position is left of and below both the
		// press position and "c10"; such frames return early, so the move event is not raised for
		// them.
		if (curPosition.x < setPosOnUP.x && curPosition.y < setPosOnUP.y) {
			if(curPosition.x < GameObject.Find("c10").transform.position.x){
	       	if(curPosition.y < GameObject.Find("c10").transform.position.y){
		        counter++;
		        Debug.Log("counter"+counter);
		        // On the fourth qualifying frame the counter jumps to -110, so further frames
		        // cannot retrigger at once; onInj sets it back to 0 half a second later, and
		        // OnMouseUp also resets it.
		        if(counter > 3){
		        	counter = -110;
		        	StartCoroutine(onInj());	
		        }
		        return;
	        }
	       }
		}
		
		if(ActionMoveEvent != null)
			ActionMoveEvent();
	}

	void OnMouseUp() {
	counter = 0;
			GameManager.Instance.touchDown = false;
						transform.GetComponent<Renderer>().sortingOrder = z;
						transform.gameObject.transform.position = setPosOnUP;
			Cursor.visible = true;
			if(ActionUpEvent != null)
				ActionUpEvent();
	}
	IEnumerator onInj(){
		// imgCounter goes from 1 to 6 over the first six calls, loading sprites filler1 to filler6
		// and inj1 to inj6; the seventh call finds 6 and takes the finishing branch.
		if(imgCounter <= 5){
			 imgCounter ++;
		GameObject.Find("indC2").GetComponent<tk2dSprite>().color = new Color(1f,1f,1f,0f);
		GameObject.Find("injectionFiller").GetComponent<tk2dSprite>().SetSprite(GameObject.Find("injectionFiller").GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("filler"+imgCounter));
		GameObject.Find("INJ").GetComponent<tk2dSprite>().SetSprite(GameObject.Find("INJ").GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("inj"+imgCounter));	
		yield return new WaitForSeconds(0.5f);
		// Resetting here and testing again half a second later shows indC2 again only if no
		// qualifying drag frame arrived in between.
		counter = 0;
		yield return new WaitForSeconds(0.5f);
		if(counter == 0){
		GameObject.Find("indC2").GetComponent<tk2dSprite>().color = new Color(1f,1f,1f,1f);
		}
    	}else{
		// With this tag set, OnMouseDown returns early from now on.
		GameObject.Find("injectionFiller").tag = "100";

		GameObject.Find("indC2").SetActive(false);
		GameObject.Find("p1").GetComponent<ParticleSystem>().Play();
		GameObject.Find("bell").GetComponent<AudioSource>().Play();
		yield return new WaitForSeconds(1.0f);
		iTween.MoveTo(GameObject.Find("injectionPuzzle"),iTween.Hash("y", -8.0f, "time",1.5f, "delay",0.5f));
		yield return new WaitForSeconds(1.0f);
		iTween.MoveTo(GameObject.Find("injectiontool"),iTween.Hash("x", -1.53f, "time",1f, "delay",0.5f));
		}
	}
}
