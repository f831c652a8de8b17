/*
 * Reads and writes gallery config records as binary: constants, gallery items, gallery entries,
 * and the entries' nested model-info and unlock-condition records. Each class pairs a static Read
 * with a Write that emits a bool presence flag and then the fields in one fixed order. It also has
 * a LuaWrite that walks the same fields in the same order but sends strings, arrays and nested
 * records through their Lua writers. ConfGallery hands its model-info array and its unlock
 * condition to the serializers further down, so their layouts sit embedded inside a ConfGallery
 * record. The explicit IConfigSerializer members only forward to the static methods.
 */
using System.IO;
using ICSharpCode.SharpZipLib.Zip;
using CALTAVIA.Generated;

namespace CALTAVIA.Generated
{
	public class ConfGalleryConstSerializer: IConfigSerializer
	{
		/// <summary>
		/// This record holds a single int, so its Lua output is byte for byte what Write produces.
		/// For show_gallery_got_count = 5, both give 01 05 00 00 00.
		/// </summary>
		public static void LuaWrite(BinaryWriter o, ConfGalleryConst d)
		{
			o.Write(d != null);
			if (d == null) return;
			o.Write(d.show_gallery_got_count);
		}

		/// <summary>
		/// Always null, so no per-field metadata is offered for these records.
		/// </summary>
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

		/// <summary>
		/// Throws InvalidCastException if o is not a ConfGalleryConst; a null o is written as a
		/// single false byte.
		/// </summary>
		void IConfigSerializer.Write(BinaryWriter writer, object o)
		{
			Write(writer, (ConfGalleryConst)o);
		}

		/// <summary>
		/// Consumes exactly five bytes for a present record and one byte for an absent one.
		/// </summary>
		public static ConfGalleryConst Read(BinaryReader o)
		{
			if (!o.ReadBoolean()) return null;
			ConfGalleryConst d = new ConfGalleryConst();
			d.show_gallery_got_count = o.ReadInt32();
			return d;
		}

		public static void Write(BinaryWriter o, ConfGalleryConst d)
		{
			o.Write(d != null);
			if (d == null) return;
			o.Write(d.show_gallery_got_count);
		}

	}

	public class ConfGalleryItemSerializer: IConfigSerializer
	{
		/// <summary>
		/// Strings and the id array go through Lua writers, so unlike ConfGalleryConst, this output
		/// is not shown to match Write's byte for byte.
		/// </summary>
		public static void LuaWrite(BinaryWriter o, ConfGalleryItem d)
		{
			o.Write(d != null);
			if (d == null) return;
			StringSerializer.LuaWrite(o, d.desc1);
			ArrayInt32Serializer.LuaWrite(o, d.gallery_ids);
			StringSerializer.LuaWrite(o, d.icon_path);
			o.Write(d.id);
			StringSerializer.LuaWrite(o, d.name);
		}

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
			Write(writer, (ConfGalleryItem)o);
		}

		public static ConfGalleryItem Read(BinaryReader o)
		{
			if (!o.ReadBoolean()) return null;
			ConfGalleryItem d = new ConfGalleryItem();
			d.desc1 = StringSerializer.Read(o);
			// gallery_ids sits between two strings. ArrayInt32Serializer decides how many bytes it
			// takes, so desc1, the array and icon_path must be read in exactly this order.
			d.gallery_ids = ArrayInt32Serializer.Read(o);
			d.icon_path = StringSerializer.Read(o);
			d.id = o.ReadInt32();
			d.name = StringSerializer.Read(o);
			return d;
		}

