/*
 * Wraps a standalone Model as an external animation resource so a storyboard can show it, play its
 * actions, attach objects to its bones and post sounds on it. Init records whether the unit has a
 * scale curve and disables a collider for units without input. Tick advances the model and
 * re-applies particle scaling through its MBParticleScaler components, and the Visible setter
 * resets that scaling state when the object is shown again. There is no character or stage unit
 * behind it, so ID is always 0 and Finish does nothing.
 */
using System.Linq;
using Anim;
using Unique;
using Unique.Audio;
using Unique.Scripts;
using CALTAVIA.Unity;
using UnityEngine;

namespace CALTAVIA.Game
{
	public class FFAnimExternalResource : IAnimExternalResource
	{
		private Model model;
		/// <summary>
		/// True once the scalers have been re-updated since they were last collected.
		/// </summary>
		private bool initScaleUpdated;
        private bool hasScaleCurve;
        /// <summary>
        /// Collected lazily in Tick; null means they must be collected again.
        /// </summary>
        private MBParticleScaler[] scalers;
        private StoryBoard storyBoard;

		public int ID
		{
			get { return 0; }
		}

		public bool Visible
		{
			get { return this.UnityGameObject != null && this.UnityGameObject.activeSelf; }
			set {
				// Only a switch from inactive to active clears the scalers, so the next Tick
				// collects and re-applies them.
				if (this.UnityGameObject != null && this.UnityGameObject.activeSelf != value && value)
                {
                    this.initScaleUpdated = false;
                    this.scalers = null;
                }
                
                this.UnityGameObject.SetActiveEx(value);
			}
		}
		
		

		public GameObject UnityGameObject
		{
			get { return model._UnityGameObject; }
		}

		public bool ShadowVisible
		{
			get { return this.shadowVisible; }
			set
			{
				this.shadowVisible = value;
				if (this.model != null)
					this.model.SetBoneVisible("p_common_shadow", value);
			}
		}

		private bool shadowVisible = true;

		public FFAnimExternalResource(Model model)
		{
			this.model = model;
		}


		public void Init(StoryBoard storyBoard, Anim.Config.AnimUnit unit)
		{
            // True when any of the unit's curves is a scale curve.
            hasScaleCurve = unit != null && unit.curves != null && unit.curves.FirstOrDefault(c => c.curveType == Anim.Config.CurveType.CurveScale) != null;
            this.storyBoard = storyBoard;
            if (!unit.input && this.model != null && this.UnityGameObject != null)
			{
				// Only the first Collider found in the children is disabled.
				var c = this.UnityGameObject.GetComponentInChildren<Collider>();
				if (c != null)
					c.enabled = false;
			}
		}

		public void Tick(float deltaTime)
		{
			this.model.Tick(deltaTime);
            if (this.scalers == null && this.UnityGameObject != null)
            {
                scalers = this.UnityGameObject.GetComponentsInChildren<MBParticleScaler>(true);
                this.initScaleUpdated = false;
            }
            // Re-updates on the first tick after collection, on every tick while a scale curve
            // exists, and on every tick when the storyboard is not in runtime; with no scale curve
            // in runtime it runs once and stops.
            if (this.scalers != null && (!(initScaleUpdated && !hasScaleCurve) || (storyBoard != null && !storyBoard.IsInRuntime)))
            {
                for (int i = 0; i < this.scalers.Length; i++)
                {
                    this.scalers[i].ReUpdate();
                }
                this.initScaleUpdated = true;
            }
		}

		public void Destroy()
		{
			this.model.Destroy();
		}

		public void Finish()
		{
			// do nothing
		}

		public void DoPlay3DSound(string sound)
		{
			if (!string.IsNullOrEmpty(sound))
				AudioEngine.PostEvent(sound, this.UnityGameObject);
		}

		public void DoStop3DSound(string sound)
		{
			AudioEngine.PostEvent("StopAll", this.UnityGameObject);
		}

		/// <summary>
		/// Same loop normalization as FFAnimCharacter; a zero speed removes the GFX action, but
		/// with enableGfx the GFX action is still played afterwards.
		/// </summary>
		public void DoPlayAction(string actionName, float speed, float startTime, float fadeTime, bool enableGfx)
		{

			// 如果是循环动作，对超出长度的起始时间尝试归一化为相同效果的短时间
			if (startTime > 0)
			{
				if (this.model.IsGfxActionLoop(actionName))
				{
					var len = this.model.GetGFXActionLength(actionName);
					if (startTime > len && len > 0) startTime -= Mathf.FloorToInt(startTime/len)*len;
				}
			}

			if (ExtendedFloat.IsZero(speed))
				this.model.RemoveGFXAction(actionName);
			if (enableGfx)
				this.model.PlayGFXAction(actionName, speed, startTime, fadeTime, PlayMode.StopAll);
			else
				this.model.PlayAnimationClip(actionName, speed, startTime, fadeTime, PlayMode.StopSameLayer);
		}

        public void TriggerCustomEvent(Anim.Config.TimelineEventParam param)
        {
        }

        public void ApplyCustomKeyValue(Anim.Config.CustomCurveKey key)
        {
        }

		public bool DoAttachResource(GameObject res, string bone)
		{
			// Returns false for a null resource or model, or an unknown bone; an empty bone
			// attaches to the root.
			if (res != null && this.model != null)
			{
				if (string.IsNullOrEmpty(bone))
				{
					this.model.AttachToRoot(new TransformObject(res));
				}
				else if (this.model.HasBone(bone))
				{
					this.model.AttachChildToBone(new TransformObject(res), bone);
				}
				else
				{
					return false;
				}
				return true;
			}

			return false;
		}

		public void DoPause3DSound()
		{
			AudioEngine.PauseEvent(this.UnityGameObject);
		}

		public void DoResume3DSound()
		{
			AudioEngine.ResumeEvent(this.UnityGameObject);
		}
	}
}
