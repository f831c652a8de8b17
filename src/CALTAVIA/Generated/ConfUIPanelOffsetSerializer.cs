/*
 * Converts a ConfUIPanelOffset to and from a binary stream as a presence flag followed by its
 * records array, which ArrayConfUIPanelOffset_DeviceRecordSerializer handles in full. A null
 * ConfUIPanelOffset writes a single false byte and reads back as null.
 */
using System.IO;

namespace CALTAVIA.Generated
{
	public class ConfUIPanelOffsetSerializer : IConfigSerializer
	{
		 
		 public ConfigFieldInfo[] Fields { get { return null; } }
		 
		 object IConfigSerializer.Read(BinaryReader reader)
		 {
		 	return Read(reader);
		 }
		 
		 void IConfigSerializer.Write(BinaryWriter writer, object o)
		 {
		 	Write(writer, (ConfUIPanelOffset)o);
		 }
		public static ConfUIPanelOffset Read(BinaryReader o)
		{
			if (!o.ReadBoolean())
				return null;
			var d = new ConfUIPanelOffset();

			d.records = ArrayConfUIPanelOffset_DeviceRecordSerializer.Read(o);
			return d;
		}

		public static void Write(BinaryWriter o, ConfUIPanelOffset d)
		{
			o.Write((d != null));
			if (d == null)
				return;
			ArrayConfUIPanelOffset_DeviceRecordSerializer.Write(o, d.records);
		}
		
	}
}
