using System.IO;
using Metadata;
namespace CALTAVIA.Generated {
	/// <summary>
	/// Writes an int-keyed ObjectDictionary of ConfFortuneGrowFundFakeData as a presence byte and
	/// an Int32 count, then Int32 keys, each followed by the value's LuaWrite bytes.
	/// </summary>
	public class ObjectDictionary_Int32_ConfFortuneGrowFundFakeDataSerializer {
		public static void LuaWrite(BinaryWriter o, ObjectDictionary<int, ConfFortuneGrowFundFakeData> d) {
			o.Write(d != null);
			if (d == null) return;
			int count = d.Count;
			o.Write(count);
			{
				foreach(int key in d.Keys) {
					o.Write(key);
					ConfFortuneGrowFundFakeDataSerializer.LuaWrite(o, d[key]);
				}
			}
		}
	}
}
