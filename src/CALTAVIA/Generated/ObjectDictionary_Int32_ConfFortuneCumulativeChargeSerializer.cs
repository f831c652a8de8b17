using System.IO;
using Metadata;
namespace CALTAVIA.Generated {
	/// <summary>
	/// Writes an int-keyed ObjectDictionary of ConfFortuneCumulativeCharge as a presence byte and
	/// an Int32 count, then each Int32 key with its value written by LuaWrite.
	/// </summary>
	public class ObjectDictionary_Int32_ConfFortuneCumulativeChargeSerializer {
		public static void LuaWrite(BinaryWriter o, ObjectDictionary<int, ConfFortuneCumulativeCharge> d) {
			o.Write(d != null);
			if (d == null) return;
			int count = d.Count;
			o.Write(count);
			{
				foreach(int key in d.Keys) {
					o.Write(key);
					ConfFortuneCumulativeChargeSerializer.LuaWrite(o, d[key]);
				}
			}
		}
	}
}
