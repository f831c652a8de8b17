/*
 * Reads and writes Metadata.CastHealSkillDescriptor as a presence flag, the Int32 layer and the
 * useLuaImpl bool, in that order on both sides.
 */
using System;
using System.IO;
using CALTAVIA;
using CALTAVIA.Generated;
using Metadata;

namespace CALTAVIA.Generated
{
	public class CastHealSkillDescriptorSerializer : IConfigSerializer
	{
		public static Metadata.CastHealSkillDescriptor Read(BinaryReader o)
		{
			if(!o.ReadBoolean())
				return null;
			var d = new Metadata.CastHealSkillDescriptor();
			d.layer = o.ReadInt32();
			d.useLuaImpl = o.ReadBoolean();
			return d;
		}
		public static void Write(BinaryWriter o, Metadata.CastHealSkillDescriptor d)
		{
			// Non-null output is 6 bytes (flag, 4-byte layer, 1-byte bool); null output is the
			// flag alone.
			o.Write(d != null);
			if(d == null)
				return;
			o.Write(d.layer);
			o.Write(d.useLuaImpl);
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
			Write (writer, (Metadata.CastHealSkillDescriptor)o);
		}
	}
}
