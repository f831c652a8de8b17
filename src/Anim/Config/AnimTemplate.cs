using System;

namespace Anim.Config
{
	/// <summary>
	/// One animation (cut scene) as configured: its units and how it is played.
	/// </summary>
	[Serializable]
	public class AnimTemplate
	{
		public bool allow_multi_instances;
		public bool always_enable_letterbox;
		public bool always_hide_ui;
		public float camera_time_after;
		public float camera_time_before;
		public bool enable_screen_fade_after_anim;
		public bool enable_screen_fade_before_anim;
		public Vector3 euler_angles;
		public int frame_rate;
		public int id;
		public bool keep_camera_effects_after_anim;
		public string name;
		public bool pause_fight;
		public bool play_once;
		public Vector3 position;
		public string resource;
		public Color screen_fade_after_anim;
		public Color screen_fade_before_anim;
		public float skip_time;
		public string start_unit_guid;
		public bool stick_to_start_unit;
		public AnimTickType ticking_type;
		public float time_span;
		public AnimUnit[] units;

		/// <summary>
		/// A copy of the settings that shares the units with this template.
		/// </summary>
		public AnimTemplate Clone()
		{
			return MemberwiseClone() as AnimTemplate;
		}
	}
}
