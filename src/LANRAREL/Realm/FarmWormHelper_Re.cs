/*
 * Companion of FarmWormHelper that holds one list of GFarmWormHelper records. The list is written
 * as a compact count followed by each record. It is decoded into a new list of that capacity and
 * printed by AppendTo in brackets.
 */
namespace LANRAREL.Realm
{
	// generate by ccodegen
	public class FarmWormHelper_Re : LANRAREL.IO.Protocol // 玩家农场中的援助虫的状态
	{
		public const int PROTOCOL_TYPE = 19613;

		public System.Collections.Generic.List<GFarmWormHelper> FarmWormHelpers = new System.Collections.Generic.List<GFarmWormHelper>();

		public FarmWormHelper_Re() : base(LANRAREL.Realm.FarmWormHelper_Re.PROTOCOL_TYPE, 4096)
		{
		}

		protected override bool MarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
		{
			// The name match is exact and case-sensitive, so the capitalised FarmWormHelpers must
			// be used as written; a null list is sent as count 0.
			if (fieldName == "FarmWormHelpers") {
				if (FarmWormHelpers != null) {
					__os__.compact_uint32((uint)FarmWormHelpers.Count);
					for (int __for1__ = 0; __for1__ < FarmWormHelpers.Count; ++__for1__) {
						__os__.marshal(FarmWormHelpers[__for1__]);
					}
				} else {
					__os__.compact_uint32(0);
				}
				return true;
			}
			return false;
		}

		protected override bool UnmarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
		{
			if (fieldName == "FarmWormHelpers") {
				// A decoded count of 0 gives an empty list, not null; a count above int.MaxValue
				// makes the List constructor throw ArgumentOutOfRangeException.
				uint ___sz_1___ = __os__.uncompact_uint32();
				FarmWormHelpers = new System.Collections.Generic.List<GFarmWormHelper>((int)___sz_1___);
				for (uint __for1__ = 0; __for1__ < ___sz_1___; ++__for1__) {
					GFarmWormHelper ___item_1___ = new GFarmWormHelper();

					// Each record starts as a new instance that unmarshal fills or replaces, and
					// the result is cast back.
					___item_1___ = (GFarmWormHelper)__os__.unmarshal(___item_1___);
					FarmWormHelpers.Add(___item_1___);
				}
				return true;
			}
			return false;
		}

		public override System.Text.StringBuilder AppendTo(System.Text.StringBuilder sb)
		{
			sb.Append("{FarmWormHelper_Re:{");
			sb.Append("type:").Append(GetProtocolType());
			sb.Append(",serial:").Append(GetSerial());
			sb.Append(",FarmWormHelpers:");
			if (FarmWormHelpers != null) {
				sb.Append('[');
				for (int __for1__ = 0; __for1__ < FarmWormHelpers.Count; ++__for1__) {
					if (__for1__ != 0)
						sb.Append(',');
					// Records are separated by commas with none before the first, so two records
					// print as [a,b].
					LANRAREL.IO.ProtocolExtension.AppendEx(sb, FarmWormHelpers[__for1__]);
				}
				sb.Append("]");
			} else {
				sb.Append("null");
			}
			sb.Append("}}");
			return sb;
		}
	}
}
