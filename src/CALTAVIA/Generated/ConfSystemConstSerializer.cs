/*
 * Converts system-wide constants, and the nested module-button trees they hold, to and from a
 * binary stream. Each serializer has static Read and Write methods and also implements
 * IConfigSerializer by forwarding to them, so callers can work through untyped objects. Read takes
 * values in exactly the order Write produces them, so the two methods must change together.
 */
using System.IO;

namespace CALTAVIA.Generated
{
	public class ConfSystemConstSerializer : IConfigSerializer
	{
		/// <summary>
		/// No field metadata is supplied here; Fields always returns null.
		/// </summary>
		public ConfigFieldInfo[] Fields { get { return null; } }
		object IConfigSerializer.Read(BinaryReader reader) { return Read(reader); }
		/// <summary>
		/// The cast throws InvalidCastException for an object of any other type, while a null
		/// object passes through and is written as a single false byte.
		/// </summary>
		void IConfigSerializer.Write(BinaryWriter writer, object o) { Write(writer, (ConfSystemConst)o); }
		public static ConfSystemConst Read(BinaryReader o)
		{
			// A leading false byte marks an absent record, and nothing more is read for it.
			if (!o.ReadBoolean()) return null;
			var d = new ConfSystemConst();
			d.anim_dialogue_visible_distance = o.ReadSingle();
			d.default_anim_bgm = StringSerializer.Read(o);
			d.homelandHorizontalBtns = ArrayConfSystemConst_ModuleSerializer.Read(o);
			d.homelandOtherHorizontalBtns = ArrayConfSystemConst_ModuleSerializer.Read(o);
			d.horizontalBtns = ArrayConfSystemConst_ModuleSerializer.Read(o);
			d.main_fobbiden_pages = ArrayInt32Serializer.Read(o);
			d.module_open_fly_time = o.ReadSingle();
			d.module_open_idle_time = o.ReadSingle();
			d.show_console = o.ReadInt32();
			d.topBtns = ArrayConfSystemConst_ModuleSerializer.Read(o);
			d.topLeftBtns = ArrayConfSystemConst_ModuleSerializer.Read(o);
			d.verticalBtns = ArrayConfSystemConst_ModuleSerializer.Read(o);
			return d;
		}
		public static void Write(BinaryWriter o, ConfSystemConst d)
		{
			o.Write(d != null);
			if (d == null) return;
			o.Write(d.anim_dialogue_visible_distance);
			StringSerializer.Write(o, d.default_anim_bgm);
			ArrayConfSystemConst_ModuleSerializer.Write(o, d.homelandHorizontalBtns);
			ArrayConfSystemConst_ModuleSerializer.Write(o, d.homelandOtherHorizontalBtns);
			ArrayConfSystemConst_ModuleSerializer.Write(o, d.horizontalBtns);
			ArrayInt32Serializer.Write(o, d.main_fobbiden_pages);
			o.Write(d.module_open_fly_time);
			o.Write(d.module_open_idle_time);
			o.Write(d.show_console);
			ArrayConfSystemConst_ModuleSerializer.Write(o, d.topBtns);
			ArrayConfSystemConst_ModuleSerializer.Write(o, d.topLeftBtns);
			ArrayConfSystemConst_ModuleSerializer.Write(o, d.verticalBtns);
		}
	}
	public class ConfSystemConst_ModuleSerializer : IConfigSerializer
	{
		public ConfigFieldInfo[] Fields { get { return null; } }
		object IConfigSerializer.Read(BinaryReader reader) { return Read(reader); }
		void IConfigSerializer.Write(BinaryWriter writer, object o) { Write(writer, (ConfSystemConst.Module)o); }
		public static ConfSystemConst.Module Read(BinaryReader o)
		{
			if (!o.ReadBoolean()) return null;
			var d = new ConfSystemConst.Module();
			// The module name is stored as its Int32 value and cast back without a range check, so
			// an unknown number gives a ModuleName value that matches no declared member.
			d.name = (ModuleName)o.ReadInt32();
			// Sub-modules are read by the array serializer for this same type, so module trees
			// nest to whatever depth the stored data has.
			d.sub_modules = ArrayConfSystemConst_ModuleSerializer.Read(o);
			return d;
		}
		public static void Write(BinaryWriter o, ConfSystemConst.Module d)
		{
			o.Write(d != null);
			if (d == null) return;
			o.Write((int)d.name);
			ArrayConfSystemConst_ModuleSerializer.Write(o, d.sub_modules);
		}
	}
}