		public static void Write(BinaryWriter o, ConfGalleryItem d)
		{
			o.Write(d != null);
			if (d == null) return;
			StringSerializer.Write(o, d.desc1);
			ArrayInt32Serializer.Write(o, d.gallery_ids);
			StringSerializer.Write(o, d.icon_path);
			o.Write(d.id);
			StringSerializer.Write(o, d.name);
		}

	}

	public class ConfGallerySerializer: IConfigSerializer
	{
		/// <summary>
		/// Writes twenty-one fields in Write's order. The model-info array, the sound-name array
		/// and the unlock condition go through their own LuaWrite methods, and gallery_type is
		/// written as its int value.
		/// </summary>
		public static void LuaWrite(BinaryWriter o, ConfGallery d)
		{
			o.Write(d != null);
			if (d == null) return;
			StringSerializer.LuaWrite(o, d.achievement_icon_path);
			o.Write(d.animation_id);
			o.Write(d.animation_related_skill_id);
			StringSerializer.LuaWrite(o, d.desc1);
			StringSerializer.LuaWrite(o, d.desc2);
			StringSerializer.LuaWrite(o, d.desc3);
			StringSerializer.LuaWrite(o, d.desc4);
			ArrayConfGallery_GalleryModelInfoSerializer.LuaWrite(o, d.gallery_model_infos);
			o.Write(d.gallery_point);
			o.Write((int)d.gallery_type);
			o.Write(d.hero_view_id);
			StringSerializer.LuaWrite(o, d.icon_path);
			o.Write(d.id);
			StringSerializer.LuaWrite(o, d.name);
			o.Write(d.parent_gallery_id);
			o.Write(d.property_id);
			o.Write(d.show_got_effect);
			ArrayStringSerializer.LuaWrite(o, d.sound_names);
			ConfGallery_UnlockConditionSerializer.LuaWrite(o, d.unlock_condition);
			StringSerializer.LuaWrite(o, d.unlock_desc);
			o.Write(d.use_config_unlock_desc);
		}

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
			Write(writer, (ConfGallery)o);
		}

		/// <summary>
		/// After the flag, fixed-size ints and bools are interleaved with variable-length strings
		/// and arrays. Any added or moved field has to change Read, Write and LuaWrite together.
		/// </summary>
		public static ConfGallery Read(BinaryReader o)
		{
			if (!o.ReadBoolean()) return null;
			ConfGallery d = new ConfGallery();
			d.achievement_icon_path = StringSerializer.Read(o);
			d.animation_id = o.ReadInt32();
			d.animation_related_skill_id = o.ReadInt32();
			d.desc1 = StringSerializer.Read(o);
			d.desc2 = StringSerializer.Read(o);
			d.desc3 = StringSerializer.Read(o);
			d.desc4 = StringSerializer.Read(o);
			// The model-info array comes before gallery_point, so any change to GalleryModelInfo's
			// layout shifts every field read after it here.
			d.gallery_model_infos = ArrayConfGallery_GalleryModelInfoSerializer.Read(o);
			d.gallery_point = o.ReadInt32();
			// Cast back from int with no range check, so an int with no named GalleryType member
			// is kept as it is.
			d.gallery_type = (GalleryType)o.ReadInt32();
			d.hero_view_id = o.ReadInt32();
			d.icon_path = StringSerializer.Read(o);
			d.id = o.ReadInt32();
			d.name = StringSerializer.Read(o);
			d.parent_gallery_id = o.ReadInt32();
			d.property_id = o.ReadInt32();
			d.show_got_effect = o.ReadBoolean();
			d.sound_names = ArrayStringSerializer.Read(o);
			// A null condition is stored by its serializer as one false byte and read back as
			// null, so unlock_condition can be null after loading.
			d.unlock_condition = ConfGallery_UnlockConditionSerializer.Read(o);
			d.unlock_desc = StringSerializer.Read(o);
			d.use_config_unlock_desc = o.ReadBoolean();
			return d;
		}

		public static void Write(BinaryWriter o, ConfGallery d)
		{
			o.Write(d != null);
			if (d == null) return;
			StringSerializer.Write(o, d.achievement_icon_path);
			o.Write(d.animation_id);
			o.Write(d.animation_related_skill_id);
			StringSerializer.Write(o, d.desc1);
			StringSerializer.Write(o, d.desc2);
			StringSerializer.Write(o, d.desc3);
			StringSerializer.Write(o, d.desc4);
			ArrayConfGallery_GalleryModelInfoSerializer.Write(o, d.gallery_model_infos);
			o.Write(d.gallery_point);
			o.Write((int)d.gallery_type);
			o.Write(d.hero_view_id);
			StringSerializer.Write(o, d.icon_path);
			o.Write(d.id);
			StringSerializer.Write(o, d.name);
			o.Write(d.parent_gallery_id);
			o.Write(d.property_id);
			o.Write(d.show_got_effect);
			ArrayStringSerializer.Write(o, d.sound_names);
			ConfGallery_UnlockConditionSerializer.Write(o, d.unlock_condition);
			StringSerializer.Write(o, d.unlock_desc);
			o.Write(d.use_config_unlock_desc);
		}

	}

	public class ConfGallery_GalleryModelInfoSerializer: IConfigSerializer
	{
		/// <summary>
		/// Both vectors go through FFVector3Serializer's Lua writer, while the scale is written as
		/// one float rather than a vector.
		/// </summary>
		public static void LuaWrite(BinaryWriter o, ConfGallery.GalleryModelInfo d)
		{
			o.Write(d != null);
			if (d == null) return;
			StringSerializer.LuaWrite(o, d.bundle);
			FFVector3Serializer.LuaWrite(o, d.pos_offset);
			FFVector3Serializer.LuaWrite(o, d.rot_offset);
			o.Write(d.scale_offset);
			StringSerializer.LuaWrite(o, d.stand_action);
		}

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
			Write(writer, (ConfGallery.GalleryModelInfo)o);
		}

		public static ConfGallery.GalleryModelInfo Read(BinaryReader o)
		{
			if (!o.ReadBoolean()) return null;
			ConfGallery.GalleryModelInfo d = new ConfGallery.GalleryModelInfo();
			d.bundle = StringSerializer.Read(o);
			d.pos_offset = FFVector3Serializer.Read(o);
			d.rot_offset = FFVector3Serializer.Read(o);
			// scale_offset is a single 4-byte float read with ReadSingle, which matches the float
			// overload Write uses for it.
			d.scale_offset = o.ReadSingle();
			d.stand_action = StringSerializer.Read(o);
			return d;
		}

		public static void Write(BinaryWriter o, ConfGallery.GalleryModelInfo d)
		{
			o.Write(d != null);
			if (d == null) return;
			StringSerializer.Write(o, d.bundle);
			FFVector3Serializer.Write(o, d.pos_offset);
			FFVector3Serializer.Write(o, d.rot_offset);
			o.Write(d.scale_offset);
			StringSerializer.Write(o, d.stand_action);
		}

	}

	public class ConfGallery_UnlockConditionSerializer: IConfigSerializer
	{
		/// <summary>
		/// All three values are ints, so the Lua output equals Write's: a present condition is 13
		/// bytes (a flag byte plus three 4-byte ints), and an absent one is 1 byte.
		/// </summary>
		public static void LuaWrite(BinaryWriter o, ConfGallery.UnlockCondition d)
		{
			o.Write(d != null);
			if (d == null) return;
			o.Write(d.key);
			o.Write((int)d.unlock_condition_type);
			o.Write(d.value);
		}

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
			Write(writer, (ConfGallery.UnlockCondition)o);
		}

		public static ConfGallery.UnlockCondition Read(BinaryReader o)
		{
			if (!o.ReadBoolean()) return null;
			ConfGallery.UnlockCondition d = new ConfGallery.UnlockCondition();
			d.key = o.ReadInt32();
			// The enum is cast from the stored int with no check, so out-of-range values pass
			// through unchanged.
			d.unlock_condition_type = (GalleryUnlockConditionType)o.ReadInt32();
			d.value = o.ReadInt32();
			return d;
		}

		public static void Write(BinaryWriter o, ConfGallery.UnlockCondition d)
		{
			o.Write(d != null);
			if (d == null) return;
			// The order key, condition type, value must match Read.
			o.Write(d.key);
			o.Write((int)d.unlock_condition_type);
			o.Write(d.value);
		}

	}

}
