/*
 * Converts a ConfUiLight record to and from a binary stream behind a presence flag.
 * FFColorSerializer handles the color, FFVector3Serializer the euler_angles and position vectors,
 * and StringSerializer the name. The cull mask, intensity and light type are read and written
 * directly. The name sits between the integers and the final vector, so the field order in Read
 * and Write must stay identical.
 */
using System.IO;

namespace CALTAVIA.Generated
{
	public class ConfUiLightSerializer : IConfigSerializer
	{
		 
		 public ConfigFieldInfo[] Fields { get { return null; } }
		 
		 object IConfigSerializer.Read(BinaryReader reader)
		 {
		 	return Read(reader);
		 }
		 
		 void IConfigSerializer.Write(BinaryWriter writer, object o)
		 {
		 	Write(writer, (ConfUiLight)o);
		 }
		public static ConfUiLight Read(BinaryReader o)
		{
			if (!o.ReadBoolean())
				return null;
			var d = new ConfUiLight();

			d.color = FFColorSerializer.Read(o);
			d.cull_mask = o.ReadInt32();
			d.euler_angles = FFVector3Serializer.Read(o);
			d.intensity = o.ReadSingle();
			d.light_type = o.ReadInt32();
			d.name = StringSerializer.Read(o);
			d.position = FFVector3Serializer.Read(o);
			return d;
		}

		public static void Write(BinaryWriter o, ConfUiLight d)
		{
			o.Write((d != null));
			if (d == null)
				return;
			FFColorSerializer.Write(o, d.color);
			o.Write(d.cull_mask);
			FFVector3Serializer.Write(o, d.euler_angles);
			o.Write(d.intensity);
			o.Write(d.light_type);
			StringSerializer.Write(o, d.name);
			FFVector3Serializer.Write(o, d.position);
		}
		
	}
}
