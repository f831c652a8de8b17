/*
 * Turns the attached title Animator on while this component is enabled and off while it is
 * disabled; Refresh does nothing.
 */
using Client;
using Client.Character;
using CALTAVIA;
using CALTAVIA.Unity;
using UnityEngine;

namespace CALTAVIA.Game {
	public class GUIAnimatedTitle : MonoBehaviour {
		public Animator titleAnimator;

		void OnEnable()
		{
			if( titleAnimator != null )
				titleAnimator.enabled = true;
		}

		void OnDisable()
		{
			if( titleAnimator != null )
				titleAnimator.enabled = false;
		}

		public void Refresh () 
		{
		}
	}
}
