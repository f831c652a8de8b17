/*
 * Defines serializable parameter records, each a subclass of TimelineEventParam, that carry the
 * data a timeline event needs: action playback, queued actions, talk, sounds, attachment, scene
 * switches, jumps, UI, screen fades, movies and more. Several classes add no fields and carry only
 * what the base type holds. Field initializers set the values a newly created instance starts
 * with.
 */
using UnityEngine;
using System;

namespace Anim.Config
{
	/// <summary>
	/// Unity serializes these public fields by name, so renaming one drops any value already saved
	/// under the old name.
	/// </summary>
	[Serializable]
	public class PlayActionParam : TimelineEventParam
	{
		public string actionName;
		/// <summary>
		/// The defaults are normal speed, starting at time 0, a 0.4 fade, action effects enabled
		/// and no looping.
		/// </summary>
		public float speed = 1.0f;
		public float startTime = 0.0f;
		public float fadeTime = 0.4f;
		public bool enableActionGfx = true;
		public bool loop = false;
	}

	[Serializable]
	public class PlayQueuedActionParam : TimelineEventParam
	{
		public PlayActionParam[] queue;
		public bool[] builtin;
	}

	[Serializable]
	public class TalkParam : TimelineEventParam
	{
		public string talk;
	}

	[Serializable]
	public class ChangeModelParam : TimelineEventParam
	{
		public int changeModelTarget;
	}

	[Serializable]
	public class PlaySoundParam : TimelineEventParam
	{
		public int id;
		public string sound;
	}

	[Serializable]
	public class ChangeMoveStatusParam : TimelineEventParam
	{
		public bool ground;
		public bool autotoward;
	}

	[Serializable]
	public class AttachParam : TimelineEventParam
	{
		public string attachTarget;
		public string attachBone;
	}

	[Serializable]
	public class ChangeStateParam : TimelineEventParam
	{
		public int state;
	}

	[Serializable]
	public class SwitchSceneParam : TimelineEventParam
	{
		public string sceneGuid;
	}

	[Serializable]
	public class GotoPlayParam : TimelineEventParam
	{
		public int frame;
		public string label;
		public string condition;
		/// <summary>
		/// This is 3 unless the serialized data sets another value.
		/// </summary>
		public int testCount = 3;
	}

	[Serializable]
	public class UIParam : TimelineEventParam
	{
		public string ui;
		public string parameter;
		public Vector2 position;
	}

	[Serializable]
	public class ScreenFadeParam : TimelineEventParam
	{
		/// <summary>
		/// The default is opaque black (colour channels 0, alpha 1), faded over 0.3.
		/// </summary>
		public Color fadeColor = new Color(0f, 0f, 0f, 1f);
		public float duration = 0.3f;
	}

	[Serializable]
	public class ResourceVisiblityParam : TimelineEventParam
	{
		public float startTime = 0.0f;
		public float particleSpeed = 1.0f;
		public float startLifetime = 1.0f;
	}

	[Serializable]
	public class MessageParam : TimelineEventParam
	{
		public string message;
	}

	/// <summary>
	/// This class adds no fields, so an instance holds only the base TimelineEventParam data.
	/// </summary>
	[Serializable]
	public class CustomCharacterParam : TimelineEventParam
	{
	}

	[Serializable]
	public class CustomCameraParam : TimelineEventParam
	{
		public AnimCameraCustomEventType customEvt;
	}

	[Serializable]
	public class CustomExternalResourceParam : TimelineEventParam
	{
	}

	[Serializable]
	public class CustomGadgetParam : TimelineEventParam
	{
	}

	[Serializable]
	public class CustomStageParam : TimelineEventParam
	{
	}

	[Serializable]
	public class CustomUIParam : TimelineEventParam
	{
	}

	[Serializable]
	public class CustomGlobalControlParam : TimelineEventParam
	{
	}

	[Serializable]
	public class CustomPlayControlParam : TimelineEventParam
	{
	}

	[Serializable]
	public class PlayMovieParam : TimelineEventParam
	{
		public string file;
	}

	[Serializable]
	public class CloseMovieParam : TimelineEventParam
	{
	}

	[Serializable]
	public class PauseMovieParam : TimelineEventParam
	{
	}

	[Serializable]
	public class ResumeMovieParam : TimelineEventParam
	{

	}

	[Serializable]
	public class SetMovieTimeParam : TimelineEventParam
	{
		public int ms;
	}
}
