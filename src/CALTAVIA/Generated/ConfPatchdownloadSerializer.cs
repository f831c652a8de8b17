/*
 * Stores ConfPatchdownload as two booleans: the presence flag and auto_download. A present record
 * is 2 bytes, and null is 1.
 */
using System.IO;

namespace CALTAVIA.Generated
{
	public class ConfPatchdownloadSerializer : IConfigSerializer
	{
		public ConfigFieldInfo[] Fields { get { return null; }}
		object IConfigSerializer.Read(BinaryReader reader)
		{
			return Read(reader);
		}
		void IConfigSerializer.Write(BinaryWriter writer, object o)
		{
			Write(writer, (ConfPatchdownload)o);
		}
		public static ConfPatchdownload Read(BinaryReader o)
		{
			// Both the flag and auto_download use ReadBoolean, which reads any nonzero byte as
			// true.
			if(!o.ReadBoolean())return null;
			ConfPatchdownload d = new ConfPatchdownload();
			d.auto_download = o.ReadBoolean();
			return d;
		}
		public static void Write(BinaryWriter o, ConfPatchdownload d)
		{
			o.Write(d != null);
			if(d == null)return;
			o.Write(d.auto_download);
		}
	}
}
