using UnityEngine;
using System.Collections;

public class CFX_ShurikenThreadFix : MonoBehaviour {
	ParticleSystem[] systems;

	void OnEnable()
	{
		//Get systems simulated by the shuriken thread
		systems = GetComponentsInChildren<ParticleSystem>();

		//Skip first frame
		foreach (ParticleSystem ps in systems) ps.enableEmission = false;
		// Emission stays off for the first frame. WaitFrame turns it back on and restarts every
		// system, children included.
		StartCoroutine("WaitFrame");
	}

	IEnumerator WaitFrame()
	{
		yield return null;

		foreach (ParticleSystem ps in systems)
		{
			ps.enableEmission = true;
			ps.Play(true);
		}
	}
}
