/*
 * Serializes Metadata.CastSkillDescriptor: a presence flag, the Int32 layer, then useLuaImpl and
 * waitSkillEnd as bools. The two bools are told apart only by position, so their order must match
 * between Read and Write.
 */
using System;
using System.IO;
using CALTAVIA;
using CALTAVIA.Generated;
using Metadata;

namespace CALTAVIA.Generated
{
	public class CastSkillDescriptorSerializer : IConfigSerializer
	{
		public static Metadata.CastSkillDescriptor Read(BinaryReader o)
		{
			if(!o.ReadBoolean())
				return null;
			var d = new Metadata.CastSkillDescriptor();
			d.layer = o.ReadInt32();
			d.useLuaImpl = o.ReadBoolean();
			d.waitSkillEnd = o.ReadBoolean();
			return d;
		}
		public static void Write(BinaryWriter o, Metadata.CastSkillDescriptor d)
		{
			// Non-null output is 7 bytes: 1 + 4 + 1 + 1.
			o.Write(d != null);
			if(d == null)
				return;
			o.Write(d.layer);
			o.Write(d.useLuaImpl);
			o.Write(d.waitSkillEnd);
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
			Write (writer, (Metadata.CastSkillDescriptor)o);
		}
	}
}
