/*
 * Pairs an item id with a count as a MarshalData, the element type of the attachments lists in
 * GMail and GMailInternal. Its two int fields are written and read by name in matching branches,
 * and AppendTo prints both inside braces.
 */
using LANRAREL.IO;
using LANRAREL.Common;

namespace LANRAREL.Realm
{
public class GMailAttachmentPair : MarshalData {
	public int itemId = 0;
	public int count = 0;

	public GMailAttachmentPair () {
	}

	public override int GetDataType() 
	{
		// Type code 70.
		return 70;
	}

	protected override bool MarshalField (string fieldName, OctetsStream __os__)
	{
		if (fieldName == "itemId") {
			__os__.marshal (itemId);
			return true;
		}
		else if (fieldName == "count") {
			__os__.marshal (count);
			return true;
		}
		return false;
	}

	protected override bool UnmarshalField (string fieldName, OctetsStream __os__)
	{
		if (fieldName == "itemId") {
			itemId = __os__.unmarshal_int();
			return true;
		}
		else if (fieldName == "count") {
			count = __os__.unmarshal_int();
			return true;
		}
		return false;
	}

	public override System.Text.StringBuilder AppendTo (System.Text.StringBuilder sb)
	{
		sb.Append("{GMailAttachmentPair:{");
		sb.Append("itemId:").Append(itemId);
		sb.Append(",count:").Append(count);
		sb.Append("}}");
		return sb;
	}

}

}
