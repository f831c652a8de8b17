/*
 * Serializes ConfWearablesGrading, which holds two parallel groups of equipment and gem settings
 * plus a single hero id. It offers a binary Write/Read pair exposed through IConfigSerializer and
 * a LuaWrite variant. All three methods write or read the fields in the same fixed sequence behind
 * a presence flag. The two score factors are the only Single values.
 */
namespace CALTAVIA.Generated {
using CALTAVIA;

public class ConfWearablesGradingSerializer : IConfigSerializer {
	public static void LuaWrite(System.IO.BinaryWriter o, ConfWearablesGrading d) {
		o.Write(d != null);
		if(d == null) return;
		
		ArrayStringSerializer.LuaWrite(o, d.equipment_grade_effects);
		ArrayInt32Serializer.LuaWrite(o, d.equipment_grade_knots);
		o.Write(d.equipment_score_factor);
		ArrayStringSerializer.LuaWrite(o, d.equipment_sprites);
		ArrayStringSerializer.LuaWrite(o, d.gem_grade_effects);
		ArrayInt32Serializer.LuaWrite(o, d.gem_grade_knots);
		o.Write(d.gem_score_factor);
		ArrayStringSerializer.LuaWrite(o, d.gem_sprites);
		o.Write(d.standard_hero_id);
	}

	public ConfigFieldInfo[] Fields {
		get {return null;}
	}
	
	object IConfigSerializer.Read (System.IO.BinaryReader reader) {
		return Read(reader);
	}
	
	void IConfigSerializer.Write (System.IO.BinaryWriter writer, object o) {
		Write(writer, (ConfWearablesGrading)o);
	}

	/// <summary>
	/// The equipment group (effects, knots, factor, sprites) is read completely before the gem
	/// group, which repeats the same four kinds of field. standard_hero_id comes last.
	/// </summary>
	public static ConfWearablesGrading Read(System.IO.BinaryReader o) {
		if(!o.ReadBoolean()) return null;
		else {
			ConfWearablesGrading d = new ConfWearablesGrading();
			d.equipment_grade_effects = ArrayStringSerializer.Read(o);
			d.equipment_grade_knots = ArrayInt32Serializer.Read(o);
			// A four-byte float, read with ReadSingle to match the Single that Write emits at this
			// position.
			d.equipment_score_factor = o.ReadSingle();
			d.equipment_sprites = ArrayStringSerializer.Read(o);
			d.gem_grade_effects = ArrayStringSerializer.Read(o);
			d.gem_grade_knots = ArrayInt32Serializer.Read(o);
			d.gem_score_factor = o.ReadSingle();
			d.gem_sprites = ArrayStringSerializer.Read(o);
			d.standard_hero_id = o.ReadInt32();
			return d;
		}
	}
	
	public static void Write (System.IO.BinaryWriter o, ConfWearablesGrading d) {
		o.Write(d != null);
		if(d == null) return;
		
		ArrayStringSerializer.Write(o, d.equipment_grade_effects);
		ArrayInt32Serializer.Write(o, d.equipment_grade_knots);
		o.Write(d.equipment_score_factor);
		ArrayStringSerializer.Write(o, d.equipment_sprites);
		ArrayStringSerializer.Write(o, d.gem_grade_effects);
		ArrayInt32Serializer.Write(o, d.gem_grade_knots);
		o.Write(d.gem_score_factor);
		ArrayStringSerializer.Write(o, d.gem_sprites);
		o.Write(d.standard_hero_id);
	}
}

}
