/*
 * Defines reply message 10607 with a chapter number, a list of ints and a GCostOrBonusResult. The
 * int list travels as a compact count followed by each int, and reading builds a fresh list of
 * exactly that many ints, so a null list is sent as count 0 and arrives empty. bonus_result is a
 * nested object read by passing the current instance to unmarshal and casting the result back.
 * AppendTo prints the ints inline in brackets.
 */
using System;
using System.Text;
using System.Collections.Generic;
using LANRAREL.Common;
using LANRAREL.IO;

namespace LANRAREL.Realm
{
    public class DungeonChapterGetAward_Re : Protocol
	{
		public const int PROTOCOL_TYPE = 10607;

		public int chapter = 0;						// 章节
		public List<int> obtained_record = new List<int>();  // 已获取的章节信息
        public GCostOrBonusResult bonus_result = new GCostOrBonusResult();	// 如果是属性奖励 这个结果会有值

		public DungeonChapterGetAward_Re() : base(10607, 4096) {}
		protected override bool MarshalField(string fieldName, OctetsStream __os__)
		{
			if (fieldName == "chapter") { __os__.marshal(chapter); return true; }
			else if (fieldName == "obtained_record")
			{
				if (obtained_record != null)
				{
					// For a list [1,2,5] this writes count 3 and then the ints 1, 2 and 5 in
					// order.
					__os__.compact_uint32((uint)obtained_record.Count);
					for (int __i__ = 0; __i__ < obtained_record.Count; ++__i__)
						__os__.marshal(obtained_record[__i__]);
				}
				else
				{
					__os__.compact_uint32(0);
				}
				return true;
			}
			else if (fieldName == "bonus_result") { __os__.marshal(bonus_result); return true; }
			else return false;
		}
		protected override bool UnmarshalField(string fieldName, OctetsStream __os__)
		{
			if (fieldName == "chapter") { chapter = __os__.unmarshal_int(); return true; }
			else if (fieldName == "obtained_record")
			{
				uint size = __os__.uncompact_uint32();
				obtained_record = new List<int>((int)size);
				for (uint i = 0; i < size; ++i)
				{
					// Ints are added in the order they are read, so the rebuilt list keeps the
					// sender's order.
					int __v__ = 0;
					__v__ = __os__.unmarshal_int();
					obtained_record.Add(__v__);
				}
				return true;
			}
			else if (fieldName == "bonus_result") { bonus_result = (GCostOrBonusResult)(__os__.unmarshal(bonus_result)); return true; }
			else return false;
		}
		public override StringBuilder AppendTo(StringBuilder sb)
		{
			sb.Append("{DungeonChapterGetAward_Re:{");
			sb.Append("type:").Append(GetProtocolType());
			sb.Append(",serial:").Append(GetSerial());
			sb.Append(",chapter:").Append(chapter);
			sb.Append(",obtained_record:");
			if (obtained_record != null)
			{
				sb.Append("[");
				for (int i = 0; i < obtained_record.Count; ++i)
				{
					if (i != 0)
						sb.Append(",");
					// Ints are appended directly, while object elements in the other lists go
					// through AppendEx.
					sb.Append(obtained_record[i]);
				}
				sb.Append("]");
			}
			else
			{
				sb.Append("null");
			}
			ProtocolExtension.AppendEx(sb.Append(",bonus_result:"), bonus_result);
			sb.Append("}}");
			return sb;
		}
	}

}
