/*
 * Represents an item record: int type, itemid and count, long uuid, expiredTime and createTime,
 * plus a nested MarshalData payload whose concrete type is not fixed here. Each field is written
 * or read by name through an OctetsStream. The payload uses the stream's general marshal and
 * unmarshal_MarshalData calls, so any MarshalData subclass can be carried inside. AppendTo prints
 * the scalar fields and hands the payload to AppendEx.
 */
using System.Text;
using LANRAREL.Common;
using LANRAREL.IO;


namespace LANRAREL.Realm
{
	public class GItem : LANRAREL.Common.MarshalData
	{

		public int type = 0;
		public long uuid = 0;
		public int itemid = 0;
		public int count = 0;
		public long expiredTime = 0; //to check change card expire time, should not used others
		public long createTime = 0; 
		
		/// <summary>
		/// Starts as null. After a read it holds whatever unmarshal_MarshalData returned, so check
		/// its runtime type before casting it to a specific item data class.
		/// </summary>
		public MarshalData data = null;
		public GItem()
		{
		}


		public override int GetDataType()
		{
			return 17;
		}

		protected override bool MarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
		{			
			if (fieldName == "type")
			{
				__os__.marshal(type);
				return true;
			}
			if (fieldName == "uuid")
			{
				__os__.marshal(uuid);
				return true;
			}
			if (fieldName == "itemid")
			{
				__os__.marshal(itemid);
				return true;
			}
			if (fieldName == "count")
			{
				__os__.marshal(count);
				return true;
			}
			if (fieldName == "expiredTime")
            {
				__os__.marshal(expiredTime);
				return true;
			}
			if (fieldName == "createTime")
			{
				__os__.marshal(createTime);
				return true;
			}
			// The payload is passed whole to the stream, which decides how it is encoded.
			if (fieldName == "data")
			{
				__os__.marshal(data);
				return true;
			}
			return false;
		}

		protected override bool UnmarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
		{
			if (fieldName == "type")
			{
				type = __os__.unmarshal_int();
				return true;
			}
			if (fieldName == "uuid")
			{
				uuid = __os__.unmarshal_long();
				return true;
			}
			if (fieldName == "itemid")
			{
				itemid = __os__.unmarshal_int();
				return true;
			}
			if (fieldName == "count")
			{
				count = __os__.unmarshal_int();
				return true;
			}
			if (fieldName == "expiredTime")
			{
				expiredTime = __os__.unmarshal_long();
				return true;
			}
			if (fieldName == "createTime")
			{
				createTime = __os__.unmarshal_long();
				return true;
			}
			if (fieldName == "data")
			{
				// Assigns whatever the stream returns, replacing any earlier payload.
				data = __os__.unmarshal_MarshalData();
				return true;
			}
			return false;			
		}

	
		public override StringBuilder AppendTo(StringBuilder sb)
		{
			sb.Append("{GItem:{") ;
			sb.Append("type:").Append(type);
			sb.Append(",uuid:").Append(uuid);
			sb.Append(",itemid:").Append(itemid);
			sb.Append(",count:").Append(count);
			sb.Append(",expiredTime:").Append(expiredTime);
			sb.Append(",createTime:").Append(createTime);
			// The payload is a MarshalData object rather than a primitive, so it is printed
			// through AppendEx instead of Append.
			sb.Append(",data:").AppendEx(data);
			sb.Append("}}");
		
			return sb;
		}
	}
}
