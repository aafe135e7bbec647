/*
 * Every five seconds from Start, hides all ads and shows one at random; onAdClick opens the URL at
 * that ad's index.
 */
using UnityEngine;
using System.Collections.Generic;

public class CustomAdEvent : MonoBehaviour
{
	public List<string> urls;
	public List<GameObject> ads;
	int randomNum;
	void Start()
	{
		InvokeRepeating("changeAds",5f,5f);
	}

	void onAdClick()
	{
		Application.OpenURL(urls[randomNum]);
	}
	
	void Update () 
	{
	
	}

	void changeAds(){
		foreach(GameObject ad in ads)
		{
			ad.SetActive(false);
		}
		randomNum = Random.Range(0, ads.Count);
		ads[randomNum].SetActive(true);
	}
}
