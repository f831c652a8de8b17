using System;

namespace Anim.Config
{
	/// <summary>
	/// One actor of a template (stage, hero, camera, ...): its start property, curves and timeline events.
	/// </summary>
	[Serializable]
	public class AnimUnit
	{
		public bool create_new_if_dead;
		public AnimCurveMetadata[] curves;
		public bool disable_in_runtime;
		public TimelineEventMetadata[] events;
		public int extra_id;
		public AnimTransformProperty[] finish_state;
		public string[] finish_state_keys;
		public string guid;
		public bool hide_in_editor;
		public int id;
		public bool input;
		public bool keep_alive_after_anim;
		public bool keep_position_after_anim;
		public string key;
		public bool move_to_start;
		public string path;
		public AnimUnitProperty property;
		public AnimUnitType type;

		/// <summary>
		/// The recorded finish state of a key ("" the state at the end of the template, otherwise
		/// the state at the named message event); null when none was recorded.
		/// </summary>
		public AnimTransformProperty FindFinishState(string stateKey)
		{
			if (finish_state == null || finish_state_keys == null)
				return null;
			for (int i = 0; i < finish_state_keys.Length && i < finish_state.Length; i++)
			{
				if (finish_state_keys[i] == stateKey)
					return finish_state[i];
			}
			return null;
		}
	}
}
