/*
 * Carries one nested GCostOrBonusResult, written and read under the name "item_bonus" through an
 * OctetsStream. AppendTo prints it through AppendEx. The constructor's second base argument here
 * is 10240, where most of these messages pass 1024.
 */
namespace LANRAREL.Realm
{
	/// <summary>
	/// 物品使用返回
	/// </summary>
	public class ItemUse_Re : LANRAREL.IO.Protocol
	{
		/// <summary>
		/// Not referenced by the constructor, which passes the literal 10147 instead.
		/// </summary>
		public const int PROTOCOL_TYPE = 10147;

		/// <summary>
		/// 使用道具获得奖励
		/// </summary>
		public GCostOrBonusResult item_bonus = new GCostOrBonusResult();

	    /// <summary>
	    /// ---------------------构造函数----------------------------------
	    /// </summary>
	    public ItemUse_Re() : base(10147, 10240)
	    {
	    }

	    protected override bool MarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
	    {
	        if (fieldName == "item_bonus")
	        {
	            __os__.marshal(this.item_bonus);
	            return true;
	        }
	        else return false;
	    }

	    protected override bool UnmarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
	    {
	        if (fieldName == "item_bonus")
	        {
	            // The current item_bonus is passed to unmarshal and the returned object replaces
	            // it after a cast. A different runtime type throws InvalidCastException.
	            this.item_bonus = (GCostOrBonusResult)__os__.unmarshal(this.item_bonus);
	            return true;
	        }
	        else return false;
	    }

	    public override System.Text.StringBuilder AppendTo(System.Text.StringBuilder sb)
	    {
	        sb.Append("{ItemUse_Re:{");
	        sb.Append("type:").Append(this.GetProtocolType());
	        sb.Append(",serial:").Append(this.GetSerial());
	        // The cast to MarshalData selects the AppendEx overload used for nested objects.
	        LANRAREL.IO.ProtocolExtension.AppendEx(sb.Append(",item_bonus:"), (LANRAREL.Common.MarshalData)this.item_bonus);
	        sb.Append("}}");
	        return sb;
	    }
	}
}
