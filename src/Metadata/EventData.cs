/*
 * Describes which events from one source object count, each by group, type and expected payload.
 */
using System;
using CALTAVIA; 
using Unique;

namespace Metadata
{
	[Serializable]
	public class ExpectEventType
	{
		public int eventGroup;
		public int eventType;
			
		public EditableEventValueBase value;
	}

	[Serializable]
	public class EventData
	{
		public ObjectData eventSource;
		public ExpectEventType[] eventTypes;
	}
}
