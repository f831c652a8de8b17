/*
 * Serializes ConfAboutInfoConst, whose only field is the contents string array, as a presence flag
 * followed by the output of ArrayStringSerializer.
 */
using System.IO;

namespace CALTAVIA.Generated
{
	public class ConfAboutInfoConstSerializer:IConfigSerializer
	{
		public ConfigFieldInfo[] Fields
		{
			get
			{
				return null;
			}
		}

		object IConfigSerializer.Read(BinaryReader reader)
		{
			return Read(reader);
		}

		void IConfigSerializer.Write(BinaryWriter writer, object o)
		{
			Write(writer, (ConfAboutInfoConst)o);
		}

		public static ConfAboutInfoConst Read(BinaryReader o)
		{
			if (!o.ReadBoolean()) return null;
			ConfAboutInfoConst obj = new ConfAboutInfoConst();
			// A null object differs from an object with null contents: the first stops after the
			// flag, the second passes null to the array serializer.
			obj.contents =  ArrayStringSerializer.Read(o);
			return obj;
		}

		public static void Write(BinaryWriter o, ConfAboutInfoConst d)
		{
			o.Write(d != null);
			if (d == null) return;
			ArrayStringSerializer.Write(o, d.contents);
		}
	}
}
