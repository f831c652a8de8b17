/*
 * Serializes ConfExtraResource: presence flag, auto_patch_download_trig_dungeon_id as Int32, then
 * the extramusicpackages array through its own array serializer.
 */
using System.IO;
namespace CALTAVIA.Generated
{
	public class ConfExtraResourceSerializer : IConfigSerializer
	{
		public ConfigFieldInfo[] Fields { get { return null; } }
		object IConfigSerializer.Read(BinaryReader reader)
		{
			return Read(reader);
		}
		
		void IConfigSerializer.Write(BinaryWriter writer, object o)
		{
			Write(writer, (ConfExtraResource)o);
		}
		
		public static ConfExtraResource Read(BinaryReader o)
		{
			if(!o.ReadBoolean()) return null;
			ConfExtraResource d = new ConfExtraResource();
			d.auto_patch_download_trig_dungeon_id = o.ReadInt32();
			// The array comes last, so its variable length does not shift the fixed five-byte
			// prefix made of the flag and the dungeon id.
			d.extramusicpackages = ArrayConfExtraResource_extraMusicPackageSerializer.Read(o);
			return d;
		}
		
		public static void Write(BinaryWriter o, ConfExtraResource d)
		{
			o.Write(d != null);
			if (d == null) return;
			o.Write(d.auto_patch_download_trig_dungeon_id);
			ArrayConfExtraResource_extraMusicPackageSerializer.Write(o, d.extramusicpackages);
		}
	}
}
