/*
 * Converts a ConfCaptainConst record to and from binary. After a presence flag come Int32 settings
 * and Int32 or string arrays, interleaved in ordinal name order. The arrays are handed to
 * ArrayInt32Serializer and ArrayStringSerializer, which read and write their own framing on the
 * same stream, so Read and Write must call them at the same positions.
 */
using System.IO;
using CALTAVIA.Generated;
using UnityEngine;

namespace CALTAVIA.Generated
{
	public class ConfCaptainConstSerializer  :  IConfigSerializer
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
			Write(writer, (ConfCaptainConst)o);
		}		public static ConfCaptainConst Read(BinaryReader o)
		{
			// The three Int32 id arrays are told apart only by their position in the stream.
			// Moving one read changes which array each field receives, and nothing reports an
			// error.
			if (!o.ReadBoolean()) return null; ConfCaptainConst a = new ConfCaptainConst();
			a.base_quality = o.ReadInt32();
			a.captian_levelup_attrset_ids = ArrayInt32Serializer.Read(o);
			a.captian_upgrade_attrset_ids = ArrayInt32Serializer.Read(o);
			a.grade_frames = ArrayStringSerializer.Read(o);
			a.huge_captain_grade_include_level = o.ReadInt32();
			a.initial_grade = o.ReadInt32();
			a.initial_level = o.ReadInt32();
			a.prestige_grade_include_level = o.ReadInt32();
			a.prestige_levelup_attrset_ids = ArrayInt32Serializer.Read(o);
			return a;
		}		public static void Write(BinaryWriter o, ConfCaptainConst d)
		{
			o.Write(d != null);
			if (d == null) return;
			o.Write(d.base_quality);
			ArrayInt32Serializer.Write(o, d.captian_levelup_attrset_ids);
			ArrayInt32Serializer.Write(o, d.captian_upgrade_attrset_ids);
			ArrayStringSerializer.Write(o, d.grade_frames);
			o.Write(d.huge_captain_grade_include_level);
			o.Write(d.initial_grade);
			o.Write(d.initial_level);
			o.Write(d.prestige_grade_include_level);
			ArrayInt32Serializer.Write(o, d.prestige_levelup_attrset_ids);
		}
	}
}
