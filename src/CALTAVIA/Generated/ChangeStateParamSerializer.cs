/*
 * Writes ChangeStateParam as a boolean presence flag plus its single 32-bit state value, and reads
 * it back in the same shape.
 */
using System.IO;
using Anim.Config;

namespace CALTAVIA.Generated
{
	public class ChangeStateParamSerializer:IConfigSerializer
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
			Write(writer, (ChangeStateParam)o);
		}

		public static ChangeStateParam Read(BinaryReader o)
		{
			// Null round-trips as one false byte and comes back as null rather than as an empty
			// object.
			if (!o.ReadBoolean()) return null;
			ChangeStateParam obj = new ChangeStateParam();
			obj.state =  o.ReadInt32();
			return obj;
		}

		public static void Write(BinaryWriter o, ChangeStateParam d)
		{
			o.Write(d != null);
			if (d == null) return;
			o.Write(d.state);
		}
	}
}
