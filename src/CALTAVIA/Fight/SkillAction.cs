/*
 * Holds one timed animation step of a skill, sortable by start time then name, and copyable.
 */
using System;

namespace CALTAVIA.Fight
{
	//技能动作
	public class SkillAction : ICloneable
	{
		public string ActionName;
		public float ActionStartTime;//动画开始播放时间
		public float FadeLength;//动作渐变时间
		public SkillAction (string actionName, float actionStartTime, float fadeLength = 0.2f)
		{
			ActionName = actionName;
			ActionStartTime = actionStartTime;
			FadeLength = fadeLength;
		}
		//对于同帧开始的动画，这里再以动画名字作为参考，保证正确和唯一的执行顺序
		public static int Compare (SkillAction x, SkillAction y)
		{
			if (x.ActionStartTime < y.ActionStartTime) {
				return -1;
			} 
			else if (x.ActionStartTime > y.ActionStartTime) {
				return 1;
			} 
			// Equal start times fall back to culture-aware name order, e.g. "attack" sorts before
			// "block" at 0.5; identical names return 0.
			return x.ActionName.CompareTo (y.ActionName);
		}

		public virtual object Clone ()
		{
			// A shallow copy suffices since every field is a float or an immutable string.
			return this.MemberwiseClone ();
		}
	}
}
