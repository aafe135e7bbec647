/*
 * Runs the shake-making steps as coroutines, each given the clicked object. The banana, ice and
 * milk steps hide that object, play a particle burst and show their effect. Each then enables the
 * collider and punchScaleEffect of the next button, so the steps unlock in order.
 * StartMaking_Shake blends the shake, sets its final sprite and fires particles P1 to P4 one
 * second apart. Objects are looked up by name with GameObject.Find, which finds only active ones.
 */
using UnityEngine;
using System.Collections;

public class Making_Shake : MonoBehaviour {
	private Vector3 MyparticalPoint;
	public GameObject Machine;
	public GameObject Machine_Jug;
	public GameObject Ice_Ani;
	public GameObject Milk_Ani1;
	public GameObject Milk_Ani2;
	public GameObject Shake;

	// Use this for initialization
	void Start () {
	

		ConsoliAds.Instance.ShowAd (2);
	}

	IEnumerator On_Banana_Click(GameObject gm)
	{
		yield return new WaitForSeconds (0.1f);
		gm.SetActive (false);
		Partical_Play ();
		// Enabling Btn_iceglass's collider and punchScaleEffect is what makes the ice step
		// clickable; without it the chain stops here.
		GameObject.Find ("IMG_BNANA_PIECES").GetComponent<Renderer> ().enabled = true;
		GameObject.Find ("Btn_iceglass").GetComponent<BoxCollider> ().enabled = true;
		GameObject.Find ("Btn_iceglass").GetComponent<punchScaleEffect> ().enabled = true;
	}
	IEnumerator Add_Ics(GameObject gm)
	{
		yield return new WaitForSeconds (0.1f);
		gm.SetActive (false);
		Partical_Play ();
		Ice_Ani.SetActive (true);
		GameObject.Find ("egg_breaking").GetComponent<AudioSource> ().Play ();

		// Ice_Ani and the egg_breaking sound run for 2 s before the Ice renderer is shown and
		// Btn_MIULK is enabled.
		yield return new WaitForSeconds (2f);
		GameObject.Find ("egg_breaking").GetComponent<AudioSource> ().Stop ();
		Ice_Ani.SetActive (false);
		GameObject.Find ("Ice").GetComponent<Renderer> ().enabled = true;
		GameObject.Find ("Btn_MIULK").GetComponent<BoxCollider> ().enabled = true;
		GameObject.Find ("Btn_MIULK").GetComponent<punchScaleEffect> ().enabled = true;
	}
	IEnumerator Add_Milk(GameObject gm)
	{
		Partical_Play ();
		yield return new WaitForSeconds (0.1f);
		gm.SetActive (false);
		Milk_Ani1.SetActive (true);
		Milk_Ani2.SetActive (true);
		GameObject.Find ("pouring").GetComponent<AudioSource> ().Play ();

		yield return new WaitForSeconds (2f);
		GameObject.Find ("pouring").GetComponent<AudioSource> ().Stop ();
		Milk_Ani1.SetActive (false);
		GameObject.Find ("Btn_Machine").GetComponent<BoxCollider> ().enabled = true;
		GameObject.Find ("Btn_Machine").GetComponent<punchScaleEffect> ().enabled = true;
	}
	IEnumerator StartMaking_Shake(GameObject gm)
	{
		Partical_Play ();

		// Disabling the collider and stopping its iTween keeps the machine button from being
		// clicked or pulsing again during the sequence.
		gm.GetComponent<BoxCollider> ().enabled = false;
		gm.GetComponent<punchScaleEffect> ().enabled = false;

		iTween.Stop (gm);

		Shake.SetActive (true);
		GameObject.Find ("Blade").GetComponent<tk2dSpriteAnimator> ().Play ();
		GameObject.Find ("water boiling").GetComponent<AudioSource> ().Play ();
		yield return new WaitForSeconds (2f);
		GameObject.Find ("water boiling").GetComponent<AudioSource> ().Stop ();
		Shake.GetComponent<tk2dSpriteAnimator> ().Stop ();
		Shake.GetComponent<tk2dSprite> ().SetSprite ("SCREEN5_SHAKE_ANIM_4");
		GameObject.Find ("Blade").SetActive (false);
		GameObject.Find ("completion_sound").GetComponent<AudioSource> ().Play ();
		GameObject.Find ("Buttons").transform.position = new Vector2 (0f, 0f);

		// P1 to P4 are moved to the origin here, so the four timed bursts below play there rather
		// than at the touch point that Partical_Play uses.
		GameObject.Find ("P1").transform.position = new Vector2 (0f, 0f);
		GameObject.Find ("P2").transform.position = new Vector2 (0f, 0f);
		GameObject.Find ("P3").transform.position = new Vector2 (0f, 0f);
		GameObject.Find ("P4").transform.position = new Vector2 (0f, 0f);

		GameObject.Find ("spark").GetComponent<AudioSource> ().Play ();
		GameObject.Find ("P1").GetComponent<ParticleSystem> ().Play ();
		yield return new WaitForSeconds (1f);
		GameObject.Find ("spark").GetComponent<AudioSource> ().Play ();
		GameObject.Find ("P2").GetComponent<ParticleSystem> ().Play ();
		yield return new WaitForSeconds (1f);
		GameObject.Find ("spark").GetComponent<AudioSource> ().Play ();
		GameObject.Find ("P3").GetComponent<ParticleSystem> ().Play ();
		yield return new WaitForSeconds (1f);
		GameObject.Find ("spark").GetComponent<AudioSource> ().Play ();
		GameObject.Find ("P4").GetComponent<ParticleSystem> ().Play ();
		GameObject.Find ("male_nice_job").GetComponent<AudioSource> ().Play ();
	}

