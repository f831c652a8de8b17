/*
 * Holds an item summary of eight fields. uuid is the only long and the other seven are ints. Both
 * field methods match the same eight names and return false for any other. AppendTo prints them in
 * declaration order, separated by commas.
 */
using System.Text;
using LANRAREL.Common;
using LANRAREL.IO;

namespace LANRAREL.Realm
{
	public class GSimpleItem : MarshalData
	{
		public int type = 0;
		/// <summary>
		/// The only 64-bit field. MarshalField writes it as a long and UnmarshalField reads it back
		/// with unmarshal_long.
		/// </summary>
		public long uuid = (long)0;
		public int itemid = 0;
		public int level = 0;
		public int strengthen_level = 0;
		public int refine_level = 0;
		public int alchemy_level = 0;
		public int equip_index = 0;

		public GSimpleItem() {}


		public override int GetDataType()
		{
			return 25;
		}
		/// <summary>
		/// Only the named field is written on each call. A caller wanting the whole item must ask
		/// for each name.
		/// </summary>
		protected override bool MarshalField(string fieldName, OctetsStream __os__)
		{
			if(fieldName == "type")
			{
				__os__.marshal(type);
				return true;
			}
			else if (fieldName == "uuid")
			{
				__os__.marshal(uuid);
				return true;
			}
			else if (fieldName == "itemid")
			{
				__os__.marshal(itemid);
				return true;
			}
			else if (fieldName == "level")
			{
				__os__.marshal(level);
				return true;
			}
			else if (fieldName == "strengthen_level")
			{
				__os__.marshal(strengthen_level);
				return true;
			}
			else if (fieldName == "refine_level")
			{
				__os__.marshal(refine_level);
				return true;
			}
			else if (fieldName == "alchemy_level")
			{
				__os__.marshal(alchemy_level);
				return true;
			}
			else if (fieldName == "equip_index")
			{
				__os__.marshal(equip_index);
				return true;
			}
			else
				return false;
		}
		/// <summary>
		/// Each read type mirrors the write type for the same name, so a value written here reads
		/// back unchanged.
		/// </summary>
		protected override bool UnmarshalField(string fieldName, OctetsStream __os__)
		{
			if (fieldName == "type")
			{
				type = __os__.unmarshal_int();
				return true;
			}
			else if (fieldName == "uuid")
			{
				// Must stay unmarshal_long. Reading uuid as an int would leave the stream out of
				// step for later fields.
				uuid = __os__.unmarshal_long();
				return true;
			}
			else if (fieldName == "itemid")
			{
				itemid = __os__.unmarshal_int();
				return true;
			}
			else if (fieldName == "level")
			{
				level = __os__.unmarshal_int();
				return true;
			}
			else if (fieldName == "strengthen_level")
			{
				strengthen_level = __os__.unmarshal_int();
				return true;
			}
			else if (fieldName == "refine_level")
			{
				refine_level = __os__.unmarshal_int();
				return true;
			}
			else if (fieldName == "alchemy_level")
			{
				alchemy_level = __os__.unmarshal_int();
				return true;
			}
			else if (fieldName == "equip_index")
			{
				equip_index = __os__.unmarshal_int();
				return true;
			}
			else
				return false;
		}
		/// <summary>
		/// For example, type 1, uuid 9, itemid 100 and the rest zero give
		/// "{GSimpleItem:{type:1,uuid:9,itemid:100,level:0,strengthen_level:0,refine_level:0,alchemy_level:0,equip_index:0}}".
		/// </summary>
		public override StringBuilder AppendTo(StringBuilder sb)
		{
			sb.Append("{GSimpleItem:");
			sb.Append("{");
			sb.Append("type:").Append(type);
			sb.Append(",");
			sb.Append("uuid:").Append(uuid);
			sb.Append(",");
			sb.Append("itemid:").Append(itemid);
			sb.Append(",");
			sb.Append("level:").Append(level);
			sb.Append(",");
			sb.Append("strengthen_level:").Append(strengthen_level);
			sb.Append(",");
			sb.Append("refine_level:").Append(refine_level);
			sb.Append(",");
			sb.Append("alchemy_level:").Append(alchemy_level);
			sb.Append(",");
			sb.Append("equip_index:").Append(equip_index);
			sb.Append("}}");
			return sb;
		}
	}
}
