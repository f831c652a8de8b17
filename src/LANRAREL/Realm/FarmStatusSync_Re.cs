/*
 * Companion of FarmStatusSync. Carries a map from int keys to int lists and two lists of farm
 * records, one of GFarmStatus and one of GFarmingHistoryStatus. Each list travels as a compact
 * count followed by its elements. The map travels as a compact pair count, then each key followed
 * by its list in the same count-then-elements form. Decoding builds new collections, and AppendTo
 * prints the map in braces and each list in brackets.
 */
namespace LANRAREL.Realm
{
	// generate by ccodegen
	public class FarmStatusSync_Re : LANRAREL.IO.Protocol // 农场同步返回
	{
		public const int PROTOCOL_TYPE = 19601;

		/// <summary>
		/// A null inner list is sent as count 0 and comes back as an empty list, so a key mapped to
		/// null reappears mapped to [].
		/// </summary>
		public System.Collections.Generic.Dictionary<int, System.Collections.Generic.List<int>> assistantMap = new System.Collections.Generic.Dictionary<int, System.Collections.Generic.List<int>>();
		public System.Collections.Generic.List<GFarmStatus> farmAreaInfoList = new System.Collections.Generic.List<GFarmStatus>();
		public System.Collections.Generic.List<GFarmingHistoryStatus> newFarmAreaInfoList = new System.Collections.Generic.List<GFarmingHistoryStatus>();

		public FarmStatusSync_Re() : base(LANRAREL.Realm.FarmStatusSync_Re.PROTOCOL_TYPE, 4096)
		{
		}

