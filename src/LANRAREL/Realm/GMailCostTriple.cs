/*
 * Holds three ints, goodsType, goodsId and goodsCount, as a MarshalData and serves as the element
 * type of the costs lists in GMail and GMailInternal. Each field is written and read by name
 * through matching int branches. AppendTo prints all three inside braces.
 */
using LANRAREL.IO;
using LANRAREL.Common;

namespace LANRAREL.Realm
{
public class GMailCostTriple : MarshalData {
	public int goodsType = 0;
	public int goodsId = 0;
	public int goodsCount = 0;

	public GMailCostTriple () {
	}

	public override int GetDataType() 
	{
		// Type code 171.
		return 171;
	}

	protected override bool MarshalField (string fieldName, OctetsStream __os__)
	{
		if (fieldName == "goodsType") {
			__os__.marshal (goodsType);
			return true;
		}
		else if (fieldName == "goodsId") {
			__os__.marshal (goodsId);
			return true;
		}
		else if (fieldName == "goodsCount") {
			__os__.marshal (goodsCount);
			return true;
		}
		// Any other name returns false and writes nothing.
		return false;
	}

	protected override bool UnmarshalField (string fieldName, OctetsStream __os__)
	{
		if (fieldName == "goodsType") {
			goodsType = __os__.unmarshal_int();
			return true;
		}
		else if (fieldName == "goodsId") {
			goodsId = __os__.unmarshal_int();
			return true;
		}
		else if (fieldName == "goodsCount") {
			goodsCount = __os__.unmarshal_int();
			return true;
		}
		return false;
	}

	public override System.Text.StringBuilder AppendTo (System.Text.StringBuilder sb)
	{
		sb.Append("{GMailCostTriple:{");
		sb.Append("goodsType:").Append(goodsType);
		sb.Append(",goodsId:").Append(goodsId);
		sb.Append(",goodsCount:").Append(goodsCount);
		sb.Append("}}");
		return sb;
	}

}

}
