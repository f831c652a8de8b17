/*
 * Plays the gem lottery animator states for single and ten draws, returns each one's duration in
 * seconds, and triggers idle when playback finishes.
 */
namespace CALTAVIA.Game
{
	using CALTAVIA.Unity;
	
	using UnityEngine;

	public class CustomGemLotteryScene : CommonLotteryScene
	{
		public Animator animator;

		protected override float OnPlayOnce()
		{
			animator.Play(Animator.StringToHash("bomb1"), 0, 0);
			return 0.6f;
		}

		protected override float OnPlayTenth()
		{
			animator.Play(Animator.StringToHash("bomb10"), 0, 0);
			return 3.2f;
		}

		protected override void OnPlayFinished()
		{
			animator.SetTrigger("idle");
		}
	}
}
