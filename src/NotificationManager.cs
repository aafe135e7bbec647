/*
 * Holds a title and a list of notification entries, and turns each entry's day, hour and minute
 * delay into a total number of seconds. CancelAll only sets the "GamePlay_Tutorial" preference to
 * true.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using SimpleJSON;

public class NotificationManager : MonoBehaviour
{
	public List <FireNotifcations> notifications;

	public string notifcationTitle = "GameName";
    
    void Start () {}
	
	void CancelAll ()
	{
		PlayerPrefsX.SetBool ("GamePlay_Tutorial", true);
	}
	
	// Update is called once per frame
	void Update ()
	{

	}
	
    int getSecondFromHour (int hour)
    {
        return hour * 3600;
    }
    int getSecondFromDay (int day)
    {
        return (24 * day) * 3600;
    }
    int getSecondFromMinute (int minutes)
    {
        return minutes * 60;
    }
    /// <summary>
    /// For example, day 1, hours 2 and min 30 give 86400 + 7200 + 1800 = 95400 seconds.
    /// </summary>
    int getTime (FireNotifcations notif)
    {
        return getSecondFromDay (notif.day) + getSecondFromHour (notif.hours) + getSecondFromMinute (notif.min);
    }
}

[System.Serializable]
public class FireNotifcations
{
	[Tooltip ("The Text You want to show in Notifcatio")]
	public List <string> notifcationText;

	[Tooltip ("How Many Days")]
	public int day;
	[Tooltip ("How Many Hours")]
	public int hours;
	[Tooltip ("How Many Minutes")]
	public int min;
}
