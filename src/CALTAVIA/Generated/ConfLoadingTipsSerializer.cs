/*
 * Converts ConfLoadingTips records to and from binary as a presence boolean, the Int32 level and a
 * string array of tips. The interface members let a caller that holds only an object use the same
 * static methods.
 */
using System.IO;
using CALTAVIA;
using Metadata;
namespace CALTAVIA.Generated
{
	public class ConfLoadingTipsSerializer : IConfigSerializer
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
			Write(writer, (ConfLoadingTips)o);
		}

		public static ConfLoadingTips Read(BinaryReader o)
		{
			bool present = o.ReadBoolean();
			if (!present) return null;
			ConfLoadingTips d = new ConfLoadingTips();
			d.level =  o.ReadInt32();
			// The tips array follows the level directly, and ArrayStringSerializer owns its
			// encoding.
			d.tips =  ArrayStringSerializer.Read(o);
			return d;
		}

		public static void Write(BinaryWriter o, ConfLoadingTips d)
		{
			o.Write(d != null);
			if (d == null) return;
			o.Write(d.level);
			ArrayStringSerializer.Write(o, d.tips);
		}
	}
}
