/*
 * Tilts the object 5 degrees on z, then spins it linearly toward z -15000 at iTween speed 750.
 */
using UnityEngine;

public class footballEffect : MonoBehaviour {

	void Start () {
		gameObject.transform.Rotate(new Vector3(0, 0, 5));

		iTween.RotateTo (gameObject,iTween.Hash("z",-15000f,"speed",750f,"easeType",iTween.EaseType.linear));
		
	}
	

	void Update () {
	
	}
}
