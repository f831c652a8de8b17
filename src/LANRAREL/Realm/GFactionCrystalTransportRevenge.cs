/*
 * Carries a single long record id, reads and writes it through an OctetsStream under the field
 * name recordId, and prints it as one-field brace text in AppendTo.
 */
using System;
using System.Text;
using LANRAREL.Common;


namespace LANRAREL.Realm
{
public class GFactionCrystalTransportRevenge : MarshalData
{
	public long recordId=0;

	public GFactionCrystalTransportRevenge()
	{
	}

	/// <summary>
	/// 数据类型
	/// </summary>
	public override int GetDataType()
	{
		return 225;
	}

	protected override bool MarshalField(string fieldName, OctetsStream __os__)
	{
		if(fieldName != null)
		{
			if(fieldName.CompareTo("recordId") == 0)
			{
				__os__.marshal(recordId);
				return true;
			}
		}
		// Any other name, or null, returns false, so the caller knows the field was not handled.
		return false;
	}

	protected override bool UnmarshalField(string fieldName, OctetsStream __os__)
	{
		if(fieldName != null)
		{
			if(fieldName.CompareTo("recordId") == 0)
			{
				recordId = __os__.unmarshal_long();
				return true;
			}
		}
		return false;
	}

	public override StringBuilder AppendTo(StringBuilder sb)
	{
		sb.Append("{GFactionCrystalTransportRevenge:{");
		sb.Append("recordId:").Append(recordId);
		sb.Append("}}");
		return sb;
	}

}
}
