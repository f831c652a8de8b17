/*
 * Handles a sub state machine descriptor as a presence flag, the start-state index, the list of
 * state descriptors and a text string. AIDescriptorSerializer calls it for the normal AI.
 */
using System.IO;
using UnityEngine;
namespace CALTAVIA.Generated
{
	public class AISubFSMDescriptorSerializer : IConfigSerializer
	{
		#region IConfigSerializer Impl

		public ConfigFieldInfo[] Fields { get{ return null; } } // not implement

		object IConfigSerializer.Read(BinaryReader reader)
		{
			return Read(reader);
		}

		void IConfigSerializer.Write(BinaryWriter writer, object o)
		{
			Write(writer, (Metadata.AISubFSMDescriptor)o);
		}

		#endregion

		public static Metadata.AISubFSMDescriptor Read(BinaryReader o)
		{
			if(!o.ReadBoolean()) return null;
			var d = new Metadata.AISubFSMDescriptor();
			// The index is stored as read; whether it points inside the states list that follows
			// is not checked here.
			d.startStateIndex = o.ReadInt32();
			d.states = ListAIStateDescriptorSerializer.Read(o);
			d.text = StringSerializer.Read(o);
			return d;
		}

		public static void Write(BinaryWriter o, Metadata.AISubFSMDescriptor d)
		{
			o.Write(d!=null);
			if(d==null) return;
			o.Write(d.startStateIndex);
			ListAIStateDescriptorSerializer.Write(o,d.states);
			StringSerializer.Write(o,d.text);
		}
	}
}
