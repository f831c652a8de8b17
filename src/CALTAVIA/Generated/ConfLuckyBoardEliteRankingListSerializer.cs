/*
 * Serializes ConfLuckyBoardEliteRankingList records as a presence boolean, the activity id, a
 * bonus array, the record id and rankThreshold. Write and LuaWrite emit the same four fields in
 * the same order and differ only in which ArrayConfBonusSerializer method encodes the bonuses.
 * Read mirrors Write.
 */
using System.IO;
using CALTAVIA;
using Metadata;
namespace CALTAVIA.Generated
{
	public class ConfLuckyBoardEliteRankingListSerializer : IConfigSerializer
	{
		/// <summary>
		/// A null record yields just a false byte; otherwise the bonuses array is written between
		/// activity_id and id.
		/// </summary>
		public static void LuaWrite(BinaryWriter o, ConfLuckyBoardEliteRankingList d)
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
			Write(writer, (ConfLuckyBoardEliteRankingList)o);
		}

		public static ConfLuckyBoardEliteRankingList Read(BinaryReader o)
		{
			bool present = o.ReadBoolean();
			if (!present) return null;
			ConfLuckyBoardEliteRankingList d = new ConfLuckyBoardEliteRankingList();
			d.activity_id =  o.ReadInt32();
			// Bonuses are read between the two ids, so the array reader must stop exactly at the
			// end of the bonus data for id to be read correctly.
			d.bonuses =  ArrayConfBonusSerializer.Read(o);
			d.id =  o.ReadInt32();
			d.rankThreshold =  o.ReadInt32();
			return d;
		}

		public static void Write(BinaryWriter o, ConfLuckyBoardEliteRankingList d)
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
