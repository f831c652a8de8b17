/*
 * Serializes an actor entry as a presence flag, the list of action descriptors and then the actor
 * object data. Read builds a new instance and fills it field by field in that order.
 */
using System.IO;
using UnityEngine;
namespace CALTAVIA.Generated
{
	public class ActorDataSerializer : IConfigSerializer
	{
		#region IConfigSerializer Impl

		public ConfigFieldInfo[] Fields { get{ return null; } } // not implement

		object IConfigSerializer.Read(BinaryReader reader)
		{
			return Read(reader);
		}

		void IConfigSerializer.Write(BinaryWriter writer, object o)
		{
			Write(writer, (Metadata.ActorData)o);
		}

		#endregion

		public static Metadata.ActorData Read(BinaryReader o)
		{
			if(!o.ReadBoolean()) return null;
			var d = new Metadata.ActorData();
			// Actions come before the actor itself, so the whole list must be consumed before the
			// object data can be reached.
			d.actions = ListPoli_ActionDescriptorSerializer.Read(o);
			d.actor = ObjectDataSerializer.Read(o);
			return d;
		}

		public static void Write(BinaryWriter o, Metadata.ActorData d)
		{
			o.Write(d!=null);
			if(d==null) return;
			ListPoli_ActionDescriptorSerializer.Write(o,d.actions);
			ObjectDataSerializer.Write(o,d.actor);
		}
	}
}
