/*
 * On the first run only, when "isFirstTime" is missing or false, sets it and stores true for the
 * four unlock flags and CHECK_ADS_FREE.
 */
using UnityEngine;

public class LockInApps : MonoBehaviour {


	void Start()
	{
		if (!PlayerPrefsX.GetBool ("isFirstTime", false))
		{
				PlayerPrefsX.SetBool ("isFirstTime",true);
				PlayerPrefsX.SetBool ("unlock_plates", true);
				PlayerPrefsX.SetBool ("unlock_glass", true);
				PlayerPrefsX.SetBool ("unlock_side_order", true);
				PlayerPrefsX.SetBool ("unlock_straw", true);
				PlayerPrefsX.SetBool ("CHECK_ADS_FREE",true);	
								
		}
	}



}
