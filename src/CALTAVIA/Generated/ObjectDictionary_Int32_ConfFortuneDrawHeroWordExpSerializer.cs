using System.IO;
using Metadata;
namespace CALTAVIA.Generated {
	/// <summary>
	/// Writes a ConfFortuneDrawHeroWordExp dictionary keyed by int as a presence byte and an entry
	/// count, then each key with its value from LuaWrite.
	/// </summary>
	public class ObjectDictionary_Int32_ConfFortuneDrawHeroWordExpSerializer {
		public static void LuaWrite(BinaryWriter o, ObjectDictionary<int, ConfFortuneDrawHeroWordExp> d) {
			o.Write(d != null);
			if (d == null) return;
			int count = d.Count;
			o.Write(count);
			{
				foreach(int key in d.Keys) {
					o.Write(key);
					ConfFortuneDrawHeroWordExpSerializer.LuaWrite(o, d[key]);
				}
			}
		}
	}
}
