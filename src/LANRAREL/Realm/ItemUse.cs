/*
 * Carries a dictionary from long uuids to int counts, plus an int id. The dictionary goes into an
 * OctetsStream as a compact count followed by key-value pairs, and a null dictionary is sent as
 * count 0. UnmarshalField rebuilds a fresh dictionary from the count and pairs. AppendTo prints
 * the entries in braces as key:value.
 */
using System.Collections.Generic;


namespace LANRAREL.Realm
{
	/// <summary>
	/// 使用物品（全局道具）
	/// </summary>
	public class ItemUse : LANRAREL.IO.Protocol
	{
		/// <summary>
		/// The constructor repeats 10146 as a literal, so this constant and the base argument only
		/// agree by value.
		/// </summary>
		public const int PROTOCOL_TYPE = 10146;

		/// <summary>
		/// 使用物品列表 key=物品UUID，value=使用数量 
		/// </summary>
		public System.Collections.Generic.Dictionary<long, int> uuidList = new System.Collections.Generic.Dictionary<long, int>();
		/// <summary>
		/// 物品unID 
		/// </summary>
		public 		int id = 0;

	    /// <summary>
	    /// ---------------------构造函数----------------------------------
	    /// </summary>
	    public ItemUse() : base(10146, 1024)
	    {
	    }

	    protected override bool MarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
	    {
	        if (fieldName == "uuidList")
	        {
	            // A null dictionary writes count 0, so the receiver gets an empty dictionary and
	            // cannot tell null from empty.
	            if(this.uuidList != null)
	            {
	                __os__.compact_uint32((uint)this.uuidList.Count);
	                // Every entry writes its long key and then its int value. Two entries produce
	                // a count of 2 followed by key, value, key, value in the dictionary's
	                // enumeration order.
	                System.Collections.Generic.Dictionary<long, int>.Enumerator it = this.uuidList.GetEnumerator();
	                while(it.MoveNext())
	                {
	                    var _key_ = it.Current.Key;
	                    __os__.marshal(_key_);
	                    var _value_ = it.Current.Value;
	                    __os__.marshal(_value_);
	                }
	            }
	            else
	            {
	                __os__.compact_uint32(0);
	            }
	            return true;
	        }
	        else if (fieldName == "id")
	        {
	            __os__.marshal(this.id);
	            return true;
	        }
	        else return false;
	    }

	    protected override bool UnmarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
	    {
	        if (fieldName == "uuidList")
	        {
	            // Reads the count, then that many long-then-int pairs in the order they were
	            // written.
	            uint _uuidListSize = __os__.uncompact_uint32();
	            this.uuidList = new System.Collections.Generic.Dictionary<long, int>();
	            for (uint ci = 0; ci < _uuidListSize; ++ci)
	            {
	                long vCurInfo_key = 0;
	                vCurInfo_key = __os__.unmarshal_long();
	                int vCurInfo_value = 0;
	                vCurInfo_value = __os__.unmarshal_int();
	                // Dictionary.Add throws ArgumentException if the stream holds the same key
	                // twice, so duplicate uuids fail the read instead of overwriting.
	                this.uuidList.Add(vCurInfo_key, vCurInfo_value);
	            }
	            return true;
	        }
	        else if (fieldName == "id")
	        {
	            this.id = __os__.unmarshal_int();
	            return true;
	        }
	        else return false;
	    }

	    public override System.Text.StringBuilder AppendTo(System.Text.StringBuilder sb)
	    {
	        sb.Append("{ItemUse:{");
	        sb.Append("type:").Append(this.GetProtocolType());
	        sb.Append(",serial:").Append(this.GetSerial());
	        sb.Append(",uuidList:");
	        // Entries print as key:value pairs separated by commas. For example, two uuids 1001
	        // with count 2 and 1002 with count 1 give "{1001:2,1002:1}". A null dictionary prints
	        // as "null".
	        if(uuidList != null)
	        {
	            sb.Append('{');
	            int i = 0;
	            System.Collections.Generic.Dictionary<long, int>.Enumerator it = this.uuidList.GetEnumerator();
	            while(it.MoveNext())
	            {
	                // The post-increment makes the check false only for the first entry, so no
	                // comma comes before it.
	                if(i++ != 0) sb.Append(',');
	                sb.Append(it.Current.Key);
	                sb.Append(":");
	                sb.Append(it.Current.Value);
	            }
	            sb.Append("}");
	        }
	        else
	        {
	            sb.Append("null");
	        }
	        sb.Append(",id:").Append(this.id);
	        sb.Append("}}");
	        return sb;
	    }
	}
}
