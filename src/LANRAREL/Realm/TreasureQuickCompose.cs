/*
 * Protocol type 10442 carries an int-to-int dictionary named treasure_list. It is written as a
 * compact pair count followed by each key and value, and read back into a new dictionary. Other
 * names return false. AppendTo prints the pairs as {key:value,...} or null.
 */
using System.Text;

namespace LANRAREL.Realm {
	/// <summary>
	/// 
	/// 本协议由工具自动生成，请不要修改
	/// </summary>
	public class TreasureQuickCompose : LANRAREL.IO.Protocol {
		public const int PROTOCOL_TYPE = 10442;
		public System.Collections.Generic.Dictionary<int, int> treasure_list = new System.Collections.Generic.Dictionary<int, int>();

		public TreasureQuickCompose() : base(PROTOCOL_TYPE, 512)
		{
		}

		protected override bool MarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
		{
			if ( fieldName == "treasure_list" ) 
			{
				// A null dictionary is sent as count 0 and comes back empty. Pairs are written in
				// the dictionary's enumeration order, key before value, so {3:2} goes out as count
				// 1, then 3, then 2.
				if (treasure_list != null) {
					__os__.compact_uint32((uint)treasure_list.Count);
					foreach (System.Collections.Generic.KeyValuePair<int, int> pair in treasure_list) 
					{
						int key = pair.Key;
						__os__.marshal(key);
						int val = pair.Value;
						__os__.marshal(val);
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
			if ( fieldName == "treasure_list" ) 
			{
				uint __len__ = __os__.uncompact_uint32();
				treasure_list = new System.Collections.Generic.Dictionary<int, int>();
				for (uint i = 0; i < __len__; ++i) 
				{
					int key = 0;
					key = __os__.unmarshal_int();
					int val = 0;
					val = __os__.unmarshal_int();
					// Dictionary.Add throws ArgumentException if the stream repeats a key, so a
					// duplicate key ends the read with an exception instead of overwriting the
					// earlier value.
					treasure_list.Add(key, val);
				}
				return true; 
			}
			return false; 
		}

		/// <summary>
		/// 调试用：剖析本结构
		/// </summary>
		public override StringBuilder AppendTo(StringBuilder sb) {
			sb.Append("{TreasureQuickCompose:{");
			sb.Append("type:").Append(GetProtocolType());
			sb.Append(",serial:").Append(GetSerial());
			sb.Append(",treasure_list:");
			if (treasure_list != null) {
				sb.Append('{');
				{
					int i = 0;
					foreach(System.Collections.Generic.KeyValuePair<int, int> pair in treasure_list) {
						// The post-increment counter puts a comma before every pair but the first,
						// so {3:2,5:1} prints with no trailing comma.
						if (i++ != 0) sb.Append(',');
						sb.Append(pair.Key);
						sb.Append(":");
						sb.Append(pair.Value);
					}
				}
				sb.Append("}");
			} else {
				sb.Append("null");
			}
			sb.Append("}}");
			return sb;
		}
	}
}
