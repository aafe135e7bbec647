using UnityEngine;
using System.Collections;

/// <summary>
/// Both handlers hide the dialog after 0.7 seconds.
/// </summary>
public class RewardedVideoDialog : MonoBehaviour {
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}

	IEnumerator showVideo() {
		yield return new WaitForSeconds(0.7f);
		this.gameObject.SetActive(false);
	}

	IEnumerator exitDialog() {
		yield return new WaitForSeconds(0.7f);
		this.gameObject.SetActive(false);
	}
}
