/*
 * Runs the dough step as a chain of clicks in the order flour, sugar, milk, egg. Each ingredient
 * click hides the source item, shows its copy in the pan and arms the next ingredient's collider
 * and punch effect. The egg click brings the mixer on screen. The mixer click raises, tilts and
 * animates the mixer while three fade effects run, then moves it away, shows the navigation
 * buttons and fires four particle bursts a second apart. Next and Back load the plate selection
 * and bread scenes.
 */
using UnityEngine;
using System.Collections;

public class Making_Dough : MonoBehaviour
{
    public GameObject Egg_In_Pan, Milk_In_Pan, Sugar_In_Pan, Flour_In_Pan;
    Vector3 MyparticalPoint;

	// Use this for initialization
	void Start () {
	
	}

	IEnumerator On_Egg_Click(GameObject gm){
        Partical_Play();
        yield return new WaitForSeconds(0.2f);
		gm.SetActive(false);
        Egg_In_Pan.SetActive(true);
		// The crack sound starts 0.5 s after the egg appears, and 2 s later the mixer moves in at
		// (0.5, 2.8).
		GameObject.Find ("egg_breaking").GetComponent<AudioSource>().PlayDelayed(0.5f);
        yield return new WaitForSeconds(2);
		
		GameObject.Find ("MIXER").transform.position = new Vector2 (0.5f, 2.8f);
	}

	IEnumerator On_Milk_Click(GameObject gm){
		GameObject.Find ("spark").GetComponent<AudioSource>().Play ();
        Partical_Play();
        yield return new WaitForSeconds(0.2f);
        gm.SetActive(false);
        Milk_In_Pan.SetActive(true);
		GameObject.Find ("IMG_EGG").GetComponent<BoxCollider> ().enabled = true;
		GameObject.Find ("IMG_EGG").GetComponent<punchScaleEffect>().enabled = true;
	}
	IEnumerator On_Sugar_Click(GameObject gm){
		GameObject.Find ("spark").GetComponent<AudioSource>().Play ();
        Partical_Play();
        yield return new WaitForSeconds(0.2f);
        gm.SetActive(false);
        Sugar_In_Pan.SetActive(true);
		GameObject.Find ("IMG_Milk").GetComponent<BoxCollider> ().enabled = true;
		GameObject.Find ("IMG_Milk").GetComponent<punchScaleEffect>().enabled = true;
	}
	IEnumerator On_Flour_Click(GameObject gm){
		GameObject.Find ("spark").GetComponent<AudioSource>().Play ();
        Partical_Play();
        yield return new WaitForSeconds(0.2f);
        gm.SetActive(false);
        Flour_In_Pan.SetActive(true);
		// Flour unlocks sugar; the other handlers follow the same pattern, with sugar unlocking
		// milk and milk unlocking egg.
		GameObject.Find ("IMG_Sugar").GetComponent<BoxCollider> ().enabled = true;
		GameObject.Find ("IMG_Sugar").GetComponent<punchScaleEffect> ().enabled = true;
	}
	IEnumerator On_mixer_Click(GameObject gm){
		Partical_Play ();
		yield return new WaitForSeconds(0.2f);
		// Each wait equals its tween time, so lifting to y=2 and tilting to 50 degrees run one
		// after the other, 0.5 s each.
		iTween.MoveTo(gm, iTween.Hash("y", 2, "time", 0.5, "easeType", iTween.EaseType.linear));
		yield return new WaitForSeconds(0.5f);
		iTween.RotateTo(gm, iTween.Hash("z", 50, "time", 0.5, "easeType", iTween.EaseType.linear));
		yield return new WaitForSeconds(0.5f);
		GameObject.Find ("MIXER_Ani").GetComponent<tk2dSpriteAnimator>().Play();
		GameObject.Find ("blend").GetComponent<AudioSource>().Play();
		GameObject.Find ("Effect1").GetComponent<FadeOut> ().enabled = true;
		yield return new WaitForSeconds(2);
		GameObject.Find ("Effect2").GetComponent<FadeOut> ().enabled = true;
		yield return new WaitForSeconds(2);
		// Moving the mixer to (100, 100) takes it out of view without deactivating it.
		gm.transform.position = new Vector2 (100f, 100f);
		GameObject.Find ("blend").GetComponent<AudioSource> ().Stop ();
		GameObject.Find ("Effect3").GetComponent<FadeOut> ().enabled = true;
		GameObject.Find ("completion_sound").GetComponent<AudioSource>().Play();
		yield return new WaitForSeconds(1);
		GameObject.Find ("Buttons").transform.position = new Vector2 (0f, 0f);
		// All four emitters are gathered at the origin, then fired one per second from P1 to P4,
		// each with a spark sound.
		GameObject.Find ("P1").transform.position = new Vector2 (0f, 0f);
		GameObject.Find ("P2").transform.position = new Vector2 (0f, 0f);
		GameObject.Find ("P3").transform.position = new Vector2 (0f, 0f);
		GameObject.Find ("P4").transform.position = new Vector2 (0f, 0f);
		GameObject.Find ("spark").GetComponent<AudioSource>().Play();
		GameObject.Find ("P1").GetComponent<ParticleSystem> ().Play ();
		yield return new WaitForSeconds(1);
		GameObject.Find ("spark").GetComponent<AudioSource>().Play();
		GameObject.Find ("P2").GetComponent<ParticleSystem> ().Play ();
		yield return new WaitForSeconds(1);
		GameObject.Find ("spark").GetComponent<AudioSource>().Play();
		GameObject.Find ("P3").GetComponent<ParticleSystem> ().Play ();
		yield return new WaitForSeconds(1);
		GameObject.Find ("spark").GetComponent<AudioSource>().Play();
		GameObject.Find ("P4").GetComponent<ParticleSystem> ().Play ();
		GameObject.Find ("male_nice_job").GetComponent<AudioSource>().Play ();
	}

	IEnumerator btn_Next_Click(){
		Partical_Play ();
		yield return new WaitForSeconds(0.2f);
		Application.LoadLevel ("Select_Plates");
			}
	
	IEnumerator btn_Back_Click(){
		Partical_Play ();
		yield return new WaitForSeconds(0.2f);	
		Application.LoadLevel("Making_Bread");
	}

	Vector3 getPostion(){
		MyparticalPoint = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x,Input.mousePosition.y ,10));
		return MyparticalPoint;
	}

	void Partical_Play(){
		// The int bounds exclude 5, so one of P1 to P4 is chosen.
		int i = Random.Range (1, 5);
		GameObject.Find ("P" + i).transform.position = getPostion();
		GameObject.Find ("P" + i).GetComponent<ParticleSystem> ().Play ();
	}


}
