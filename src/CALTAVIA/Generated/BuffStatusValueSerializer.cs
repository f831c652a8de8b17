/*
 * Serializes BuffStatusValue as a presence flag, its StatusValueType enum as an Int32, and its
 * Single value.
 */
using System;
using System.IO;

namespace CALTAVIA.Generated
{
	public class BuffStatusValueSerializer : IConfigSerializer
	{
		public static BuffStatusValue Read(BinaryReader o)
		{
			if(!o.ReadBoolean())
				return null;
			var d = new BuffStatusValue();
			d.type = (StatusValueType)o.ReadInt32();
			d.value = o.ReadSingle();
			return d;
		}
		public static void Write(BinaryWriter o, BuffStatusValue d)
		{
			// A non-null value takes 9 bytes (1 flag, 4 for the enum, 4 for the float); a null one
			// takes only the flag byte.
			o.Write(d != null);
			if(d == null)
				return;
			o.Write((int)d.type);
			o.Write(d.value);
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
			Write (writer, (BuffStatusValue)o);
		}
	}
}
