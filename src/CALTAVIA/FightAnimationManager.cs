/*
 * Forwards animation, movie and skill-camera requests to the IFightAnimationSystem registered
 * through Setup. Setup must run before any other call, since every method dereferences the stored
 * system.
 */
using System;
using Unique.StageUnits;
using CALTAVIA.Fight;

namespace CALTAVIA
{
	public class FightAnimationManager : Singleton<FightAnimationManager>
	{
		/// <summary>
		/// Null until Setup is called; each later Setup replaces it.
		/// </summary>
		private IFightAnimationSystem system;

		public void Setup(IFightAnimationSystem system)
		{
			this.system = system;
		}
	
		public void PlayMovie(string moviePath, bool enableSubtitle)
		{
			system.PlayMovie(moviePath, enableSubtitle);
		}

		/// <summary>
		/// The caller list is passed to the system as is.
		/// </summary>
		public IAnimController PlayAnimation(TempList<StageUnit> caller, int id)
		{
			return system.PlayAnimation(caller, id);
		}

		public IAnimController GetPlayingAnimationController(int id)
		{
			return system.GetPlayingAnimationController(id);
		}

		public IAnimController PreloadAndPlayAnimation(int id, FFVector3 pos, FFVector3 rot, Action<string> onMessage)
		{
			return system.PreloadAndPlayAnimation(id, pos, rot, onMessage);
		}

		public void PlaySkillCameraAnimation(ISkillCaster caster, int skillId, int animationId, FFRotation1 rotation, FFVector3 position)
		{
			system.PlaySkillCameraAnimation(caster, skillId, animationId, rotation, position);
		}

		public void StopAnimation(int id)
		{
			system.StopAnimation(id);
		}

		public void StopAllAnimations()
		{
			system.StopAllAnimations();
		}

		public bool HasAnimPlayingWithCamera()
		{
			return system.HasAnimPlayingWithCamera();
		}
	}
}
