/*
 * Converts a Metadata.ConfTripleBattleConst record to and from a binary stream as a presence flag
 * followed by a 4-byte float, a 32-bit integer and another float. Read and Write must stay aligned
 * field for field.
 */
using System.IO;

namespace CALTAVIA.Generated
{
	public class ConfTripleBattleConstSerializer : IConfigSerializer
	{
		 
		 public ConfigFieldInfo[] Fields { get { return null; } }
		 
		 object IConfigSerializer.Read(BinaryReader reader)
		 {
		 	return Read(reader);
		 }
		 
		 void IConfigSerializer.Write(BinaryWriter writer, object o)
		 {
		 	Write(writer, (Metadata.ConfTripleBattleConst)o);
		 }
		public static Metadata.ConfTripleBattleConst Read(BinaryReader o)
		{
			// A false flag returns null and leaves the rest of the stream unread.
			if (!o.ReadBoolean())
				return null;
			var d = new Metadata.ConfTripleBattleConst();

			d.deadTime = o.ReadSingle();
			d.maxHeroCount = o.ReadInt32();
			d.notDamagableTime = o.ReadSingle();
			return d;
		}

		public static void Write(BinaryWriter o, Metadata.ConfTripleBattleConst d)
		{
			o.Write((d != null));
			if (d == null)
				return;
			o.Write(d.deadTime);
			o.Write(d.maxHeroCount);
			o.Write(d.notDamagableTime);
		}
		
	}
}
