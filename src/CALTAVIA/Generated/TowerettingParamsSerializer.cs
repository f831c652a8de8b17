/*
 * Serializes TowerettingParams, whose only field is camera, by handing it to
 * CameraSettingParamsSerializer after the presence flag. The interface members forward to the
 * static Read and Write.
 */
using System.IO;
using CALTAVIA;
using CALTAVIA.Generated;
using Metadata;
using Anim;
using Anim.Config;

namespace CALTAVIA.Generated {
	public class TowerettingParamsSerializer : IConfigSerializer {
		public ConfigFieldInfo[] Fields {
			get {
				return null;
			}
		}
		object IConfigSerializer.Read (BinaryReader reader) {
			return Read(reader);
		}
		void IConfigSerializer.Write (BinaryWriter writer, object o) {
			Write(writer, (TowerettingParams)o);
		}
		public static TowerettingParams Read (BinaryReader o) {
			if (!o.ReadBoolean ()) return null;
			TowerettingParams d = new TowerettingParams();
			d.camera = CameraSettingParamsSerializer.Read (o);
			return d;
		}
		public static void Write (BinaryWriter o, TowerettingParams d) {
			o.Write (d != null);
			if (d == null) return;
			// No flag is written here for camera, so whatever CameraSettingParamsSerializer writes
			// follows the outer flag directly.
			CameraSettingParamsSerializer.Write (o, d.camera);
		}
	}
}
