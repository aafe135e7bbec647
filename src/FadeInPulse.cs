/*
 * Pulses a sprite between opaque and transparent, with each half-cycle taking 0.5 seconds, until
 * the object destroys itself after time seconds.
 */
using UnityEngine;

public class FadeInPulse : MonoBehaviour 
{
	const float timeItTakesToFade = 0.5f;
	public float time;
	public float fadeUpto;
	private float currentTime;
	
	private bool isFading;
	private bool isAppearing;
	private tk2dSprite spr;
	
	private float fadeValue = 1;
	
	void Start()
	{
		spr = gameObject.GetComponent<tk2dSprite>();
		StartFade();
	}
	
	void Awake () 
	{
		// Awake runs before Start, so the destruction timer is set before the first fade begins.
		Destroy(gameObject, time);
	}
	
	void Update()
	{
		if (isFading)
		{
			currentTime += Time.deltaTime;
			if (currentTime <= timeItTakesToFade)
			{
				// For example, 0.2 seconds into a fade the alpha is 1 - 0.2/0.5 = 0.6.
				fadeValue = 1 - (currentTime / timeItTakesToFade);
				spr.color = new Color(1,1,1, fadeValue);
			}
			else
			{
				// When one phase ends, the other starts with currentTime back at 0, so isFading
				// and isAppearing are never both true at the end of a frame.
				isFading = false;
				StartAppear();
			}
		}

		if (isAppearing)
		{
			currentTime += Time.deltaTime;
			if (currentTime <= timeItTakesToFade)
			{
				fadeValue = (currentTime / timeItTakesToFade);
				spr.color = new Color(1,1,1, fadeValue);
			}
			else
			{
				isAppearing = false;
				StartFade();
			}
			
		}
	}
	
	void StartFade()
	{
		currentTime = 0f;
		isFading = true;
	}
	
	void StartAppear()
	{
		currentTime = 0f;
		isAppearing = true;
	}
}
