/*
 * Shrinks or grows the scene objects named ObjectsNameInitial plus 1 to numberOfObjects while the
 * toolRect collider overlaps them, changing localScale by alphaValue each frame. Tags hold each
 * object's state: "1" idle, "2" being worked, "100" finished. When an object passes lastAlphaValue
 * it finishes: the working effects stop, the completion particles and sound play, and actionName
 * is sent to TargetObject. The working effects also stop when GameManager.Instance.istouchUp is
 * set, or when a worked object leaves the tool.
 */
using UnityEngine;
using System.Collections;

public class ScaleDecIncNew : MonoBehaviour {

	/// <summary>
	/// For example, initial "dirt" with 3 finds "dirt1", "dirt2" and "dirt3" at Start.
	/// </summary>
	public int numberOfObjects;
	public string ObjectsNameInitial = "null";

	public GameObject toolObject;
	public GameObject toolRect;
	ArrayList objectsArray;

	public GameObject TargetObject;
	public string actionName;
	/// <summary>
	/// Scale change per overlapping frame; with both values at 0.01, an object of scale 1 shrinks
	/// for about 100 frames before finishing.
	/// </summary>
	public float alphaValue = 0.01f;
	/// <summary>
	/// Threshold on localScale.x: at or below it a shrink finishes, at or above it a grow finishes.
	/// </summary>
	public float lastAlphaValue = 0.01f;
	public GameObject particlesOnAlphaDec;
	public GameObject completionParticles;
	public GameObject soundOnAlphaDec;
	public GameObject completeionSound;

	public bool isScaleDec;
	public bool isScaleInc;


	void Start () {

		objectsArray = new ArrayList ();
		for (int i = 1; i <= this.numberOfObjects; i++) {
			GameObject obj = GameObject.Find (this.ObjectsNameInitial + i);
			objectsArray.Add (obj);
		}

		if (completionParticles) {

			// Sorting order 22 draws the particle renderers above sprites with a lower order.
			completionParticles.GetComponent <Renderer> ().sortingOrder = 22;
		}
		if (particlesOnAlphaDec) {
			particlesOnAlphaDec.GetComponent <Renderer> ().sortingOrder = 22;
		}
		
		
	}
	

