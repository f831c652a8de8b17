/*
 * Writes a dictionary of ConfHomeLandBoss values keyed by int as a presence flag, an Int32 count,
 * then each key and its value via ConfHomeLandBossSerializer.LuaWrite.
 */
using LuaInterface;

namespace CALTAVIA.Generated
{
	public class ObjectDictionary_Int32_ConfHomeLandBossSerializer {
		
		public static void LuaWrite(System.IO.BinaryWriter o, ObjectDictionary<int, ConfHomeLandBoss> d) {
			o.Write(d != null);
			if (d == null)
				return;
		
			{
				int length = d.Count;
				o.Write(length);
				foreach (int key in d.Keys)
				{
					o.Write (key);
		
					ConfHomeLandBossSerializer.LuaWrite (o, d[key]);
				}
			}
	   	}
	}
}
