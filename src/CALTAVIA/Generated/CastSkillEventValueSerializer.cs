/*
 * Writes and reads Metadata.CastSkillEventValue as a presence flag followed by its one Int32
 * field, skillID.
 */
using System;
using System.IO;
using CALTAVIA;
using CALTAVIA.Generated;
using Metadata;

namespace CALTAVIA.Generated
{
	public class CastSkillEventValueSerializer : IConfigSerializer
	{
		public static Metadata.CastSkillEventValue Read(BinaryReader o)
		{
			if(!o.ReadBoolean())
				return null;
			var d = new Metadata.CastSkillEventValue();
			d.skillID = o.ReadInt32();
			return d;
		}
		public static void Write(BinaryWriter o, Metadata.CastSkillEventValue d)
		{
			o.Write(d != null);
			if(d == null)
				return;
			o.Write(d.skillID);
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
			// A failed cast throws InvalidCastException before anything is written; null passes
			// the cast and produces only a false flag.
			Write (writer, (Metadata.CastSkillEventValue)o);
		}
	}
}