	void Update () {
	
		if (isScaleDec) {
			
			for (int i = 0; i < numberOfObjects; i++) {
			
				GameObject obj = (GameObject)objectsArray [i];
				
			
				if (obj.GetComponent <Collider> ().bounds.Intersects (toolRect.GetComponent <Collider> ().bounds)) {
				
					// Only tags "1" and "2" are worked; "100" objects fall through to the
					// effect-stopping checks below.
					if (obj.tag.Equals ("1") || obj.tag.Equals ("2")) {

						// Tested before scaling, so the frame that crosses the threshold only
						// scales, and finishing happens on the next overlapping frame.
						if(obj.transform.localScale.x <= lastAlphaValue)
						{
							// Tag "100" removes the object from later work, so the completion
							// steps run once per object.
							obj.tag = "100";

							if(particlesOnAlphaDec!=null)
							{
								if(particlesOnAlphaDec.GetComponent <ParticleSystem>().isPlaying)
									particlesOnAlphaDec.GetComponent <ParticleSystem>().Stop();
							}

							if(soundOnAlphaDec!=null)
							{
								if(soundOnAlphaDec.GetComponent <AudioSource>().isPlaying)
									soundOnAlphaDec.GetComponent <AudioSource>().Stop();
							}


							if(completionParticles!=null)
							{
								completionParticles.transform.position = obj.transform.position;
								completionParticles.GetComponent <ParticleSystem>().Play();
							}



							// Integer Random.Range excludes 5, so one of SPARKLE1 to SPARKLE4
							// plays.
							GameObject.Find ("SPARKLE" + Random.Range(1,5)).GetComponent<AudioSource> ().Play();

							if(completeionSound!=null)
							{
								completeionSound.GetComponent <AudioSource>().Play();
							}



							// Only the shrink path hides the finished object; the grow path leaves
							// it visible.
							obj.GetComponent <Renderer>().enabled = false;

							if (TargetObject && !actionName.Equals (string.Empty)) {
								
								TargetObject.SendMessage (actionName);
							}

						}else{
							obj.tag = "2";

							
					
						// Assigning a Vector2 sets the z scale to 0.
						obj.transform.localScale = new Vector2 (obj.transform.localScale.x-alphaValue, obj.transform.localScale.y-alphaValue);
							if(particlesOnAlphaDec!=null)
							{
								if(!particlesOnAlphaDec.GetComponent <ParticleSystem>().isPlaying)
									particlesOnAlphaDec.GetComponent <ParticleSystem>().Play();
							}
							if(soundOnAlphaDec!=null)
							{
								if(!soundOnAlphaDec.GetComponent <AudioSource>().isPlaying)
									soundOnAlphaDec.GetComponent <AudioSource>().Play();
							}

						}
						// continue skips the release checks below, so the effects keep playing
						// while the tool stays on a worked object.
						continue;
					}
				}
							

				// Runs for every object not worked this frame; a touch release stops the shared
				// effects no matter which object started them.
				if (GameManager.Instance.istouchUp)
				{
					if(particlesOnAlphaDec!=null)
					{
						if(particlesOnAlphaDec.GetComponent <ParticleSystem>().isPlaying)
							particlesOnAlphaDec.GetComponent <ParticleSystem>().Stop();
					}
					if(soundOnAlphaDec!=null)
					{
						if(soundOnAlphaDec.GetComponent <AudioSource>().isPlaying)
							soundOnAlphaDec.GetComponent <AudioSource>().Stop();
					}
				}else if(!obj.GetComponent <Collider> ().bounds.Intersects (toolRect.GetComponent <Collider> ().bounds) && obj.tag.Equals ("2"))
				{
				
					obj.tag = "1";
				
					if(particlesOnAlphaDec!=null)
					{
						if(particlesOnAlphaDec.GetComponent <ParticleSystem>().isPlaying)
						particlesOnAlphaDec.GetComponent <ParticleSystem>().Stop();
					}
					if(soundOnAlphaDec!=null)
					{
						if(soundOnAlphaDec.GetComponent <AudioSource>().isPlaying)
							soundOnAlphaDec.GetComponent <AudioSource>().Stop();
					}
				}
			
			}
			
		}

		if (isScaleInc) {
		
		
			for (int i = 0; i < numberOfObjects; i++) {
			
				GameObject obj = (GameObject)objectsArray [i];
			
				if (obj.GetComponent <Collider> ().bounds.Intersects (toolRect.GetComponent <Collider> ().bounds)) {
				
					if (obj.tag.Equals ("1") || obj.tag.Equals ("2")) {
					
						// Mirrors the shrink path, except that completionParticles play where they
						// already are instead of moving to the object.
						if (obj.transform.localScale.x >= lastAlphaValue) {
							

							
							obj.tag = "100";
							if (particlesOnAlphaDec != null) {
							
							
								if (particlesOnAlphaDec.GetComponent <ParticleSystem>().isPlaying)
									particlesOnAlphaDec.GetComponent <ParticleSystem> ().Stop ();
							
							}

							if(soundOnAlphaDec!=null)
							{
								if(soundOnAlphaDec.GetComponent <AudioSource>().isPlaying)
									soundOnAlphaDec.GetComponent <AudioSource>().Stop();
							}

							if (completionParticles != null) {
							
								completionParticles.GetComponent <ParticleSystem> ().Play ();
							}
							if(completeionSound!=null)
							{
								completeionSound.GetComponent <AudioSource>().Play();
							}

							if (TargetObject && !actionName.Equals (string.Empty)) {
							
								TargetObject.SendMessage (actionName); 
							}
							
						} else {
							
							obj.tag = "2";
							obj.transform.localScale = new Vector2 (obj.transform.localScale.x + alphaValue, obj.transform.localScale.y + alphaValue);
							
							
							
							if (particlesOnAlphaDec != null) {
								if (!particlesOnAlphaDec.GetComponent <ParticleSystem> ().isPlaying)
									particlesOnAlphaDec.GetComponent <ParticleSystem> ().Play ();
							}

							if(soundOnAlphaDec!=null)
							{
								if(!soundOnAlphaDec.GetComponent <AudioSource>().isPlaying)
									soundOnAlphaDec.GetComponent <AudioSource>().Play();
							}

						}
						continue;
					}
				
				}

				if (GameManager.Instance.istouchUp)
				{
					if(particlesOnAlphaDec!=null)
					{
						if(particlesOnAlphaDec.GetComponent <ParticleSystem>().isPlaying)
							particlesOnAlphaDec.GetComponent <ParticleSystem>().Stop();
					}
					if(soundOnAlphaDec!=null)
					{
						if(soundOnAlphaDec.GetComponent <AudioSource>().isPlaying)
							soundOnAlphaDec.GetComponent <AudioSource>().Stop();
					}
				}else if (!obj.GetComponent <Collider> ().bounds.Intersects (toolRect.GetComponent <Collider> ().bounds) && obj.tag.Equals ("2")) {
				
					obj.tag = "1";

					if (particlesOnAlphaDec != null) {
						if (particlesOnAlphaDec.GetComponent <ParticleSystem> ().isPlaying)
							particlesOnAlphaDec.GetComponent <ParticleSystem> ().Stop ();
					}
					if(soundOnAlphaDec!=null)
					{
						if(soundOnAlphaDec.GetComponent <AudioSource>().isPlaying)
							soundOnAlphaDec.GetComponent <AudioSource>().Stop();
					}
				}
			
			}
		
		}
	
	}
	

}