	IEnumerator SpoonEffect(GameObject gm)
	{
		GameObject.Find ("spark").GetComponent<AudioSource> ().Play ();
		Partical_Play ();
		
		
		
		gm.GetComponent<BoxCollider> ().enabled = false;
		// The object turns to 30, then -30, then 0 degrees over 0.3, 0.5 and 0.3 s. Each wait is
		// 0.01 s longer than its tween so the tweens never overlap, and the collider stays off so
		// clicks can't restart the wobble.
		iTween.RotateTo (gm, iTween.Hash (
			"z", 30,
			"time", 0.3,
			"easeType", iTween.EaseType.linear
		));
		yield return new WaitForSeconds(0.31f);
		iTween.RotateTo (gm, iTween.Hash (
			"z", -30,
			"time", 0.5,
			"easeType", iTween.EaseType.linear
		));
		yield return new WaitForSeconds(0.51f);
		iTween.RotateTo (gm, iTween.Hash (
			"z", 0,
			"time", 0.3,
			"easeType", iTween.EaseType.linear
		));
		yield return new WaitForSeconds(0.31f);
		
		gm.GetComponent<BoxCollider> ().enabled = true;
	}

	IEnumerator btn_Next_Click()
	{
		
		
		Partical_Play ();
		yield return new WaitForSeconds(0.2f);
		Application.LoadLevel("Shake_Add_In_Glass");
	}
	IEnumerator btn_Back_Click() 
	{
		
		
		Partical_Play ();
		yield return new WaitForSeconds(0.2f);
		Application.LoadLevel("Select_Plates");
	}
	private Vector3 getPostion()
	{
		// A z of 10 places the point 10 units in front of the camera, under the current touch or
		// mouse position.
		MyparticalPoint = Camera.main.ScreenToWorldPoint (new Vector3 (Input.mousePosition.x, Input.mousePosition.y, 10f));
		return MyparticalPoint;
		
	}
	private void Partical_Play()
	{
		
		
		
		
		
		// The integer overload excludes the upper bound, so i is 1 to 4, naming one of P1 to P4.
		int i = Random.Range (1, 5);
		
		
		GameObject.Find ("P" + i).transform.position = getPostion ();
		
		GameObject.Find ("P" + i).GetComponent<ParticleSystem> ().Play ();
	}
}
