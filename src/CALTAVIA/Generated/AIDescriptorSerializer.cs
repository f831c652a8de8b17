/*
 * Converts an AI descriptor to and from a binary stream: a presence flag, then the normal sub
 * state machine descriptor, then the list of special ones. Each part is handed to its own
 * serializer in that order.
 */
using System.IO;
using UnityEngine;
namespace CALTAVIA.Generated
{
	public class AIDescriptorSerializer : IConfigSerializer
	{
		#region IConfigSerializer Impl

		public ConfigFieldInfo[] Fields { get{ return null; } } // not implement

		object IConfigSerializer.Read(BinaryReader reader)
		{
			return Read(reader);
		}

		void IConfigSerializer.Write(BinaryWriter writer, object o)
		{
			Write(writer, (Metadata.AIDescriptor)o);
		}

		#endregion

		public static Metadata.AIDescriptor Read(BinaryReader o)
		{
			// A false flag means the writer saw null, so no further bytes belong to this object
			// and the reader stays where the next value starts.
			if(!o.ReadBoolean()) return null;
			var d = new Metadata.AIDescriptor();
			d.normalAI = AISubFSMDescriptorSerializer.Read(o);
			d.specialAI = ListAISubFSMDescriptorSerializer.Read(o);
			return d;
		}

		public static void Write(BinaryWriter o, Metadata.AIDescriptor d)
		{
			o.Write(d!=null);
			if(d==null) return;
			AISubFSMDescriptorSerializer.Write(o,d.normalAI);
			ListAISubFSMDescriptorSerializer.Write(o,d.specialAI);
		}
	}
}
