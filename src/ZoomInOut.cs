/*
 * Two coroutines alternate without end. stretchWide scales to (1+x, 1-y) over time seconds and
 * then starts stretchTall, which scales to (1-x, 1+y) and starts stretchWide again. For example, x
 * = y = 0.1 swings between 1.1 by 0.9 and 0.9 by 1.1.
 */
using UnityEngine;
using System.Collections;

public class ZoomInOut : MonoBehaviour {

	public float x;
	public float y;
	public float time;
	
	void Start () {
	
        StartCoroutine(stretchWide());

	}
	

	void Update () {
	
	}
    IEnumerator stretchWide()
    {
        iTween.ScaleTo(this.gameObject, 
            iTween.Hash("x", 1f + x, "y", 1f - y, "time", time, "easeType", iTween.EaseType.linear));

        yield return new WaitForSeconds(time);

        StartCoroutine(stretchTall());

    }

    IEnumerator stretchTall()
    {
        iTween.ScaleTo(this.gameObject, 
            iTween.Hash("x", 1f - x, "y", 1f + y, "time", time, "easeType", iTween.EaseType.linear));

        yield return new WaitForSeconds(time);

        StartCoroutine(stretchWide());

    }



}
