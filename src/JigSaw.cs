/*
 * Places puzzle pieces: children of "setUpObjects" are paired by index with target slots under
 * "settledObjects", and each frame a piece tagged "1" whose collider touches its slot's collider
 * is counted as placed. Placing hides the piece and reveals the slot with a punch-scale and
 * sparkle. It then either brings in a random waiting piece or, after the last one, sends
 * CompleteionCallBack to this object. Tags carry the state: "1" means in play and "2" means
 * placed.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class JigSaw : MonoBehaviour {

	ArrayList settledObjects;
	ArrayList setUpObjects;
	public string CompleteionCallBack;

	int objCounter = 0;

	// Use this for initialization
	void Start () {

		settledObjects = new ArrayList ();
		setUpObjects = new ArrayList ();

		// The bound is the settledObjects child count, and both parents are read at the same
		// index, so their child orders must match piece to slot.
		for (int i = 0; i < GameObject.Find ("settledObjects").transform.childCount; i++) {


			GameObject go = GameObject.Find ("setUpObjects").transform.GetChild (i).transform.gameObject;

			setUpObjects.Add (go);


			GameObject go1 = GameObject.Find ("settledObjects").transform.GetChild (i).transform.gameObject;

			settledObjects.Add (go1);



		}
	}
	
	// Update is called once per frame
	void Update () {



		for (int i = 0; i < setUpObjects.Count; i++) {


			GameObject go = (GameObject)setUpObjects [i];

				
			GameObject go1 = (GameObject)settledObjects [i];


		
			if (go.GetComponent <Collider> ().bounds.Intersects (go1.GetComponent <Collider> ().bounds) && go.tag.Equals ("1")) {


				// Setting "2" at once keeps a piece from being counted twice while its collider
				// still overlaps the slot.
				go.tag = "2";


				StartCoroutine (starsAnim (go1));



				objCounter++;

				go.GetComponent <Renderer> ().enabled = false;

				go1.GetComponent <Renderer> ().enabled = true;

				iTween.PunchScale  (go1, iTween.Hash ("x", 0.2F, "y", 0.2F, "time", 1.0F));

				go.SetActive (false);
				if (objCounter != setUpObjects.Count)
					postPieceAdjusting();
				if (objCounter == setUpObjects.Count)
				{

					if (gameObject &&
						!string.IsNullOrEmpty (CompleteionCallBack) ) {



						gameObject.SendMessage (CompleteionCallBack);
					}
				}

				}

			

		}

	}

	IEnumerator starsAnim(GameObject obj)
	{

		// Integer Random.Range excludes 5, so one of SPARKLE1 to SPARKLE4 plays.
		GameObject.Find ("SPARKLE" + Random.Range(1,5)).GetComponent<AudioSource> ().Play ();

		GameObject.Find ("newStar").transform.position = obj.transform.position;

		GameObject.Find ("newStar").GetComponent<ParticleSystem> ().Play ();

		yield return new WaitForSeconds (0.50F);

		GameObject.Find ("newStar").GetComponent<ParticleSystem> ().Stop ();

	}






	void postPieceAdjusting()
	{
		
			
		// A piece already tagged "1" or "2" is rejected, and another index is drawn by recursion.
		int rndValue = Random.Range (0, setUpObjects.Count);

		Debug.Log ("random piece is " + rndValue);

		GameObject go = (GameObject)setUpObjects [rndValue];

		if (go.tag != "1" && go.tag != "2") {
			
			go.tag = "1";
						
			GameObject.Find ("thinkSound").GetComponent<AudioSource> ().PlayDelayed (0.5f);
							

			iTween.MoveTo (go, iTween.Hash("x", GameObject.Find ("pPos").transform.position.x, 
				"y", GameObject.Find ("pPos").transform.position.y, 
				"time", 1f, "easeType", iTween.EaseType.easeInOutBack));

			iTween.RotateTo (go, iTween.Hash ("z", 900, "speed", 220 , "easeType", iTween.EaseType.linear)); 

		} else {
			postPieceAdjusting ();
		}
	}

}
