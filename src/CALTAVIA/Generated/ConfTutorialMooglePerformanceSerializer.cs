/*
 * Converts a ConfTutorialMooglePerformance record, made of its emotion and voice strings, to and
 * from a binary stream behind a presence flag. Both strings go through StringSerializer in the
 * same order in Read and Write.
 */
using System.IO;

namespace CALTAVIA.Generated
{
	public class ConfTutorialMooglePerformanceSerializer : IConfigSerializer
	{
		 
		 public ConfigFieldInfo[] Fields { get { return null; } }
		 
		 object IConfigSerializer.Read(BinaryReader reader)
		 {
		 	return Read(reader);
		 }
		 
		 void IConfigSerializer.Write(BinaryWriter writer, object o)
		 {
		 	Write(writer, (ConfTutorialMooglePerformance)o);
		 }
		public static ConfTutorialMooglePerformance Read(BinaryReader o)
		{
			if (!o.ReadBoolean())
				return null;
			var d = new ConfTutorialMooglePerformance();

			d.emotion = StringSerializer.Read(o);
			d.voice = StringSerializer.Read(o);
			return d;
		}

		public static void Write(BinaryWriter o, ConfTutorialMooglePerformance d)
		{
			o.Write((d != null));
			if (d == null)
				return;
			StringSerializer.Write(o, d.emotion);
			StringSerializer.Write(o, d.voice);
		}
		
	}
}
