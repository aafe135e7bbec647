/*
 * Handles plate selection. The plate button opens the selection panel and moves the Buttons group
 * to the origin. Picking a plate copies its sprite onto the shown plate, plays a spark, a particle
 * burst and one of two praise sounds, and closes the panel. Plates tagged 6 or higher are gated by
 * the unlock_plates flag and start a store purchase while that flag is true.
 */
using UnityEngine;
using System.Collections;

public class Select_Plates : MonoBehaviour {
	private Vector3 MyparticalPoint;
	public GameObject Plate_Selection;
	public GameObject Plate;
	public GameObject Btn_plate;
	public GameObject Plates_Locks;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
		// Checked every frame, so the lock overlay hides as soon as the flag reads false; an unset
		// flag reads as true and keeps the overlay shown.
		if (!PlayerPrefsX.GetBool("unlock_plates", true)) {
			Plates_Locks.SetActive(false);
		}
	}
	void OnPlate_btn_Click()
	{
		Partical_Play();
		Plate_Selection.SetActive (true);
		GameObject.Find ("Buttons").transform.position = new Vector2 (0, 0);
	}
	IEnumerator Select_Plate(GameObject gm)
	{
		// The tag must be an integer string; int.Parse throws otherwise, ending the coroutine
		// before anything changes.
		if (int.Parse (gm.tag) >= 6) {
				if (PlayerPrefsX.GetBool ("unlock_plates", true)) {
						Soomla.Store.StoreInventory.BuyItem (Soomla.SoomlaTest.goods [0].ItemId);
				} else {
						Partical_Play ();
						GameObject.Find ("spark").GetComponent<AudioSource> ().Play ();
						yield return new WaitForSeconds (0.2f);
						string name = gm.GetComponent<tk2dSprite> ().CurrentSprite.name;
						Plate.GetComponent<tk2dSprite> ().SetSprite (name);
						Btn_plate.SetActive (true);
						Plate_Selection.SetActive (false);
						// Random.Range(1, 3) returns 1 or 2, so each of the two sounds is picked
						// about half the time.
						switch (Random.Range (1, 3)) {
						case 1:
								GameObject.Find ("completion_sound").GetComponent<AudioSource> ().Play ();
								break;
						case 2:
								GameObject.Find ("male_nice_job").GetComponent<AudioSource> ().Play ();
								break;
			
			
						}
			
				}

		} else {
						Partical_Play ();
						GameObject.Find ("spark").GetComponent<AudioSource>().Play();
						yield return new WaitForSeconds(0.2f);
						string name = gm.GetComponent<tk2dSprite>().CurrentSprite.name;
						Plate.GetComponent<tk2dSprite>().SetSprite(name);
						Btn_plate.SetActive(true);
						Plate_Selection.SetActive(false);
						switch(Random.Range(1,3))
						{
						case 1:
								GameObject.Find ("completion_sound").GetComponent<AudioSource>().Play();
				break;
						case 2:
								GameObject.Find ("male_nice_job").GetComponent<AudioSource>().Play();
				break;
			
			
						}
						
			
				}
	}
	IEnumerator btn_Next_Click()
	{
		
		
		Partical_Play ();
		yield return new WaitForSeconds(0.2f);
		Application.LoadLevel("Making_Shake");
	}
	IEnumerator btn_Back_Click() 
	{
		
		
		Partical_Play ();
		yield return new WaitForSeconds(0.2f);
		// Back goes to Making_Dough and Next to Making_Shake, each after a 0.2 s wait that lets
		// the burst start.
		Application.LoadLevel("Making_Dough");
	}
	private Vector3 getPostion()
	{
		MyparticalPoint = Camera.main.ScreenToWorldPoint (new Vector3 (Input.mousePosition.x, Input.mousePosition.y, 10f));
		return MyparticalPoint;
		
	}
	private void Partical_Play()
	{
		
		
		
		
		
		int i = Random.Range (1, 5);
		
		
		GameObject.Find ("P" + i).transform.position = getPostion ();
		
		GameObject.Find ("P" + i).GetComponent<ParticleSystem> ().Play ();
	}
}
