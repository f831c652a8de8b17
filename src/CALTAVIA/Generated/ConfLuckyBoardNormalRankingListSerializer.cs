/*
 * Serializes ConfLuckyBoardNormalRankingList records in the same shape as the elite ranking list:
 * a presence boolean, activity_id, the bonuses array, id and rankThreshold. LuaWrite and Write
 * share that order and differ only in the bonus-array helper they call, and Read consumes the
 * fields exactly as Write emits them.
 */
using System.IO;
using CALTAVIA;
using Metadata;
namespace CALTAVIA.Generated
{
	public class ConfLuckyBoardNormalRankingListSerializer : IConfigSerializer
	{
		/// <summary>
		/// A null record is encoded as a single false byte, with no field data after it.
		/// </summary>
		public static void LuaWrite(BinaryWriter o, ConfLuckyBoardNormalRankingList d)
		{
			o.Write(d != null);
			if (d == null) return;
			o.Write(d.activity_id);
			ArrayConfBonusSerializer.LuaWrite(o, d.bonuses);
			o.Write(d.id);
			o.Write(d.rankThreshold);
		}
		public ConfigFieldInfo[] Fields
		{
			get
			{
				return null;
			}
		}

		object IConfigSerializer.Read(BinaryReader reader)
		{
			return Read(reader);
		}

		void IConfigSerializer.Write(BinaryWriter writer, object o)
		{
			Write(writer, (ConfLuckyBoardNormalRankingList)o);
		}

		public static ConfLuckyBoardNormalRankingList Read(BinaryReader o)
		{
			bool present = o.ReadBoolean();
			if (!present) return null;
			ConfLuckyBoardNormalRankingList d = new ConfLuckyBoardNormalRankingList();
			d.activity_id =  o.ReadInt32();
			// id and rankThreshold come after the variable-length bonus data, so they are read
			// correctly only if the array reader consumes exactly what its writer produced.
			d.bonuses =  ArrayConfBonusSerializer.Read(o);
			d.id =  o.ReadInt32();
			d.rankThreshold =  o.ReadInt32();
			return d;
		}

		public static void Write(BinaryWriter o, ConfLuckyBoardNormalRankingList d)
		{
			o.Write(d != null);
			if (d == null) return;
			o.Write(d.activity_id);
			ArrayConfBonusSerializer.Write(o, d.bonuses);
			o.Write(d.id);
			o.Write(d.rankThreshold);
		}
	}
}
