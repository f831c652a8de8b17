/*
 * Describes one equip operation with four values: two long item uuids, an int position and a long
 * eidolon uuid. MarshalField and UnmarshalField move one named field at a time through an
 * OctetsStream. AppendTo renders all four values as text. Per the field comments, unloading is
 * expressed by a 0 uuid rather than by a separate flag.
 */
namespace LANRAREL.Realm
{
	/// <summary>
	/// 装备，卸载，替换魔器（类似时装装备卸载替换操作）
	/// </summary>
	public class ItemMagicEquipOperate : LANRAREL.IO.Protocol
	{
		/// <summary>
		/// The constructor hands 10310 to the base as a literal, so this constant and that call
		/// must be kept equal by hand.
		/// </summary>
		public const int PROTOCOL_TYPE = 10310;

		/// <summary>
		/// 装备魔器唯一ID（卸载装备传 0）
		/// </summary>
		public 		long battle_magic_item_uuid = 0L;
		/// <summary>
		/// 装备位置（见常量）（卸载装备前端传入）
		/// </summary>
		public 		int position = 0;
		/// <summary>
		/// 卸载魔器唯一ID（卸载装备传 0）
		/// </summary>
		public 		long unload_magic_item_uuid = 0L;
		/// <summary>
		/// 精灵UUID
		/// </summary>
		public 		long eidolon_uuid = 0L;

	    /// <summary>
	    /// ---------------------构造函数----------------------------------
	    /// </summary>
	    public ItemMagicEquipOperate() : base(10310, 1024)
	    {
	    }

	    /// <summary>
	    /// Three fields go out as longs and position as an int. Each name writes exactly one value
	    /// and returns true. Unrecognised names return false.
	    /// </summary>
	    protected override bool MarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
	    {
	        if (fieldName == "battle_magic_item_uuid")
	        {
	            __os__.marshal(this.battle_magic_item_uuid);
	            return true;
	        }
	        else if (fieldName == "position")
	        {
	            __os__.marshal(this.position);
	            return true;
	        }
	        else if (fieldName == "unload_magic_item_uuid")
	        {
	            __os__.marshal(this.unload_magic_item_uuid);
	            return true;
	        }
	        else if (fieldName == "eidolon_uuid")
	        {
	            __os__.marshal(this.eidolon_uuid);
	            return true;
	        }
	        else return false;
	    }

	    /// <summary>
	    /// Reads with the type each field was written with: unmarshal_long for the three uuids and
	    /// unmarshal_int for position.
	    /// </summary>
	    protected override bool UnmarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
	    {
	        if (fieldName == "battle_magic_item_uuid")
	        {
	            this.battle_magic_item_uuid = __os__.unmarshal_long();
	            return true;
	        }
	        else if (fieldName == "position")
	        {
	            this.position = __os__.unmarshal_int();
	            return true;
	        }
	        else if (fieldName == "unload_magic_item_uuid")
	        {
	            this.unload_magic_item_uuid = __os__.unmarshal_long();
	            return true;
	        }
	        else if (fieldName == "eidolon_uuid")
	        {
	            this.eidolon_uuid = __os__.unmarshal_long();
	            return true;
	        }
	        else return false;
	    }

	    /// <summary>
	    /// With battle_magic_item_uuid 0, position 3, unload_magic_item_uuid 55 and eidolon_uuid 9,
	    /// the fields render as
	    /// ",battle_magic_item_uuid:0,position:3,unload_magic_item_uuid:55,eidolon_uuid:9".
	    /// </summary>
	    public override System.Text.StringBuilder AppendTo(System.Text.StringBuilder sb)
	    {
	        sb.Append("{ItemMagicEquipOperate:{");
	        sb.Append("type:").Append(this.GetProtocolType());
	        sb.Append(",serial:").Append(this.GetSerial());
	        sb.Append(",battle_magic_item_uuid:").Append(this.battle_magic_item_uuid);
	        sb.Append(",position:").Append(this.position);
	        sb.Append(",unload_magic_item_uuid:").Append(this.unload_magic_item_uuid);
	        sb.Append(",eidolon_uuid:").Append(this.eidolon_uuid);
	        sb.Append("}}");
	        return sb;
	    }
	}
}
