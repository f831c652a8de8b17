/*
 * Stores an sdouble as the double it converts to: eight bytes through BinaryWriter with no
 * presence flag. It rebuilds the value from ReadDouble by the reverse conversion.
 */
using System.IO;

namespace CALTAVIA.Generated
{
	public class sdoubleSerializer : IConfigSerializer
	{
		public ConfigFieldInfo[] Fields { get { return null; } }

		object IConfigSerializer.Read(BinaryReader reader)
		{
			return Read(reader);
		}

		void IConfigSerializer.Write(BinaryWriter writer, object o)
		{
			Write(writer, (sdouble)o);
		}

		public static sdouble Read(BinaryReader o)
		{
			sdouble d = new sdouble();
			d = o.ReadDouble();
			return d;
		}

		public static void Write(BinaryWriter o, sdouble d)
		{
			o.Write((double)d);
		}
	}
}
