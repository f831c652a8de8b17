/*
 * Serializable timeline events and their parameters. Each event has a time and a polymorphic param
 * whose concrete type XmlInclude lets the serializer record. Events sort by time and, between two
 * of the same family, by their event-type value. StatusKey groups event-type values into blocks of
 * sixteen.
 */
using System;

namespace Anim.Config
{
	/// <summary>
	/// Parameters of a timeline event; each event kind has its own subclass (an
	/// XML row names it with xsi:type).
	/// </summary>
	[Serializable]
	[System.Xml.Serialization.XmlInclude(typeof(AttachParam))]
	[System.Xml.Serialization.XmlInclude(typeof(ChangeModelParam))]
	[System.Xml.Serialization.XmlInclude(typeof(ChangeMoveStatusParam))]
	[System.Xml.Serialization.XmlInclude(typeof(ChangeStateParam))]
	[System.Xml.Serialization.XmlInclude(typeof(CloseMovieParam))]
	[System.Xml.Serialization.XmlInclude(typeof(CustomCameraParam))]
	[System.Xml.Serialization.XmlInclude(typeof(CustomCharacterParam))]
	[System.Xml.Serialization.XmlInclude(typeof(CustomExternalResourceParam))]
	[System.Xml.Serialization.XmlInclude(typeof(CustomGadgetParam))]
	[System.Xml.Serialization.XmlInclude(typeof(CustomGlobalControlParam))]
	[System.Xml.Serialization.XmlInclude(typeof(CustomPlayControlParam))]
	[System.Xml.Serialization.XmlInclude(typeof(CustomStageParam))]
	[System.Xml.Serialization.XmlInclude(typeof(CustomUIParam))]
	[System.Xml.Serialization.XmlInclude(typeof(GotoPlayParam))]
	[System.Xml.Serialization.XmlInclude(typeof(MessageParam))]
	[System.Xml.Serialization.XmlInclude(typeof(PauseMovieParam))]
	[System.Xml.Serialization.XmlInclude(typeof(PlayActionParam))]
	[System.Xml.Serialization.XmlInclude(typeof(PlayMovieParam))]
	[System.Xml.Serialization.XmlInclude(typeof(PlayQueuedActionParam))]
	[System.Xml.Serialization.XmlInclude(typeof(PlaySoundParam))]
	[System.Xml.Serialization.XmlInclude(typeof(ResourceVisiblityParam))]
	[System.Xml.Serialization.XmlInclude(typeof(ResumeMovieParam))]
	[System.Xml.Serialization.XmlInclude(typeof(ScreenFadeParam))]
	[System.Xml.Serialization.XmlInclude(typeof(SetMovieTimeParam))]
	[System.Xml.Serialization.XmlInclude(typeof(SubtitleParam))]
	[System.Xml.Serialization.XmlInclude(typeof(SwitchSceneParam))]
	[System.Xml.Serialization.XmlInclude(typeof(TalkParam))]
	[System.Xml.Serialization.XmlInclude(typeof(UIParam))]
	public class TimelineEventParam
	{
	}

	/// <summary>
	/// An event on a unit's timeline, fired when play reaches its time.
	/// </summary>
	[Serializable]
	[System.Xml.Serialization.XmlInclude(typeof(TimelineCameraEvent))]
	[System.Xml.Serialization.XmlInclude(typeof(TimelineCharacterEvent))]
	[System.Xml.Serialization.XmlInclude(typeof(TimelineExternalResourceEvent))]
	[System.Xml.Serialization.XmlInclude(typeof(TimelineGadgetEvent))]
	[System.Xml.Serialization.XmlInclude(typeof(TimelineGlobalControlEvent))]
	[System.Xml.Serialization.XmlInclude(typeof(TimelineMovieEvent))]
	[System.Xml.Serialization.XmlInclude(typeof(TimelinePlayControlEvent))]
	[System.Xml.Serialization.XmlInclude(typeof(TimelineStageEvent))]
	[System.Xml.Serialization.XmlInclude(typeof(TimelineUIEvent))]
	public abstract class TimelineEventMetadata : IComparable<TimelineEventMetadata>
	{
		/// <summary>
		/// Seconds from the start of the template; both the sort and StoryBoard's fire window
		/// compare this value.
		/// </summary>
		public float time;
		/// <summary>
		/// StoryBoard's handlers cast this with as, so a param of the wrong subclass is skipped or
		/// passed on as null.
		/// </summary>
		public TimelineEventParam param;

		/// <summary>
		/// Events with the same key set the same state of a unit (e.g. its visibility).
		/// </summary>
		public abstract int StatusKey();

		/// <summary>
		/// Orders by time.
		/// </summary>
		public virtual int CompareTo(TimelineEventMetadata e)
		{
			// Uses float.CompareTo, so equal times give 0 and the subclasses add a tie-break.
			return time.CompareTo(e.time);
		}

		public TimelineEventMetadata Clone()
		{
			// Shallow copy: the clone shares the same param object with the original, so changing
			// the param through either one changes both.
			return MemberwiseClone() as TimelineEventMetadata;
		}
	}

	[Serializable]
	public class TimelineCameraEvent : TimelineEventMetadata
	{
		/// <summary>
		/// Defaults to the None member, so an event deserialized without an evt element keeps that
		/// value.
		/// </summary>
		public AnimCameraEventType evt = AnimCameraEventType.CameraEventNone;

		/// <summary>
		/// Drops the low four bits: values 0x23 and 0x2A both give key 2, while 0x31 gives 3.
		/// </summary>
		public override int StatusKey() { return ((int)evt >> 4); }

		public override int CompareTo(TimelineEventMetadata e)
		{
			int cmp = base.CompareTo(e);
			// Only two camera events at the same time are ordered by evt. Against any other kind,
			// the time comparison stands, and a tie stays 0.
			if (cmp != 0 || !(e is TimelineCameraEvent))
				return cmp;
			return evt.CompareTo((e as TimelineCameraEvent).evt);
		}
	}

	[Serializable]
	[System.Xml.Serialization.XmlInclude(typeof(TimelineHeroEvent))]
	[System.Xml.Serialization.XmlInclude(typeof(TimelineMonsterEvent))]
	[System.Xml.Serialization.XmlInclude(typeof(TimelineNPCEvent))]
	public abstract class TimelineCharacterEvent : TimelineEventMetadata
	{
		public AnimCharacterEventType evt = AnimCharacterEventType.CharacterEventNone;

		/// <summary>
		/// Shifts right by four like the camera event, but applies it to this family's own enum
		/// values.
		/// </summary>
		public override int StatusKey() { return ((int)evt >> 4); }

		public override int CompareTo(TimelineEventMetadata e)
		{
			int cmp = base.CompareTo(e);
			// Hero, monster and NPC events all pass this is-test, so they tie-break against each
			// other by evt.
			if (cmp != 0 || !(e is TimelineCharacterEvent))
				return cmp;
			return evt.CompareTo((e as TimelineCharacterEvent).evt);
		}
	}

	[Serializable]
	public class TimelineHeroEvent : TimelineCharacterEvent
	{
	}

	[Serializable]
	public class TimelineMonsterEvent : TimelineCharacterEvent
	{
	}

	[Serializable]
	public class TimelineNPCEvent : TimelineCharacterEvent
	{
	}

	[Serializable]
	public class SubtitleParam : TimelineEventParam
	{
		/// <summary>
		/// Passed through the host's locale lookup before it is displayed.
		/// </summary>
		public string content;
		/// <summary>
		/// Given to the host's ShowSubtitle together with the localised text.
		/// </summary>
		public float duration;
	}
}
