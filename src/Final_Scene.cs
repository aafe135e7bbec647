/*
 * Runs the closing serving scene: the player picks a straw and side-order items from pop-up
 * panels, then drinks and eats before the Home and Replay buttons appear. Items whose numeric tag
 * is 6 or above stay locked while the PlayerPrefsX flags unlock_straw and unlock_side_order read
 * true; picking one starts a store purchase instead. Update hides the lock overlays once a flag
 * reads false. Each click handler first bursts one of four particle objects at the pointer and
 * waits 0.1 s, and the static count decides when the finish buttons show.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Soomla;
using Soomla.Store;
public class Final_Scene : MonoBehaviour {
	Vector3 MyparticalPoint;
	public GameObject Straw_Selection ;
	public GameObject Side_Order_Selection ;
	public GameObject Btn_Drink;
	public GameObject Btn_Eat;
	public GameObject Btn_Replay;
	public GameObject Btn_Home;
	public GameObject Btn_Capture;
	public GameObject Straw_Lock;
	public GameObject Side_obj_Lock;
	/// <summary>
	/// Counts completed drink and eat actions and is reset to 0 by Start, Home and Replay. Example:
	/// drinking makes it 1, and eating makes it 2, which reveals Home and Replay.
	/// </summary>
	public static int count;
	void Start () {
		count = 0;
		ConsoliAds.Instance.ShowAd (4);
	}

	void Update () {

        // The default of true keeps the lock overlays shown while the key has never been saved.
        // Update checks again every frame, so an overlay goes away soon after its flag is saved as
        // false.
        if (!PlayerPrefsX.GetBool("unlock_straw", true))
        {
            Straw_Lock.SetActive(false);
        }

        if (!PlayerPrefsX.GetBool("unlock_side_order", true))
        {
            Side_obj_Lock.SetActive(false);
        }
				
	}

	IEnumerator Btn_Straw_Click(GameObject gm){
		Partical_Play ();
		yield return new WaitForSeconds(0.1f);
		Straw_Selection.SetActive (true);
		ConsoliAds.Instance.ShowAd (5);
	}
	IEnumerator Select_Straw(GameObject gm){
     	// The tag must hold an integer or int.Parse throws. Tags 6 and up are the locked straws,
     	// and while they are locked a click buys goods[3].
     	if(int.Parse(gm.tag)>=6){
            if (PlayerPrefsX.GetBool("unlock_straw", true)){
                StoreInventory.BuyItem(SoomlaTest.goods[3].ItemId);
            }
            else{
                Partical_Play();
                yield return new WaitForSeconds(0.1f);
                string s = gm.GetComponent<tk2dSprite>().CurrentSprite.name;
                GameObject.Find("Straw").GetComponent<tk2dSprite>().SetSprite(s);
                Straw_Selection.SetActive(false);
			}
		}
		else{
			Partical_Play();
			yield return new WaitForSeconds(0.1f);
			string s = gm.GetComponent<tk2dSprite>().CurrentSprite.name;
			GameObject.Find ("Straw").GetComponent<tk2dSprite>().SetSprite (s);
			Straw_Selection.SetActive (false);	
		}		
	}
	IEnumerator Btn_SideOrder_Click(GameObject gm){
		Partical_Play ();
		yield return new WaitForSeconds(0.1f);
		Side_Order_Selection.SetActive (true);

		ConsoliAds.Instance.ShowAd (5);
	}
	IEnumerator Select_Side_Order(GameObject gm){
		if (int.Parse (gm.tag)>=6) {
            if (PlayerPrefsX.GetBool("unlock_side_order", true))
            {
                StoreInventory.BuyItem(SoomlaTest.goods[2].ItemId);
            }
            else
            {
                Partical_Play();
                yield return new WaitForSeconds(0.1f);
                // The clicked panel item is cloned rather than moved, so the panel keeps its
                // entry. The clone gets DragShake, loses its button, draws above other sprites at
                // order 100 and is placed under Clone_Obj.
                GameObject sideOrder = (GameObject)Instantiate(gm);
                sideOrder.AddComponent<DragShake>();
                sideOrder.GetComponent<tk2dButton>().enabled = false;
                sideOrder.GetComponent<Renderer>().sortingOrder = 100;
                sideOrder.transform.SetParent(GameObject.Find("Clone_Obj").transform);
                Side_Order_Selection.SetActive(false);
            }
		}
		else{
			Partical_Play();
			yield return new WaitForSeconds(0.1f);	
			GameObject sideOrder = (GameObject)Instantiate(gm);
			sideOrder.AddComponent<DragShake>();
			sideOrder.GetComponent<tk2dButton>(). enabled = false;
			sideOrder.GetComponent<Renderer>().sortingOrder = 100;
			sideOrder.transform.SetParent(GameObject.Find("Clone_Obj").transform);
			Side_Order_Selection.SetActive (false);
		}

		
	}

	IEnumerator  Btn_Drink_Click(GameObject gm){
		Partical_Play ();
		yield return new WaitForSeconds(0.1f);
		gm.SetActive (false);
		count++;
		if (count >= 2) {
			Btn_Home.SetActive (true);
			Btn_Replay.SetActive (true);
		}
		// Glass_Mask is reset to its start point and slid down to y=0 over 1 s. The 1.1 s wait
		// lets the slide finish before the mask and Shake are hidden.
		GameObject.Find ("Glass_Mask").transform.position = new Vector2 (-1.7f, 2f);
		iTween.MoveTo (GameObject.Find ("Glass_Mask"), iTween.Hash ("y", 0, "time", 1, "easeType", iTween.EaseType.linear));
		GameObject.Find ("completion_sound").GetComponent<AudioSource>().Play ();
		yield return new WaitForSeconds(1.1f);	
		GameObject.Find ("Shake").SetActive (false);
		GameObject.Find ("Glass_Mask").SetActive(false);
	}
	IEnumerator Btn_Next_Click(GameObject gm){ 
		Partical_Play ();
		yield return new WaitForSeconds(0.1f);	
		gm.SetActive (false);
		Btn_Drink.SetActive (true);
		Btn_Eat.SetActive (true);
		// These buttons are looked up by name, which only works while they are still active.
		GameObject.Find ("Btn_SideOrder").SetActive (false);
		GameObject.Find ("Btn_Straw").SetActive (false);
		Btn_Capture.SetActive (true);
	}
	IEnumerator Btn_Eating_Click(GameObject gm){ 
		Partical_Play ();
		yield return new WaitForSeconds(0.1f);	
		gm.SetActive (false);
        GetComponent<Eating>().enabled = true;
        count++;
		if (count >= 2) {
			Btn_Home.SetActive (true);
			Btn_Replay.SetActive (true);
		}

	}
	void Btn_Home_Click(){
		count = 0;
		Application.LoadLevel (1);
	}
	void Btn_Replay_Click(){
		count = 0;
		Application.LoadLevel ("Egg_Fried");
	}

	Vector3 getPostion(){
		// A z of 10 places the point 10 world units in front of the camera.
		MyparticalPoint = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x,Input.mousePosition.y,10));
		return MyparticalPoint;
	}
	void Partical_Play(){
		// Random.Range with int bounds excludes the upper one, so i is 1 to 4 and one of P1 to P4
		// fires.
		int i = Random.Range (1, 5);
		GameObject.Find ("P" + i).transform.position = getPostion ();
		GameObject.Find ("P" + i).GetComponent<ParticleSystem> ().Play ();
	}
}
