/*
 * Reads and writes an area animation trigger after the presence flag: the enable flag, the layer
 * number, an optional pick-data record and the Lua-implementation flag.
 */
using System.IO;
using UnityEngine;
namespace CALTAVIA.Generated
{
	public class ActiveAreaAnimTriggerDescriptorSerializer : IConfigSerializer
	{
		#region IConfigSerializer Impl

		public ConfigFieldInfo[] Fields { get{ return null; } } // not implement

		object IConfigSerializer.Read(BinaryReader reader)
		{
			return Read(reader);
		}

		void IConfigSerializer.Write(BinaryWriter writer, object o)
		{
			Write(writer, (Metadata.ActiveAreaAnimTriggerDescriptor)o);
		}

		#endregion

		public static Metadata.ActiveAreaAnimTriggerDescriptor Read(BinaryReader o)
		{
			if(!o.ReadBoolean()) return null;
			var d = new Metadata.ActiveAreaAnimTriggerDescriptor();
			d.enable = o.ReadBoolean();
			d.layer = o.ReadInt32();
			// AIPickDataSerializer writes its own presence flag, so a trigger with no picker still
			// emits one byte here and reads picker back as null.
			d.picker = AIPickDataSerializer.Read(o);
			d.useLuaImpl = o.ReadBoolean();
			return d;
		}

		public static void Write(BinaryWriter o, Metadata.ActiveAreaAnimTriggerDescriptor d)
		{
			o.Write(d!=null);
			if(d==null) return;
			o.Write(d.enable);
			o.Write(d.layer);
			AIPickDataSerializer.Write(o,d.picker);
			o.Write(d.useLuaImpl);
		}
	}
}
