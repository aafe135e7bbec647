// Stand-in for Prime31's TransitionKit (a screen effect): a transition only writes a line; nothing is
// drawn and, as nextScene -1 asks, no level loads.
using UnityEngine;

namespace Prime31.TransitionKit
{
	public class WindTransition
	{
		public int nextScene;
		public float duration;
		public float size;
	}

	public class TransitionKit
	{
		public static readonly TransitionKit instance = new TransitionKit ();

		public void transitionWithDelegate (WindTransition transition)
		{
			Host.Say ("TransitionKit: wind transition of " + transition.duration + " s");
		}
	}
}
