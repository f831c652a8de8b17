/*
 * Serializes an int-keyed dictionary of ConfCrystalTransportRankReward entries as a presence flag,
 * an Int32 count and key/value pairs, and rebuilds it from the same layout. The interface members
 * cast and forward to the static pair, and values go through
 * ConfCrystalTransportRankRewardSerializer.
 */
namespace CALTAVIA.Generated
{
	public class ObjectDictionary_Int32_ConfCrystalTransportRankRewardSerializer: IConfigSerializer
	{
		public ConfigFieldInfo[] Fields { get { return null; } }
		object IConfigSerializer.Read(System.IO.BinaryReader reader)
		{
			return Read(reader);
		}
		void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o)
		{
			Write(writer, (ObjectDictionary<int, ConfCrystalTransportRankReward>)o);
		}
		public static ObjectDictionary<int, ConfCrystalTransportRankReward> Read(System.IO.BinaryReader o)
		{
			if (!o.ReadBoolean()) return null;
			ObjectDictionary<int, ConfCrystalTransportRankReward> d = null;
			int count = o.ReadInt32();
			// The dictionary is built with the Int32EqualityComparer instance from Singleton, and
			// each key is added right after its value has been read.
			d = new ObjectDictionary<int, ConfCrystalTransportRankReward>(count, Singleton<Int32EqualityComparer>.Instance);
			for (int i = 0; i < count; i ++)
			{
				var k = o.ReadInt32();
				var v = ConfCrystalTransportRankRewardSerializer.Read(o);
				d.Add(k, v);
			}
			return d;
		}
		public static void Write(System.IO.BinaryWriter o, ObjectDictionary<int, ConfCrystalTransportRankReward> d)
		{
			o.Write(d != null);
			if (d == null) return;
		int count = d.Count;
		o.Write(count);
		foreach (var k in d.Keys)
		{
			o.Write(k);
			 ConfCrystalTransportRankRewardSerializer.Write(o,d[k]);
		}
		}
	}
}
