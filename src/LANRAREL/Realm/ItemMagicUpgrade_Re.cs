/*
 * Carries a long money value, an int cash value, a list of GRoleBagItemChange records, an item
 * uuid and an int level. Each field is written or read by name through an OctetsStream. The list
 * travels as a compact count followed by that many records. A null list is sent as count 0 and
 * comes back as an empty list, so null and empty look the same to a reader. AppendTo prints the
 * list in brackets, or "null" when it is null.
 */
using System.Collections.Generic;
using LANRAREL.IO;
using LANRAREL.Common;

namespace LANRAREL.Realm
{
	/// <summary>
	/// 魔器升阶返回
	/// </summary>
	public class ItemMagicUpgrade_Re : LANRAREL.IO.Protocol
	{
		/// <summary>
		/// The literal 10316 in the constructor is separate from this constant and must be kept
		/// equal to it.
		/// </summary>
		public const int PROTOCOL_TYPE = 10316;

		/// <summary>
		/// 背包发生特殊数据变化，非物品栏数据同步
		/// </summary>
		public long money = 0L;
		public int cash = 0;

		/// <summary>
		/// UnmarshalField always replaces this with a freshly built list. Code may still set it to
		/// null, and both MarshalField and AppendTo handle that case.
		/// </summary>
		public System.Collections.Generic.List<GRoleBagItemChange> bags = new System.Collections.Generic.List<GRoleBagItemChange>();

		/// <summary>
		/// 升阶的魔器物品UUId
		/// </summary>
		public long magic_item_uuid = 0L;
		public int level = 0;

	    /// <summary>
	    /// ---------------------构造函数----------------------------------
	    /// </summary>
	    public ItemMagicUpgrade_Re() : base(10316, 1024)
	    {
	    }

	    /// <summary>
	    /// money is written as a long, cash and level as ints, magic_item_uuid as a long, and bags
	    /// as a counted sequence. Names outside these five return false.
	    /// </summary>
	    protected override bool MarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
	    {
	        if (fieldName == "money")
	        {
	            __os__.marshal(this.money);
	            return true;
	        }
	        else if (fieldName == "cash")
	        {
	            __os__.marshal(this.cash);
	            return true;
	        }
	        else if (fieldName == "bags")
	        {
	            // With no list, a count of 0 is written so the reader still finds a length prefix
	            // and reads no records.
	            if(this.bags != null)
	            {
	                // List.Count is never negative, so the cast to uint keeps its value. For two
	                // items the prefix is 2, followed by the two records in list order.
	                __os__.compact_uint32((uint)this.bags.Count);
	                for (int i = 0; i < this.bags.Count; ++i)
	                {
	                    __os__.marshal(this.bags[i]);
	                }
	            }
	            else
	            {
	                __os__.compact_uint32(0);
	            }
	            return true;
	        }
	        else if (fieldName == "magic_item_uuid")
	        {
	            __os__.marshal(this.magic_item_uuid);
	            return true;
	        }
	        else if (fieldName == "level")
	        {
	            __os__.marshal(this.level);
	            return true;
	        }
	        else return false;
	    }

	    protected override bool UnmarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
	    {
	        if (fieldName == "money")
	        {
	            this.money = __os__.unmarshal_long();
	            return true;
	        }
	        else if (fieldName == "cash")
	        {
	            this.cash = __os__.unmarshal_int();
	            return true;
	        }
	        else if (fieldName == "bags")
	        {
	            // The count is read first, and exactly that many records follow. A count of 0
	            // yields an empty list rather than null.
	            uint _bagsSize = __os__.uncompact_uint32();
	            this.bags = new System.Collections.Generic.List<GRoleBagItemChange>();
	            for (uint ci = 0; ci < _bagsSize; ++ci)
	            {
	                // A new GRoleBagItemChange is created for each record and passed to unmarshal.
	                // The returned object is cast back and added, and a non-matching type throws
	                // InvalidCastException.
	                GRoleBagItemChange vCurInfo = new GRoleBagItemChange();
	                vCurInfo = (GRoleBagItemChange)__os__.unmarshal(vCurInfo);
	                this.bags.Add(vCurInfo);
	            }
	            return true;
	        }
	        else if (fieldName == "magic_item_uuid")
	        {
	            this.magic_item_uuid = __os__.unmarshal_long();
	            return true;
	        }
	        else if (fieldName == "level")
	        {
	            this.level = __os__.unmarshal_int();
	            return true;
	        }
	        else return false;
	    }

	    public override System.Text.StringBuilder AppendTo(System.Text.StringBuilder sb)
	    {
	        sb.Append("{ItemMagicUpgrade_Re:{");
	        sb.Append("type:").Append(this.GetProtocolType());
	        sb.Append(",serial:").Append(this.GetSerial());
	        sb.Append(",money:").Append(this.money);
	        sb.Append(",cash:").Append(this.cash);
	        sb.Append(",bags:");
	        // Items are separated by commas only between entries. Three items print as "[a,b,c]",
	        // an empty list as "[]", and a null list as "null".
	        if(bags != null)
	        {
	            sb.Append('[');
	            for(int i = 0; i < this.bags.Count; ++i)
	            {
	                if(i != 0) sb.Append(',');
	                LANRAREL.IO.ProtocolExtension.AppendEx(sb, (LANRAREL.Common.MarshalData)this.bags[i]);
	            }
	            sb.Append("]");
	        }
	        else
	        {
	            sb.Append("null");
	        }
	        sb.Append(",magic_item_uuid:").Append(this.magic_item_uuid);
	        sb.Append(",level:").Append(this.level);
	        sb.Append("}}");
	        return sb;
	    }
	}
}
