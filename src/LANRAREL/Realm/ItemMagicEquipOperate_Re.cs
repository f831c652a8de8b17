/*
 * Carries a single nested GEidolon object. It writes and reads that object through an OctetsStream
 * under the field name "eidolon", and prints it through AppendEx.
 */
namespace LANRAREL.Realm
{
	/// <summary>
	/// 装备，卸载魔器返回
	/// </summary>
	public class ItemMagicEquipOperate_Re : LANRAREL.IO.Protocol
	{
		/// <summary>
		/// 10314 also appears as a literal in the constructor's base call, not through this
		/// constant.
		/// </summary>
		public const int PROTOCOL_TYPE = 10314;

		/// <summary>
		/// 精灵
		/// </summary>
		public GEidolon eidolon = new GEidolon();

	    /// <summary>
	    /// ---------------------构造函数----------------------------------
	    /// </summary>
	    public ItemMagicEquipOperate_Re() : base(10314, 1024)
	    {
	    }

	    protected override bool MarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
	    {
	        if (fieldName == "eidolon")
	        {
	            __os__.marshal(this.eidolon);
	            return true;
	        }
	        else return false;
	    }

	    protected override bool UnmarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
	    {
	        if (fieldName == "eidolon")
	        {
	            // The existing eidolon object is passed to unmarshal, and the returned object is
	            // cast back and stored. If the stream hands back anything other than a GEidolon,
	            // the cast throws InvalidCastException.
	            this.eidolon = (GEidolon)__os__.unmarshal(this.eidolon);
	            return true;
	        }
	        else return false;
	    }

	    public override System.Text.StringBuilder AppendTo(System.Text.StringBuilder sb)
	    {
	        sb.Append("{ItemMagicEquipOperate_Re:{");
	        sb.Append("type:").Append(this.GetProtocolType());
	        sb.Append(",serial:").Append(this.GetSerial());
	        // Casting to MarshalData fixes which AppendEx overload the compiler picks for the
	        // nested object.
	        LANRAREL.IO.ProtocolExtension.AppendEx(sb.Append(",eidolon:"), (LANRAREL.Common.MarshalData)this.eidolon);
	        sb.Append("}}");
	        return sb;
	    }
	}
}
