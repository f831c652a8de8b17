/*
 * Reply that carries one GShop and one GCostOrBonusResult, each marshalled and read as a whole
 * nested structure. Both fields are created at construction, so they are non-null unless code
 * replaces them.
 */
namespace LANRAREL.Realm
{
using System.Text;
using LANRAREL.IO;
using LANRAREL.Common;

public class RefreshShop_Re : Protocol
{
	public const int PROTOCOL_TYPE = 10151;

	
	public GShop shop = new GShop();
	public GCostOrBonusResult cost = new GCostOrBonusResult();

	public RefreshShop_Re() : base(PROTOCOL_TYPE, 1024)
	{
	}
	protected override bool MarshalField(string fieldName, OctetsStream __os__)
	{
		if (fieldName == "shop")
		{
			// The nested shop writes its own fields. This method only hands the object to the
			// stream.
			__os__.marshal(shop);
			return true;
		}
		else if (fieldName == "cost")
		{
			__os__.marshal(cost);
			return true;
		}
		return false;
	}

	protected override bool UnmarshalField(string fieldName, OctetsStream __os__)
	{
		if (fieldName == "shop")
		{
			// The current shop instance is passed in, and whatever unmarshal returns is cast and
			// stored back in the field.
			shop = (GShop)__os__.unmarshal(shop);
			return true;
		}
		else if (fieldName == "cost")
		{
			cost = (GCostOrBonusResult)__os__.unmarshal(cost);
			return true;
		}
		return false;
	}
	public override StringBuilder AppendTo(StringBuilder sb)
	{
		sb.Append("{RefreshShop_Re:{");
		sb.Append("type:").Append(GetProtocolType());
		sb.Append(",serial:").Append(GetSerial());
		// Nested values are printed through AppendEx after their label, using MarshalData's text
		// form.
		ProtocolExtension.AppendEx(sb.Append(",shop:"), (MarshalData)shop);
		ProtocolExtension.AppendEx(sb.Append(",cost:"), (MarshalData)cost);
		sb.Append("}}");
		return sb;
	}
}
}
