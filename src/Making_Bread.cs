/*
 * Runs the toasting step: pressing the machine button sinks it over 5 s while the oven sound
 * plays, then reveals two slices of toast, wiggles both spoons and brings the navigation buttons
 * on screen. A rewarded-video path skips the wait. The video dialog moves on screen with the other
 * buttons locked, and when the ad network reports a completed video, the finished state is set
 * directly. The completion handler is tied to a static ConsoliAds event while the component is
 * enabled. Next and Back load the dough and egg-frying scenes.
 */
using UnityEngine;
using System.Collections;

public class Making_Bread : MonoBehaviour
{
    public GameObject toat1,toat2, Spoon1, Spoon2;
    Vector3 MyparticalPoint;

    public GameObject Btn_Machine;

    public GameObject Video_Not_Available;

    public Sprite failDialogSprite;
    public Sprite watchDialogSprite;

	
	void Start () {
        ConsoliAds.Instance.ShowAd(1);	
	}

	IEnumerator On_MachineBtn_Click(GameObject gm){
        GameObject.Find("auto toaster").GetComponent<SpriteRenderer>().enabled = false;
        GameObject.Find("auto toaster").GetComponent<tk2dButton>().enabled = false;
        GameObject.Find ("oven").GetComponent<AudioSource>().Play ();
		Partical_Play();
		// Turning off the collider and punch effect keeps the button from being pressed again.
		// iTween.Stop clears any running tween before the 5 s slide to y=-1.
		gm.GetComponent<BoxCollider>().enabled = false;
		gm.GetComponent<punchScaleEffect>().enabled = false;
		iTween.Stop (gm);

		iTween.MoveTo(gm, iTween.Hash("y", -1, "easeType", iTween.EaseType.linear, "time",5));

		yield return new WaitForSeconds(5);
		GameObject.Find ("oven").GetComponent<AudioSource>().Stop ();
		toat1.SetActive(true);
		toat2.SetActive(true);

		StartCoroutine (SpoonEffect (Spoon1));
		StartCoroutine (SpoonEffect (Spoon2));

        yield return new WaitForSeconds(1);

		GameObject.Find ("Buttons").transform.position = new Vector2 (0f, 0f);
		GameObject.Find ("male_nice_job").GetComponent<AudioSource>().Play ();

	}
	/// <summary>
	/// Each wait is slightly longer than its tween, so every rotation ends before the next starts:
	/// 0 to 30, then to -30, then back to 0 degrees, about 1.17 s in all. The collider is off for
	/// that span so clicks cannot overlap.
	/// </summary>
	IEnumerator SpoonEffect(GameObject gm){
		GameObject.Find ("spark").GetComponent<AudioSource>().Play();
		int i = Random.Range (1, 5);
		// Unlike Partical_Play, this burst is placed at the world origin rather than at the
		// pointer.
		GameObject.Find ("P" + i).transform.position = new Vector2 (0f, 0f);
		GameObject.Find ("P" + i).GetComponent<ParticleSystem> ().Play ();
		gm.GetComponent<BoxCollider>().enabled = false;
		
		iTween.RotateTo(gm, iTween.Hash("z", 30, "time", 0.3, "easeType", iTween.EaseType.linear));
		yield return new WaitForSeconds(0.31f);
		iTween.RotateTo(gm, iTween.Hash("z", -30, "time", 0.5, "easeType", iTween.EaseType.linear));
		yield return new WaitForSeconds(0.51f);
		iTween.RotateTo(gm, iTween.Hash("z", 0, "time", 0.3, "easeType", iTween.EaseType.linear));
		yield return new WaitForSeconds(0.35f);
		gm.GetComponent<BoxCollider>().enabled = true;
	}
	
	IEnumerator btn_Next_Click(){
		Partical_Play ();
		yield return new WaitForSeconds(0.2f);
		Application.LoadLevel ("Making_Dough");
	}
	IEnumerator btn_Back_Click(){
		Partical_Play ();
		yield return new WaitForSeconds(0.2f);
		Application.LoadLevel ("Egg_Fried");
	}

