/*
 * Runs the main menu. On start it plays a wind screen transition, counts launches to decide when
 * to raise a rating dialog, and shows an ad. Escape slides in an exit dialog and freezes time once
 * the dialog lands; its buttons either quit or slide it away and restore time. Menu button events
 * play a random click sound, then open a link, load the next scene or quit, and restore starts a
 * store transaction restore. The dialogs are shown and hidden by moving them on and off screen
 * with iTween rather than by toggling them.
 */
using UnityEngine;
using System.Collections;
/// <summary>
/// It is a main menu class.
/// </summary>
public class MainMenu : MonoBehaviour
{
    bool once;
    bool onstart;
    bool onstop;
    bool dialogAppear;

    int counter = 0;
    Vector3 MyparticalPoint;

    private void Start()
    {
        GameObject.Find("Btn_restore").SetActive(false);
        StartCoroutine(loadtitle());

        StartCoroutine(loadButtons_And_Title());

        // This local shadows the counter field. The stored launch count rises by one on each menu
        // start, so the rating check passes on the 5th, 10th and 15th start and so on.
        int counter = PlayerPrefs.GetInt("rating_dialog", 0);
        counter++;
        PlayerPrefs.SetInt("rating_dialog", counter);

        if (counter % 5 == 0)
        {
            StartCoroutine(ShowRateUsDialog());
        }

        ConsoliAds.Instance.ShowAd(0);
    }

    IEnumerator loadButtons_And_Title()
    {
        yield return new WaitForSeconds(2f);
    }

	public IEnumerator ShowRateUsDialog() {
		if (!PlayerPrefsX.GetBool("RatingDialogs") && PlayerPrefsX.GetBool("isRatingFirstTime"))
		{
			yield return new WaitForSeconds(1);
			iTween.MoveTo(GameObject.Find("RatingDialog"), iTween.Hash("position", new Vector3(0, 0, 0), "easeType", iTween.EaseType.easeOutBounce, "time", 1f, "oncompletetarget", gameObject));
		}

        // The flag is written after the check. If it was not already true, the first qualifying
        // call only sets it, and the dialog can appear from a later call.
        PlayerPrefsX.SetBool("isRatingFirstTime", true);
	}

	public void exitGame(string message){
		Application.Quit();	
	}

    IEnumerator showExitDialog()
    {
        iTween.MoveTo(GameObject.Find("exitDialog"),iTween.Hash("x", 0, "time", 1, "easeType", iTween.EaseType.easeInOutElastic));
        yield return new WaitForSeconds(1);
        // The clock is frozen only after the 1 s slide, since iTween cannot animate at time scale
        // 0, and only if the dialog was not dismissed meanwhile.
        if (dialogAppear)
            Time.timeScale = 0;

    }

    void exitButtons(GameObject obj)
    {
        {
            // Time is restored first so the slide-out tween can run. Clearing dialogAppear lets
            // Escape open the dialog again and stops a pending showExitDialog from freezing time.
            Time.timeScale = 1;
            dialogAppear = false; 
            if (obj.transform.name == "yes")
            {
               Application.Quit();     
            }
            else
            {
                iTween.MoveTo(GameObject.Find("exitDialog"), iTween.Hash("x", 20, "time", 1, "easeType", iTween.EaseType.easeInOutElastic));
            }
        }         
    }

	void Update()
	{
		// GetKey stays true for as long as Escape is held; the dialogAppear guard keeps the
		// coroutine from restarting every frame.
		if(Input.GetKey(KeyCode.Escape) && !dialogAppear)
	    {
            dialogAppear = true;
            StartCoroutine(showExitDialog());
        }
	}
	IEnumerator loadtitle()
	{
		Prime31.TransitionKit.WindTransition wind = new Prime31.TransitionKit.WindTransition()
		{
			nextScene = -1,
			duration = 1,
			size = 0.5f
		};
		Prime31.TransitionKit.TransitionKit.instance.transitionWithDelegate(wind);
		yield return new WaitForSeconds(1.5f);
	}
	IEnumerator loadButton()
	{
		yield return new WaitForSeconds(0.9f);	
	}

	IEnumerator onBtnEvents(int i)
	{
		// Range(1, 7) picks one of btn1 to btn6. Values of i not listed below only play this
		// sound.
		GameObject.Find ("btn" + Random.Range (1, 7)).GetComponent<AudioSource> ().Play ();
		switch (i)
		{
		case 1:
			Partical_Play();
			Application.OpenURL (ConsoliAds.Instance.MoreFunURL());
			break;

		case 2:
			Partical_Play();
			yield return new WaitForSeconds(0.9f);				
			Application.LoadLevel(2);
			break;
		case 5:
                Application.Quit();
			yield return new WaitForSeconds(0.9f);	
			Application.LoadLevel(i);
			break;
		}
	}

    void restore()
    {
        Soomla.Store.SoomlaStore.RestoreTransactions();
        GameManager.Instance.restoreButtonClicked = true;
        GameManager.Instance.loadAndroidNative();
        GameManager.Instance.obj.Call("showToast", new object[] { "Restore Completed" });
    }

	public void rateUs(){		
        StartCoroutine(OnBggClick());        
        Application.OpenURL (ConsoliAds.Instance.RateUsURL());
    }
	public void SendEmail(){
		StartCoroutine(OnBggClick());
    }

	IEnumerator OnBggClick()
	{
        
        GameManager.Instance.rateUsAppear = false;
		// Both dialogs are slid to x=20, off screen, whichever one is showing.
		iTween.MoveTo (GameObject.Find("exitDialog"),iTween.Hash("x", 20, "time", 1,"easeType",iTween.EaseType.linear));
		iTween.MoveTo (GameObject.Find("RatingDialog"),iTween.Hash("x", 20, "time", 1,"easeType",iTween.EaseType.linear));
		yield return new WaitForSeconds(1);

	}

    Vector3 getPostion()
    {
		MyparticalPoint = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x,Input.mousePosition.y ,10));
        return MyparticalPoint;
    }
	void Partical_Play(){
		int i = Random.Range (1, 5);
		GameObject.Find ("P" + i).transform.position = getPostion();
		GameObject.Find ("P" + i).GetComponent<ParticleSystem> ().Play ();
	}
}
