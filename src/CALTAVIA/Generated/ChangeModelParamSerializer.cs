/*
 * Converts ChangeModelParam objects to and from a binary stream for the config loader: a one-byte
 * presence flag, then the fields in a fixed order.
 */
using System.IO;
using Anim.Config;

namespace CALTAVIA.Generated
{
	public class ChangeModelParamSerializer:IConfigSerializer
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
			Write(writer, (ChangeModelParam)o);
		}

		public static ChangeModelParam Read(BinaryReader o)
		{
			// A false flag means null was written and no field bytes follow it.
			if (!o.ReadBoolean()) return null;
			ChangeModelParam obj = new ChangeModelParam();
			obj.changeModelTarget =  o.ReadInt32();
			return obj;
		}

		public static void Write(BinaryWriter o, ChangeModelParam d)
		{
			o.Write(d != null);
			if (d == null) return;
			o.Write(d.changeModelTarget);
		}
	}
}
