/*
 * Helpers over a legacy Animation component that read one clip's length by name or copy every clip
 * state's name into a caller's list.
 */
using System.Collections.Generic;
using UnityEngine;

namespace CALTAVIA.Unity
{
	public class AnimationUtil
	{

		public static float GetAnimationTime(Animation anim, string name) 
		{
			AnimationState state = anim[name];
			if (state != null) {
				return state.length;
			}
			else
			{
				// A missing clip logs a warning and returns 0, the same value as a zero-length
				// clip.
				LogMan.Warning("{0} do not contain animation named {1}", anim.name, name);
				return 0;
			}
		}

	    public static void GetAnimationList(Animation anim, List<string> anims)
	    {
	        if (anim == null || anims == null)
	            return;
            // Null arguments leave the list untouched.
            anims.Clear();
	        foreach (AnimationState state in anim)
	        {
	            anims.Add(state.name);
	        }
	    }
	}
}
