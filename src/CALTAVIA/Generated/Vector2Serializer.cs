/*
 * Reads and writes Anim.Config.Vector2 as two singles, x then y, with no presence flag. The
 * interface members forward to the static methods.
 */
using System.IO;
using CALTAVIA;
using CALTAVIA.Generated;
using Metadata;
using Anim;
using Anim.Config;

namespace CALTAVIA.Generated {
	public class Vector2Serializer : IConfigSerializer {
		public ConfigFieldInfo[] Fields {
			get {
				return null;
			}
		}
		object IConfigSerializer.Read (BinaryReader reader) {
			return Read(reader);
		}
		void IConfigSerializer.Write (BinaryWriter writer, object o) {
			Write(writer, (Anim.Config.Vector2)o);
		}
		public static Anim.Config.Vector2 Read (BinaryReader o) {
			// Initializer assignments run in the order written, which keeps x ahead of y on read.
			return new Anim.Config.Vector2{
				x = o.ReadSingle (), 
				y = o.ReadSingle (), 
			};
		}
		public static void Write (BinaryWriter o, Anim.Config.Vector2 d) {
			o.Write (d.x);
			o.Write (d.y);
		}
	}
}
