/*
 * Handles Anim.Config.Vector3 as x, y and z in sequence with no presence flag, read back as three
 * singles. LuaWrite has the same body as Write, and the interface members forward to Read and
 * Write.
 */
using System.IO;
using CALTAVIA;
using CALTAVIA.Generated;
using Metadata;
using Anim;
using Anim.Config;

namespace CALTAVIA.Generated {
	public class Vector3Serializer : IConfigSerializer {
		public static void LuaWrite (BinaryWriter o, Anim.Config.Vector3 d) {
			o.Write (d.x);
			o.Write (d.y);
			o.Write (d.z);
		}

		public ConfigFieldInfo[] Fields {
			get {
				return null;
			}
		}
		object IConfigSerializer.Read (BinaryReader reader) {
			return Read(reader);
		}
		void IConfigSerializer.Write (BinaryWriter writer, object o) {
			Write(writer, (Anim.Config.Vector3)o);
		}
		/// <summary>
		/// Read consumes exactly 12 bytes: three four-byte singles.
		/// </summary>
		public static Anim.Config.Vector3 Read (BinaryReader o) {
			return new Anim.Config.Vector3{
				x = o.ReadSingle (), 
				y = o.ReadSingle (), 
				z = o.ReadSingle (), 
			};
		}
		public static void Write (BinaryWriter o, Anim.Config.Vector3 d) {
			o.Write (d.x);
			o.Write (d.y);
			o.Write (d.z);
		}
	}
}
