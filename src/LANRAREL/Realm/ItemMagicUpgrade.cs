/*
 * Carries one long item uuid and moves it through an OctetsStream under the name
 * "magic_item_uuid". AppendTo prints the type, serial and that uuid.
 */
namespace LANRAREL.Realm
{
	/// <summary>
	/// 魔器进阶（类似时装进阶）
	/// </summary>
	public class ItemMagicUpgrade : LANRAREL.IO.Protocol
	{
		/// <summary>
		/// The constructor passes 10315 as a literal, so this constant is not what the base
		/// receives.
		/// </summary>
		public const int PROTOCOL_TYPE = 10315;

		/// <summary>
		/// 魔器唯一ID
		/// </summary>
		public 		long magic_item_uuid = 0L;

	    /// <summary>
	    /// ---------------------构造函数----------------------------------
	    /// </summary>
	    public ItemMagicUpgrade() : base(10315, 1024)
	    {
	    }

	    /// <summary>
	    /// The single field is written as a long. Any other name returns false without writing.
	    /// </summary>
	    protected override bool MarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
	    {
	        if (fieldName == "magic_item_uuid")
	        {
	            __os__.marshal(this.magic_item_uuid);
	            return true;
	        }
	        else return false;
	    }

	    protected override bool UnmarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
	    {
	        if (fieldName == "magic_item_uuid")
	        {
	            this.magic_item_uuid = __os__.unmarshal_long();
	            return true;
	        }
	        else return false;
	    }

	    /// <summary>
	    /// For uuid 12345 the output is "{ItemMagicUpgrade:{type:10315,serial:" followed by the
	    /// serial and ",magic_item_uuid:12345}}".
	    /// </summary>
	    public override System.Text.StringBuilder AppendTo(System.Text.StringBuilder sb)
	    {
	        sb.Append("{ItemMagicUpgrade:{");
	        sb.Append("type:").Append(this.GetProtocolType());
	        sb.Append(",serial:").Append(this.GetSerial());
	        sb.Append(",magic_item_uuid:").Append(this.magic_item_uuid);
	        sb.Append("}}");
	        return sb;
	    }
	}
}
