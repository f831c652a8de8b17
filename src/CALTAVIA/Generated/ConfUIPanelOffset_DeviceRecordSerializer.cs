/*
 * Converts one ConfUIPanelOffset.DeviceRecord, a device model string and four integer offsets, to
 * and from a binary stream behind a presence flag. The offsets are stored as bottom, left, right,
 * top rather than in order around the edges, so both methods must keep this exact sequence.
 */
using System.IO;

namespace CALTAVIA.Generated
{
	public class ConfUIPanelOffset_DeviceRecordSerializer : IConfigSerializer
	{
		 
		 public ConfigFieldInfo[] Fields { get { return null; } }
		 
		 object IConfigSerializer.Read(BinaryReader reader)
		 {
		 	return Read(reader);
		 }
		 
		 void IConfigSerializer.Write(BinaryWriter writer, object o)
		 {
		 	Write(writer, (ConfUIPanelOffset.DeviceRecord)o);
		 }
		public static ConfUIPanelOffset.DeviceRecord Read(BinaryReader o)
		{
			if (!o.ReadBoolean())
				return null;
			var d = new ConfUIPanelOffset.DeviceRecord();

			d.deviceModel = StringSerializer.Read(o);
			d.offset_bottom = o.ReadInt32();
			d.offset_left = o.ReadInt32();
			d.offset_right = o.ReadInt32();
			d.offset_top = o.ReadInt32();
			return d;
		}

		public static void Write(BinaryWriter o, ConfUIPanelOffset.DeviceRecord d)
		{
			o.Write((d != null));
			if (d == null)
				return;
			StringSerializer.Write(o, d.deviceModel);
			o.Write(d.offset_bottom);
			o.Write(d.offset_left);
			o.Write(d.offset_right);
			o.Write(d.offset_top);
		}
		
	}
}
