/*
 * Handles Metadata.ChangeAIStrategyDescriptor: a presence flag, AI_ID and layer as Int32s, then
 * the useLuaImpl and useTemplate bools. Read assigns fields in exactly the order Write emits them,
 * so the two Int32s or the two bools cannot be swapped without misreading.
 */
using System;
using System.IO;
using CALTAVIA;
using CALTAVIA.Generated;
using Metadata;

namespace CALTAVIA.Generated
{
	public class ChangeAIStrategyDescriptorSerializer : IConfigSerializer
	{
		public static Metadata.ChangeAIStrategyDescriptor Read(BinaryReader o)
		{
			if(!o.ReadBoolean())
				return null;
			var d = new Metadata.ChangeAIStrategyDescriptor();
			d.AI_ID = o.ReadInt32();
			d.layer = o.ReadInt32();
			d.useLuaImpl = o.ReadBoolean();
			d.useTemplate = o.ReadBoolean();
			return d;
		}
		public static void Write(BinaryWriter o, Metadata.ChangeAIStrategyDescriptor d)
		{
			// Non-null output is 11 bytes: 1 + 4 + 4 + 1 + 1.
			o.Write(d != null);
			if(d == null)
				return;
			o.Write(d.AI_ID);
			o.Write(d.layer);
			o.Write(d.useLuaImpl);
			o.Write(d.useTemplate);
		}
		public ConfigFieldInfo[] Fields {
			get {
				return null;
			}
		}
		object IConfigSerializer.Read(BinaryReader reader)
		{
			return Read (reader);
		}
		void IConfigSerializer.Write(BinaryWriter writer, System.Object o)
		{
			Write (writer, (Metadata.ChangeAIStrategyDescriptor)o);
		}
	}
}
