/*
 * Serializes ConfModuleUnlockRewardConst as a presence flag and then three ints, two strings and
 * one bool, interleaved in a fixed order that Read and Write share. The untyped interface members
 * cast and forward to the static pair.
 */
namespace CALTAVIA.Generated
{
	public class ConfModuleUnlockRewardConstSerializer : IConfigSerializer
	{
		public ConfigFieldInfo[] Fields
		{
			get
			{
				return null;
			}
		}
        object IConfigSerializer.Read(System.IO.BinaryReader reader)
		{
			return Read(reader);
		}

		void IConfigSerializer.Write(System.IO.BinaryWriter writer,object o)
		{
			Write(writer,(ConfModuleUnlockRewardConst)o);
		}

		public static ConfModuleUnlockRewardConst Read(System.IO.BinaryReader o)
		{
            if (!o.ReadBoolean())
				return null;
            ConfModuleUnlockRewardConst d = new ConfModuleUnlockRewardConst();
			d.condition_preview_count = o.ReadInt32();
			d.default_sprite =  StringSerializer.Read (o);
			d.default_text =  StringSerializer.Read (o);
			d.dungeon_probe_depth = o.ReadInt32();
			// The bool sits between two ints and takes one byte there; reading it at any other
			// position would shift every later value.
			d.hide_condition_if_available = o.ReadBoolean();
			d.role_level_probe_depth = o.ReadInt32();			return d;
		}

		public static void Write(System.IO.BinaryWriter o,ConfModuleUnlockRewardConst d)
		{
			o.Write(d!=null);
			if(d==null)
				return;
			o.Write(d.condition_preview_count);
			 StringSerializer.Write (o, d.default_sprite );
			 StringSerializer.Write (o, d.default_text );
			o.Write(d.dungeon_probe_depth);
			o.Write(d.hide_condition_if_available);
			o.Write(d.role_level_probe_depth);		}
	}

}
