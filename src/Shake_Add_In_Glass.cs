/*
 * Runs the glass scene. On Start the Girl object slides in over one second, and only then is the
 * jug button enabled. The jug click plays a 2 s pour and moves the Buttons group to the origin.
 * The glass panel lets the player pick a shade sprite. Shades tagged 6 or higher are gated by
 * unlock_glass and start a store purchase while that flag is true.
 */
using UnityEngine;
using System.Collections;

public class Shake_Add_In_Glass : MonoBehaviour {
	private Vector3 MyparticalPoint;

	public GameObject Btn_Jug;
	public GameObject Jug_Ani;
	public GameObject Glass_Ani;

	public GameObject Glass_Selection;

	public GameObject Glass_Lock;
	// Use this for initialization
	void Start () {
	
		StartCoroutine (SetScene ());

		ConsoliAds.Instance.ShowAd (3);
	}
	
	// Update is called once per frame
	void Update () {
		// Read every frame; an unset flag counts as true and keeps the lock overlay shown.
		if (!PlayerPrefsX.GetBool("unlock_glass", true)) {
			Glass_Lock.SetActive(false);
		}
	}
	IEnumerator SetScene()
	{
		// The jug button stays unclickable until this 1 s move to x 1.5 has ended.
		iTween.MoveTo( GameObject.Find ("Girl"), iTween.Hash (
			"x", 1.5,
			"easeType", iTween.EaseType.linear,
			"time" , 1
			));
		yield return new WaitForSeconds (1f);

		Btn_Jug.GetComponent< BoxCollider >().enabled = true; 
		Btn_Jug.GetComponent< punchScaleEffect >().enabled = true; 
	}

	IEnumerator Btn_Jug_Click(GameObject gm)
	{
		Partical_Play ();
		yield return new WaitForSeconds (0.2f);
		gm.SetActive (false);
		Jug_Ani.SetActive (true);
		Glass_Ani.SetActive (true);
		GameObject.Find ("pouring").GetComponent<AudioSource> ().Play ();
		yield return new WaitForSeconds (2f);
		GameObject.Find ("pouring").GetComponent<AudioSource> ().Stop ();
		// Glass_Ani stays active after the pour; only Jug_Ani is turned off.
		Jug_Ani.SetActive (false);
		GameObject.Find ("Buttons").transform.position = new Vector2 (0f, 0f);
		GameObject.Find ("male_nice_job").GetComponent<AudioSource> ().Play ();
	}
	void OnGlass_Click(GameObject gm)
	{
		Partical_Play ();
		Glass_Selection.SetActive (true);
		ConsoliAds.Instance.ShowAd (5);
	}
	IEnumerator Set_Glass_Shade(GameObject gm)
	{
		// Tags must parse as integers; int.Parse throws on any other tag, and tags 6 and up are
		// the gated shades.
		if (int.Parse (gm.tag) >= 6) {
			if (PlayerPrefsX.GetBool("unlock_glass", true)) {
				Soomla.Store.StoreInventory.BuyItem(Soomla.SoomlaTest.goods[1].ItemId);
			}else{
			
		GameObject.Find("spark").GetComponent<AudioSource>().Play();
		Partical_Play ();
		
		// Unlike plate selection, the shade sprite changes at once and only the panel's closing
		// waits 0.2 s.
		string name = gm.GetComponent<tk2dSprite> ().CurrentSprite.name; 
		GameObject.Find ("Shade").GetComponent<tk2dSprite> ().SetSprite(name);
		yield return new WaitForSeconds(0.2f);
		Glass_Selection.SetActive(false);
	}

		} else {
			GameObject.Find("spark").GetComponent<AudioSource>().Play();
			Partical_Play ();
			
			string name = gm.GetComponent<tk2dSprite> ().CurrentSprite.name; 
			GameObject.Find ("Shade").GetComponent<tk2dSprite> ().SetSprite(name);
			yield return new WaitForSeconds(0.2f);
			Glass_Selection.SetActive(false);
		}

	}

	IEnumerator btn_Next_Click()
	{
		
		
		Partical_Play ();
		yield return new WaitForSeconds(0.2f);
		Application.LoadLevel("Final_Scene");
	}
	IEnumerator btn_Back_Click() 
	{
		
		
		Partical_Play ();
		yield return new WaitForSeconds(0.2f);
		Application.LoadLevel("Making_Shake");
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
