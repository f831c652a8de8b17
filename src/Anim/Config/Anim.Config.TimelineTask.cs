/*
 * Timeline event metadata subclasses, one per event category, each holding that category's enum
 * value in evt. StatusKey drops the low four bits of that value, so enum values that differ only
 * in those bits share one key. Some classes also declare fixed int key constants. CompareTo orders
 * by the base comparison first. Only on a tie between two instances of the same class does it fall
 * back to the enum order.
 */
using System;

namespace Anim.Config
{
	[Serializable]
	public class TimelineExternalResourceEvent : TimelineEventMetadata
	{
		public const int StatusKeyVisibility = 1281;
		public const int StatusKeyAttach = 1282;

		public AnimExternalResourceEventType evt = AnimExternalResourceEventType.ExternalResourceEventNone;

		/// <summary>
		/// For example, evt values of 80 and 95 both give 5, because shifting right by four divides
		/// by 16 and drops the remainder.
		/// </summary>
		public override int StatusKey() { return ((int)evt >> 4); }

		/// <summary>
		/// The type check guards the cast. Against a different subclass the base result stands even
		/// when it is 0, so two such events can compare as equal.
		/// </summary>
		public override int CompareTo(TimelineEventMetadata e)
		{
			int cmp = base.CompareTo(e);
			if (cmp != 0 || !(e is TimelineExternalResourceEvent))
				return cmp;
			// Enum CompareTo orders by the underlying numeric value, so the tie is broken by the
			// enum's numbering.
			return evt.CompareTo((e as TimelineExternalResourceEvent).evt);
		}
	}

	[Serializable]
	public class TimelineGadgetEvent : TimelineEventMetadata
	{
		public const int StatusKeyChangeStatus = 1794;
		public const int StatusKeyVisibility = 1793;

		public AnimGadgetEventType evt = AnimGadgetEventType.GadgetEventChangeNone;

		/// <summary>
		/// This uses the same shift-by-four key rule as every other class here.
		/// </summary>
		public override int StatusKey() { return ((int)evt >> 4); }
		public override int CompareTo(TimelineEventMetadata e)
		{
			int cmp = base.CompareTo(e);
			if (cmp != 0 || !(e is TimelineGadgetEvent))
				return cmp;
			return evt.CompareTo((e as TimelineGadgetEvent).evt);
		}

	}

	[Serializable]
	public class TimelineGlobalControlEvent : TimelineEventMetadata
	{
		public const int StatusKeySwitchScene = 2817;

		public AnimGlobalControlEventType evt = AnimGlobalControlEventType.GlobalControlEventNone;

		public override int StatusKey() { return ((int)evt >> 4); }
		public override int CompareTo(TimelineEventMetadata e)
		{
			int cmp = base.CompareTo(e);
			if (cmp != 0 || !(e is TimelineGlobalControlEvent))
				return cmp;
			return evt.CompareTo((e as TimelineGlobalControlEvent).evt);
		}
	}

	[Serializable]
	public class TimelineMovieEvent : TimelineEventMetadata
	{
		public const int StatusKeySwitchScene = 3588;
		public AnimMovieEventType evt = AnimMovieEventType.MovieEventNone;

		public override int StatusKey() { return ((int)evt >> 4); }
		public override int CompareTo(TimelineEventMetadata e)
		{
			int cmp = base.CompareTo(e);
			if (cmp != 0 || !(e is TimelineMovieEvent))
				return cmp;
			return evt.CompareTo((e as TimelineMovieEvent).evt);
		}
	}

	[Serializable]
	public class TimelinePlayControlEvent : TimelineEventMetadata
	{
		/// <summary>
		/// This class declares no key constants, but its StatusKey still uses the same shift.
		/// </summary>
		public AnimPlayControlEventType evt = AnimPlayControlEventType.PlayControlEventNone;

		public override int StatusKey() { return ((int)evt >> 4); }

		public override int CompareTo(TimelineEventMetadata e)
		{
			int cmp = base.CompareTo(e);
			if (cmp != 0 || !(e is TimelinePlayControlEvent))
				return cmp;
			return evt.CompareTo((e as TimelinePlayControlEvent).evt);
		}
	}

	[Serializable]
	public class TimelineStageEvent : TimelineEventMetadata
	{
		/// <summary>
		/// Like the play-control class, this declares no key constants and keys by the shifted evt
		/// value.
		/// </summary>
		public AnimStageEventType evt = AnimStageEventType.StageEventNone;

		public override int StatusKey() { return ((int)evt >> 4); }

		public override int CompareTo(TimelineEventMetadata e)
		{
			int cmp = base.CompareTo(e);
			if (cmp != 0 || !(e is TimelineStageEvent))
				return cmp;
			return evt.CompareTo((e as TimelineStageEvent).evt);
		}
	}

	[Serializable]
	public class TimelineUIEvent : TimelineEventMetadata
	{
		public const int StatusKeyLetterBox = 2308;

		public AnimUIEventType evt = AnimUIEventType.UIEventNone;

		public override int StatusKey() { return ((int)evt >> 4); }

		public override int CompareTo(TimelineEventMetadata e)
		{
			int cmp = base.CompareTo(e);
			if (cmp != 0 || !(e is TimelineUIEvent))
				return cmp;
			return evt.CompareTo((e as TimelineUIEvent).evt);
		}
	}
}
