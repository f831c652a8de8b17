/*
 * Holds one action's playback settings, its keyframe lists and its shader data, in the order the
 * binary writer serializes them. SortKeyFrames sorts every list in place and runs during export.
 * CloneCopyFootStepToSFX makes a copy whose sound list also holds the footstep times as sound
 * events.
 */
using System;
using System.Collections.Generic;

namespace Unique {
    // .gfxaction data format & format runtime data
    // C# plain object for runtime
    public class GFXActionData {
        public string Name;
        
        // GFXActionMap's DataMap's key
        public string ActionName;
        
        public float ActionSpeed = 1.0f;
        
        // 技能表配置的生效时间
        public float EffectiveTime = 0.0f;

        // 播放中是否可打断
        public bool NotInterruptable = false;
        
        public bool Loop = false;

        /// <summary>
        /// Null means the action has no hide keyframes; the writer then writes a count of 0 and
        /// SortKeyFrames skips the list.
        /// </summary>
        public List<HideModelKeyFrame> HideModelKeyFrames = null;

        public List<GFXKeyFrame> GFXKeyFrames = new List<GFXKeyFrame>();
        
        public List<SFXKeyFrame> SFXKeyFrames = new List<SFXKeyFrame>();

		public List<float> FootStepSFXKeyFrames = null;
        
        public GFXShaderData ShaderData = new GFXShaderData();
        
        // 排序 导出bin也会排序
        public void SortKeyFrames() {
            GFXKeyFrames.Sort(GFXKeyFrame.Compare);
            SFXKeyFrames.Sort(SFXKeyFrame.Compare);
            if (HideModelKeyFrames != null) {
                HideModelKeyFrames.Sort(HideModelKeyFrame.Compare);
            }
			if (FootStepSFXKeyFrames != null) {
				FootStepSFXKeyFrames.Sort();
			}
        }
		/// <param name="footStepEventName">脚步声的资源EventName</param>
		public GFXActionData CloneCopyFootStepToSFX(string footStepEventName) {
			// Returns this same instance, not a copy, when there are no footstep times.
			if (FootStepSFXKeyFrames == null)
				return this;
			
			// MemberwiseClone is shallow, so the clone shares GFXKeyFrames, HideModelKeyFrames and
			// ShaderData with this object. Only SFXKeyFrames gets a fresh list, which leaves the
			// original's sound list untouched.
			GFXActionData result = MemberwiseClone() as GFXActionData;
			result.SFXKeyFrames = new List<SFXKeyFrame>();
			for (int i = 0; i < SFXKeyFrames.Count; i++) {
				result.SFXKeyFrames.Add (SFXKeyFrames [i]);
			}
			for (int i = 0; i < FootStepSFXKeyFrames.Count; i++) {
				result.SFXKeyFrames.Add (new SFXKeyFrame {
					StartTime = FootStepSFXKeyFrames [i],
					EventName = footStepEventName
				});
			}
			// Sorting with SFXKeyFrame.Compare places the added footstep events among the copied
			// ones.
			result.SFXKeyFrames.Sort (SFXKeyFrame.Compare);
			return result;
		}
    }
}
