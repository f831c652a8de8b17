/*
 * Reads and writes ChangeMoveStatusParam as a presence flag followed by two booleans, autotoward
 * then ground, so a non-null record takes three bytes.
 */
using System.IO;
using Anim.Config;

namespace CALTAVIA.Generated
{
	public class ChangeMoveStatusParamSerializer:IConfigSerializer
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
			Write(writer, (ChangeMoveStatusParam)o);
		}

		public static ChangeMoveStatusParam Read(BinaryReader o)
		{
			if (!o.ReadBoolean()) return null;
			ChangeMoveStatusParam obj = new ChangeMoveStatusParam();
			// The read order must match the order in Write below; swapping the two booleans would
			// silently exchange their values.
			obj.autotoward =  o.ReadBoolean();
			obj.ground =  o.ReadBoolean();
			return obj;
		}

		public static void Write(BinaryWriter o, ChangeMoveStatusParam d)
		{
			o.Write(d != null);
			if (d == null) return;
			o.Write(d.autotoward);
			o.Write(d.ground);
		}
	}
}
