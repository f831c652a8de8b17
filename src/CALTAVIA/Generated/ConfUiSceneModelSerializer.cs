/*
 * Converts a ConfUiSceneModel to and from a flat binary stream, and exposes both directions
 * through IConfigSerializer. Write emits a presence flag and then each field in a fixed order,
 * handing nested and nullable values to their own serializers. Read consumes them in the same
 * order. No field names or lengths are stored, so the two methods stay compatible only while their
 * field sequences match exactly.
 */
namespace CALTAVIA.Generated {
using CALTAVIA;

public class ConfUiSceneModelSerializer : IConfigSerializer {
	public ConfigFieldInfo[] Fields {
		get {return null;}
	}
	
	object IConfigSerializer.Read (System.IO.BinaryReader reader) {
		return Read(reader);
	}
	
	void IConfigSerializer.Write (System.IO.BinaryWriter writer, object o) {
		Write(writer, (ConfUiSceneModel)o);
	}

	/// <summary>
	/// A false leading flag returns null after consuming one byte. Otherwise the instance is
	/// returned only once every field has been read.
	/// </summary>
	public static ConfUiSceneModel Read(System.IO.BinaryReader o) {
		if(!o.ReadBoolean()) return null;
		else {
			ConfUiSceneModel d = new ConfUiSceneModel();
			d.ambient_colors = ConfAmbientColorSerializer.Read(o);
			d.auto_adapt_fov = o.ReadBoolean();
			d.camera_bg_color = FFNullable_FFColor_Serializer.Read(o);
			d.camera_far_clip = FFNullable_Single_Serializer.Read(o);
			d.camera_near_clip = FFNullable_Single_Serializer.Read(o);
			d.data_name = StringSerializer.Read(o);
			d.fog_settings = ConfFogRenderingSettingsSerializer.Read(o);
			d.fov = o.ReadSingle();
			d.lightmap_data = StringSerializer.Read(o);
			d.lights = ArrayConfUiLightSerializer.Read(o);
			d.model_name = StringSerializer.Read(o);
			// Any Int32 is cast back without a range check, so a number with no matching
			// UISceneModelSituation member still loads.
			d.situation = (UISceneModelSituation)o.ReadInt32();
			return d;
		}
	}
	
	public static void Write (System.IO.BinaryWriter o, ConfUiSceneModel d) {
		o.Write(d != null);
		if(d == null) return;
		
		ConfAmbientColorSerializer.Write(o, d.ambient_colors);
		o.Write(d.auto_adapt_fov);
		FFNullable_FFColor_Serializer.Write(o, d.camera_bg_color);
		FFNullable_Single_Serializer.Write(o, d.camera_far_clip);
		FFNullable_Single_Serializer.Write(o, d.camera_near_clip);
		StringSerializer.Write(o, d.data_name);
		ConfFogRenderingSettingsSerializer.Write(o, d.fog_settings);
		o.Write(d.fov);
		StringSerializer.Write(o, d.lightmap_data);
		ArrayConfUiLightSerializer.Write(o, d.lights);
		StringSerializer.Write(o, d.model_name);
		o.Write((int)d.situation);
	}
}

}
