/*
 * Reads and writes ConfAccessRecommend in alphabetical field order: a presence flag, then the
 * command and module enums as 32-bit integers, two strings for icon path and name, and the id and
 * priority integers.
 */
using System.IO;

namespace CALTAVIA.Generated
{
	public class ConfAccessRecommendSerializer:IConfigSerializer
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
			Write(writer, (ConfAccessRecommend)o);
		}

		public static ConfAccessRecommend Read(BinaryReader o)
		{
			if (!o.ReadBoolean()) return null;
			ConfAccessRecommend obj = new ConfAccessRecommend();
			// Enum values are cast from raw integers without checking, so any number read back
			// becomes a CmdID or ModuleName even if no member has that value.
			obj.enter_recommend_cmd =  (CmdID)o.ReadInt32();
			obj.icon_path =  StringSerializer.Read(o);
			obj.id =  o.ReadInt32();
			obj.recommend_module =  (ModuleName)o.ReadInt32();
			obj.recommend_name =  StringSerializer.Read(o);
			obj.recommend_priority =  o.ReadInt32();
			return obj;
		}

		public static void Write(BinaryWriter o, ConfAccessRecommend d)
		{
			o.Write(d != null);
			if (d == null) return;
			o.Write((int)d.enter_recommend_cmd);
			StringSerializer.Write(o, d.icon_path);
			o.Write(d.id);
			o.Write((int)d.recommend_module);
			StringSerializer.Write(o, d.recommend_name);
			o.Write(d.recommend_priority);
		}
	}
}