	Vector3 getPostion(){
		MyparticalPoint = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x,Input.mousePosition.y,10));
		return MyparticalPoint;
	}
	void Partical_Play(){
		int i = Random.Range (1, 5);
		GameObject.Find ("P" + i).transform.position = getPostion();
		GameObject.Find ("P" + i).GetComponent<ParticleSystem> ().Play ();
	}
    /// <summary>
    /// The named object must be active, since GameObject.Find skips inactive ones.
    /// </summary>
    void Enable_Disable_Btns(string nameOfBtn, bool Value)
    {
        GameObject.Find(nameOfBtn).GetComponent<tk2dButton>().enabled = Value;
    }


    void Video_Dialog()
    {
        GameObject.Find("Watch_Video").GetComponent<SpriteRenderer>().sprite = watchDialogSprite;

        Enable_Disable_Btns("Btn_Machine", false);
        Enable_Disable_Btns("IMG_SPOON_1",false);
        Enable_Disable_Btns("IMG_SPOON_2",false);

        GameObject.Find("Video_Dialog").transform.position =  new Vector2(0f, 0f);

        // The toaster is pushed to x=10 while the dialog is up; Skip puts it back at (0, -3.18).
        GameObject.Find("auto toaster").transform.position = new Vector2(10f, 0);

    }

    void Skip()
    {
        Enable_Disable_Btns("Btn_Machine", true);
        Enable_Disable_Btns("IMG_SPOON_1", true);
        Enable_Disable_Btns("IMG_SPOON_2", true);

        GameObject.Find("Video_Dialog").transform.position = new Vector2(10f, 0f);
        GameObject.Find("auto toaster").transform.position = new Vector2(0f, -3.18f);

        Video_Not_Available.SetActive(false);
    }



	void WatchRewardedVideo(){
        // When no rewarded video is loaded the dialog switches to the failure sprite.
        if (ConsoliAds.Instance.IsAdAvailable(AdType.REWARDED))
        {
            ConsoliAds.Instance.ShowAd(AdType.REWARDED);
        }
        else
        {
            onAdShowFailed();
        }
    }

    public void ShowVideoDialog()
    {
        GameObject.Find("Video_Dialog").GetComponent<Transform>().position = new Vector2(0f,0);
    }

    /// <summary>
    /// Subscribing here and unsubscribing in OnDisable keeps the static event from calling the
    /// handler on a disabled or destroyed scene object.
    /// </summary>
    void OnEnable()
    {
        SetUpEvents();
    }

    void OnDisable()
    {
        ConsoliAds.onRewardedVideoAdCompletedEvent -= onRewardedVideoCompleted;
    }

    public void SetUpEvents()
    {
        ConsoliAds.onRewardedVideoAdCompletedEvent += onRewardedVideoCompleted;
    }

    public void onRewardedVideoCompleted()
    {
        GameObject.Find("Video_Dialog").GetComponent<Transform>().position = new Vector2(20f, 0f);

        // Here the buttons land at y=2.5, not at the origin used after the machine run.
        GameObject.Find("Buttons").GetComponent<Transform>().position = new Vector2(0f, 2.5f);

        Btn_Machine.SetActive(false);
        Spoon1.SetActive(false);
        Spoon2.SetActive(false);
        toat1.SetActive(true);
        toat2.SetActive(true);
		GameObject.Find ("auto toaster").GetComponent<SpriteRenderer>().enabled = false;

		GameObject.Find ("auto toaster").GetComponent<tk2dButton>().enabled = false;

    }

    public void onAdShowFailed()
    {
        Debug.Log("onAdShowFailed + Making_Bread");
        GameObject.Find("Watch_Video").GetComponent<SpriteRenderer>().sprite = failDialogSprite;
    }

}
