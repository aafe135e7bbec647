/*
 * Runs an egg-frying step as a chain of coroutines. The oil bottle pours and unlocks the egg, the
 * egg swaps for the pan egg and unlocks the spoon, and the spoon cracks it and brings the Buttons
 * group on screen. Objects are mostly shown or hidden by moving them to far positions such as
 * (20,0) or (100,100). A rewarded-video path can finish the step instead: once ConsoliAds reports
 * completion, the handler clears the props, fades the oil and egg, and shows the buttons.
 */
using UnityEngine;
using System.Collections;

public class Egg_Fried : MonoBehaviour
{
    Vector3 MyparticalPoint;
    public GameObject Pan;
    public GameObject Egg_In_Pan;

    public Sprite failDialogSprite;
    public Sprite watchDialogSprite;
   
    public GameObject Video_Not_Available;
    /// <summary>
    /// The collider and pulse effect are switched off, and running tweens are stopped, before the
    /// position is saved, so the bottle can't be clicked again mid-pour. It moves to (0.5, 0.5)
    /// over 1 s and then tilts to 90° over 0.2 s, and each wait matches its tween's time.
    /// </summary>
    IEnumerator On_OilBotal_Click(GameObject gm)
    {
        GameObject.Find("auto toaster").GetComponent<SpriteRenderer>().enabled = false;
        GameObject.Find("auto toaster").GetComponent<tk2dButton>().enabled = false;
        Partical_Play();
        gm.GetComponent<BoxCollider>().enabled = false;

        gm.GetComponent<punchScaleEffect>().enabled = false;
        iTween.Stop(gm);
        // Only x and y are kept; the MoveTo at the end uses them to return the bottle.
        Vector2 pos = gm.transform.position;
        iTween.MoveTo(gm, iTween.Hash("x", .5, "y", .5, "time", 1, "easeType", iTween.EaseType.linear));
        yield return new WaitForSeconds(1);
        iTween.RotateTo(gm, iTween.Hash("z",90, "time", 0.2f, "easeType", iTween.EaseType.linear));
        yield return new WaitForSeconds(0.2f);

        GameObject.Find("IMG_OILSPREAD").GetComponent<FadeOut>().enabled = true;
        GameObject.Find("IMG_OILDROP").GetComponent<Renderer>().enabled = true;
        // The drop tweens to y = -0.3 every 0.3 s and restarts on loop, so in the 2 s wait it
        // falls about six times before it is hidden.
        iTween.MoveTo(GameObject.Find("IMG_OILDROP"), iTween.Hash("y",-.3, "time", .3, "easeType", iTween.EaseType.linear,"loopType",iTween.LoopType.loop));
        GameObject.Find("drop").GetComponent<AudioSource>().Play();
        yield return new WaitForSeconds(2);
        GameObject.Find("drop").GetComponent<AudioSource>().Stop();
        GameObject.Find("IMG_OILDROP").GetComponent<Renderer>().enabled = false;
        iTween.RotateTo(gm, iTween.Hash("z", 0, "time", 0.2f, "easeType", iTween.EaseType.linear));
        iTween.MoveTo(gm, iTween.Hash("x", pos.x, "y", pos.y, "time", 1, "easeType", iTween.EaseType.linear));
        yield return new WaitForSeconds(1);
        // The egg becomes clickable only after the bottle is back, which enforces the order of the
        // steps.
        GameObject.Find("IMG_EGG").GetComponent<BoxCollider>().enabled = true;
        GameObject.Find("IMG_EGG").GetComponent<punchScaleEffect>().enabled = true;

    }
    IEnumerator On_Egg_Click(GameObject gm)
    {
        Partical_Play();
        yield return new WaitForSeconds(.2f);
        // The loose egg is deactivated and the pan egg is shown in its place; the spoon is then
        // unlocked.
        gm.SetActive(false);
        Egg_In_Pan.SetActive(true);
        GameObject.Find("IMG_SPOON").GetComponent<BoxCollider>().enabled = true;
        GameObject.Find("IMG_SPOON").GetComponent<punchScaleEffect>().enabled = true;

    }
    IEnumerator On_Spoon_Click(GameObject gm)
    {
        Partical_Play();
        gm.GetComponent<BoxCollider>().enabled = false;
        gm.GetComponent<punchScaleEffect>().enabled = false;
        iTween.Stop(gm);
        Vector2 pos = gm.transform.position;
        // The spoon drops to y = 0.36 and tilts 45° over 0.5 s, and the 0.4 s wait starts the
        // crack just before the tilt ends.
        iTween.MoveTo(gm, iTween.Hash("y", .36, "time", 1, "easeType", iTween.EaseType.linear));
        yield return new WaitForSeconds(1);
        iTween.RotateTo(gm, iTween.Hash("z",45, "time", 0.5f, "easeType", iTween.EaseType.linear));
        yield return new WaitForSeconds(0.4f);
        GameObject.Find("Egg_In_Pan").GetComponent<tk2dSpriteAnimator>().Play();
        GameObject.Find("egg_breaking").GetComponent<AudioSource>().Play();
        
        int i = Random.Range(1, 5);
        // Unlike Partical_Play, this burst is placed at world (0,0) rather than at the pointer.
        GameObject.Find("P" + i).transform.position = new Vector2(0,0);
        GameObject.Find("P" + i).GetComponent<ParticleSystem>().Play();
        Destroy(gm);
        yield return new WaitForSeconds(2f);
        // After 2 s the Buttons group comes on screen and the bottle is parked at (100,100).
        GameObject.Find("Buttons").transform.position = new Vector2(0, 0);
        GameObject.Find("IMG_OIL_Botal").transform.position = new Vector2(100,100);
        GameObject.Find("completion_sound").GetComponent<AudioSource>().Play();
    }
    IEnumerator btn_Next_Click()
    {
        Partical_Play();
        yield return new WaitForSeconds(.2f);
        // Next loads a scene by name, while back loads build index 1.
        Application.LoadLevel("Making_Bread");
    }
    IEnumerator btn_Back_Click()
    {
        Partical_Play();
        yield return new WaitForSeconds(.2f);
        Application.LoadLevel(1);
    }
    Vector3 getPostion()
    {
        MyparticalPoint = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 10));
        return MyparticalPoint;
    }

    void Partical_Play()
    {
        // Integer Random.Range excludes 5, so one of P1 to P4 bursts at the pointer.
        int i = Random.Range(1, 5);
        GameObject.Find("P" + i).transform.position = getPostion();
        GameObject.Find("P" + i).GetComponent<ParticleSystem>().Play();
    }

	
	/// <summary>
	/// Resets the prompt to the watch sprite, which onAdShowFailed may have replaced. It then locks
	/// the three props, moves the dialog on screen and pushes the toaster to x = 10.
	/// </summary>
	private void Video_Dialog ()
	{
        GameObject.Find("Watch_Video").GetComponent<SpriteRenderer>().sprite = watchDialogSprite;
		Enable_Disable_Btns ("IMG_OIL_Botal", false);
		Enable_Disable_Btns ("IMG_EGG", false);
		Enable_Disable_Btns ("IMG_SPOON", false);
		GameObject.Find ("Video_Dialog").transform.position = new Vector2 (0, 0);
        GameObject.Find("auto toaster").transform.position = new Vector2(10, 0);
	}
	
	private void Enable_Disable_Btns (string nameOfBtn, bool Value)
	{
		
		GameObject.Find (nameOfBtn).GetComponent<tk2dButton> ().enabled = Value;
	}
	
	/// <summary>
	/// Reverses Video_Dialog: the props are unlocked, the dialog moves to x = 10, the toaster
	/// returns to (0, -3.18) and the not-available object is hidden.
	/// </summary>
	private void Skip ()
	{
		Enable_Disable_Btns ("IMG_OIL_Botal", true);
		Enable_Disable_Btns ("IMG_EGG", true);
		Enable_Disable_Btns ("IMG_SPOON", true);
		GameObject.Find ("Video_Dialog").transform.position = new Vector2 (10, 0);
        GameObject.Find("auto toaster").transform.position = new Vector2(0, -3.18f);
        Video_Not_Available.SetActive (false); 
	}
	
	
	private void WatchRewardedVideo ()
	{
        //  if rewarded video is available, play the video ad, otherwise show the not available message
        if (ConsoliAds.Instance.IsAdAvailable (AdType.REWARDED))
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
        GameObject.Find("Video_Dialog").GetComponent<Transform>().position = new Vector2(0, 0);
    }
    void OnEnable()
    {
        SetUpEvents();
    }
    void OnDisable()
    {
        ConsoliAds.onRewardedVideoAdCompletedEvent -= onRewardedVideoCompleted;
    }
    /// <summary>
    /// Runs on every OnEnable and adds the handler to the ConsoliAds completion event; OnDisable
    /// takes it off, so a left scene is not called.
    /// </summary>
    public void SetUpEvents()
    {
        ConsoliAds.onRewardedVideoAdCompletedEvent += onRewardedVideoCompleted;
    }
	
	/// <summary>
	/// Ends the step without the manual clicks. GameObject.Find only returns active objects, so the
	/// dialog, the three props, IMG_OILSPREAD, Egg_In_Pan, Buttons and auto toaster must all be
	/// active when this event fires.
	/// </summary>
	public  void onRewardedVideoCompleted ()
	{
        GameObject.Find("Video_Dialog").GetComponent<Transform>().position = new Vector2(20, 0);
        GameObject.Find("IMG_OIL_Botal").GetComponent<Transform>().position = new Vector2(20, 0);
        GameObject.Find("IMG_EGG").GetComponent<Transform>().position = new Vector2(20, 0);
        GameObject.Find("IMG_SPOON").GetComponent<Transform>().position = new Vector2(20, 0);

        GameObject.Find("IMG_OILSPREAD").GetComponent<FadeOut>().enabled = true;
        GameObject.Find("Egg_In_Pan").GetComponent<FadeOut>().enabled = true;

        GameObject.Find("Buttons").GetComponent<Transform>().position = new Vector2(0, 0);
        GameObject.Find("auto toaster").GetComponent<SpriteRenderer>().enabled = false;
        GameObject.Find("auto toaster").GetComponent<tk2dButton>().enabled = false;
        
	}
	
	public void onAdShowFailed ()
	{
		// Only the prompt's sprite changes; the dialog stays where it is, and the buttons stay
		// locked until Skip.
		Debug.Log ("onAdShowFailed + Making_Bread");
        // show the fail to load panel

        GameObject.Find("Watch_Video").GetComponent<SpriteRenderer>().sprite = failDialogSprite;
	}
}