		protected override bool MarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
		{
			// For example, {7:[1,2]} writes pair count 1, then key 7, then list count 2, then 1
			// and 2.
			if (fieldName == "assistantMap") {
				if (assistantMap != null) {
					__os__.compact_uint32((uint)assistantMap.Count);
					// Pairs are written in the dictionary's enumeration order; the decoder adds
					// each pair by key, so that order does not matter to it.
					foreach (var itKeyValue in assistantMap) {
						__os__.marshal(itKeyValue.Key);
						System.Collections.Generic.List<int> value = itKeyValue.Value;
						if (value != null) {
							__os__.compact_uint32((uint)value.Count);
							for (int __for2__ = 0; __for2__ < value.Count; ++__for2__) {
								__os__.marshal(value[__for2__]);
							}
						} else {
							__os__.compact_uint32(0);
						}
					}
				} else {
					__os__.compact_uint32(0);
				}
				return true;
			}
			if (fieldName == "farmAreaInfoList") {
				if (farmAreaInfoList != null) {
					__os__.compact_uint32((uint)farmAreaInfoList.Count);
					for (int __for1__ = 0; __for1__ < farmAreaInfoList.Count; ++__for1__) {
						__os__.marshal(farmAreaInfoList[__for1__]);
					}
				} else {
					__os__.compact_uint32(0);
				}
				return true;
			}
			if (fieldName == "newFarmAreaInfoList") {
				if (newFarmAreaInfoList != null) {
					__os__.compact_uint32((uint)newFarmAreaInfoList.Count);
					for (int __for1__ = 0; __for1__ < newFarmAreaInfoList.Count; ++__for1__) {
						__os__.marshal(newFarmAreaInfoList[__for1__]);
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
			if (fieldName == "assistantMap") {
				// The pair count is read first and sizes the new dictionary; a count above
				// int.MaxValue becomes a negative capacity, and the constructor throws
				// ArgumentOutOfRangeException.
				uint ___size_1___ = __os__.uncompact_uint32();
				assistantMap = new System.Collections.Generic.Dictionary<int,System.Collections.Generic.List<int>>((int)___size_1___);
				for (uint index_1 = 0; index_1 < ___size_1___; ++index_1) {
					int ___key_1___ = new int();
					System.Collections.Generic.List<int> ___value_1___ = new System.Collections.Generic.List<int>();

					___key_1___ = __os__.unmarshal_int();
					{
						// The inner list has its own compact count followed by that many ints, and
						// it is read in full before the next key.
						uint ___sz_2___ = __os__.uncompact_uint32();
						___value_1___ = new System.Collections.Generic.List<int>((int)___sz_2___);
						for (uint __for2__ = 0; __for2__ < ___sz_2___; ++__for2__) {
							int ___item_2___ = new int();

							___item_2___ = __os__.unmarshal_int();
							___value_1___.Add(___item_2___);
						}
					}
					// Add throws ArgumentException if the stream repeats a key, and assistantMap
					// is then left holding only the pairs read so far.
					assistantMap.Add(___key_1___, ___value_1___);
				}
				return true;
			}
			if (fieldName == "farmAreaInfoList") {
				uint ___sz_1___ = __os__.uncompact_uint32();
				farmAreaInfoList = new System.Collections.Generic.List<GFarmStatus>((int)___sz_1___);
				for (uint __for1__ = 0; __for1__ < ___sz_1___; ++__for1__) {
					GFarmStatus ___item_1___ = new GFarmStatus();

					___item_1___ = (GFarmStatus)__os__.unmarshal(___item_1___);
					farmAreaInfoList.Add(___item_1___);
				}
				return true;
			}
			if (fieldName == "newFarmAreaInfoList") {
				uint ___sz_1___ = __os__.uncompact_uint32();
				newFarmAreaInfoList = new System.Collections.Generic.List<GFarmingHistoryStatus>((int)___sz_1___);
				for (uint __for1__ = 0; __for1__ < ___sz_1___; ++__for1__) {
					GFarmingHistoryStatus ___item_1___ = new GFarmingHistoryStatus();

					___item_1___ = (GFarmingHistoryStatus)__os__.unmarshal(___item_1___);
					newFarmAreaInfoList.Add(___item_1___);
				}
				return true;
			}
			return false;
		}

		/// <summary>
		/// Map output looks like assistantMap:{7:[1,2],9:[]}; a null map or a null inner list
		/// prints as null.
		/// </summary>
		public override System.Text.StringBuilder AppendTo(System.Text.StringBuilder sb)
		{
			sb.Append("{FarmStatusSync_Re:{");
			sb.Append("type:").Append(GetProtocolType());
			sb.Append(",serial:").Append(GetSerial());
			sb.Append(",assistantMap:");
			if (assistantMap != null) {
				sb.Append('{');
				// This flag places commas only between pairs, never before the first.
				bool firstPair_1 = true;
				foreach (var itPair_1 in assistantMap) {
					if (firstPair_1)
						firstPair_1 = false;
					else
						sb.Append(',');
					sb.Append(itPair_1.Key);
					sb.Append(":");
					System.Collections.Generic.List<int> value = itPair_1.Value;
					if (value != null) {
						sb.Append('[');
						for (int __for2__ = 0; __for2__ < value.Count; ++__for2__) {
							if (__for2__ != 0)
								sb.Append(',');
							sb.Append(value[__for2__]);
						}
						sb.Append("]");
					} else {
						sb.Append("null");
					}
				}
				sb.Append("}");
			} else {
				sb.Append("null");
			}
			sb.Append(",farmAreaInfoList:");
			if (farmAreaInfoList != null) {
				sb.Append('[');
				for (int __for1__ = 0; __for1__ < farmAreaInfoList.Count; ++__for1__) {
					if (__for1__ != 0)
						sb.Append(',');
					// GFarmStatus records are printed through ProtocolExtension.AppendEx,
					// separated by commas.
					LANRAREL.IO.ProtocolExtension.AppendEx(sb, farmAreaInfoList[__for1__]);
				}
				sb.Append("]");
			} else {
				sb.Append("null");
			}
			sb.Append(",newFarmAreaInfoList:");
			if (newFarmAreaInfoList != null) {
				sb.Append('[');
				for (int __for1__ = 0; __for1__ < newFarmAreaInfoList.Count; ++__for1__) {
					if (__for1__ != 0)
						sb.Append(',');
					LANRAREL.IO.ProtocolExtension.AppendEx(sb, newFarmAreaInfoList[__for1__]);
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
