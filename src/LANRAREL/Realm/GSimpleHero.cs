/*
 * Holds a hero summary of eleven fields. uuid, exp and fight_power are longs, main_partner is a
 * bool, and the other seven are ints. MarshalField and UnmarshalField pair up by field name, and
 * each branch uses the matching typed write or read. Unknown names return false. GSimpleRoleInfo
 * keeps a list of these and encodes each one through the same methods.
 */
using System.Text;
using LANRAREL.Common;
using LANRAREL.IO;

namespace LANRAREL.Realm
{
	public class GSimpleHero : MarshalData
	{
		/// <summary>
		/// 64-bit fields: uuid, exp and fight_power. Each is read back with unmarshal_long.
		/// </summary>
		public long uuid = (long)0;
		public int heroid = 0;
		public int level = 0;
		public long exp = (long)0;
		public int grade = 0;
		public int star = 0;
		/// <summary>
		/// The only bool field. It is written with marshal(bool) and read with unmarshal_bool.
		/// </summary>
		public bool main_partner = false;
		public int troops_index = 0;
		public long fight_power = (long)0;
		public int potential_credit = 0;
		public int augiteId = 0;

		public GSimpleHero() {}


		public override int GetDataType()
		{
			return 52;
		}
		/// <summary>
		/// Adding a field needs a branch here, a branch in UnmarshalField with the matching read
		/// type, and a label in AppendTo.
		/// </summary>
		protected override bool MarshalField(string fieldName, OctetsStream __os__)
		{
			if(fieldName == "uuid")
			{
				__os__.marshal(uuid);
				return true;
			}
			else if (fieldName == "heroid")
			{
				__os__.marshal(heroid);
				return true;
			}
			else if (fieldName == "level")
			{
				__os__.marshal(level);
				return true;
			}
			else if (fieldName == "exp")
			{
				__os__.marshal(exp);
				return true;
			}
			else if (fieldName == "grade")
			{
				__os__.marshal(grade);
				return true;
			}
			else if (fieldName == "star")
			{
				__os__.marshal(star);
				return true;
			}
			else if (fieldName == "main_partner")
			{
				__os__.marshal(main_partner);
				return true;
			}
			else if (fieldName == "troops_index")
			{
				__os__.marshal(troops_index);
				return true;
			}
            else if (fieldName == "fight_power")
            {
                // fight_power is written as a long, not an int.
                __os__.marshal(fight_power);
                return true;
            }
            else if(fieldName == "potential_credit")
            {
                __os__.marshal(potential_credit);
                return true;
            }
            else if(fieldName == "augiteId")
            {
                __os__.marshal(augiteId);
                return true;
            }
            else
                return false;
		}
		/// <summary>
		/// An unrecognised name returns false without touching any field.
		/// </summary>
		protected override bool UnmarshalField(string fieldName, OctetsStream __os__)
		{
			if (fieldName == "uuid")
			{
				uuid = __os__.unmarshal_long();
				return true;
			}
			else if (fieldName == "heroid")
			{
				heroid = __os__.unmarshal_int();
				return true;
			}
			else if (fieldName == "level")
			{
				level = __os__.unmarshal_int();
				return true;
			}
			else if (fieldName == "exp")
			{
				exp = __os__.unmarshal_long();
				return true;
			}
			else if (fieldName == "grade")
			{
				grade = __os__.unmarshal_int();
				return true;
			}
			else if (fieldName == "star")
			{
				star = __os__.unmarshal_int();
				return true;
			}
			else if (fieldName == "main_partner")
			{
				// Reads a bool to match main_partner's marshal(bool) write.
				main_partner = __os__.unmarshal_bool();
				return true;
			}
			else if (fieldName == "troops_index")
			{
				troops_index = __os__.unmarshal_int();
				return true;
			}
			else if (fieldName == "fight_power")
            {
                fight_power = __os__.unmarshal_long();
                return true;
            }
            else if(fieldName == "potential_credit")
            {
                potential_credit = __os__.unmarshal_int();
                return true;
            }
            else if(fieldName == "augiteId")
            {
                augiteId = __os__.unmarshal_int();
                return true;
            }
            else
                return false;
		}
		/// <summary>
		/// Each label after the first carries its own leading comma. For example, uuid 7, heroid 3
		/// and the rest at default start as "{GSimpleHero:{uuid:7,heroid:3,level:0,...".
		/// </summary>
		public override StringBuilder AppendTo(StringBuilder sb)
		{
			sb.Append("{GSimpleHero:");
			sb.Append("{");
			sb.Append("uuid:").Append(uuid);
			sb.Append(",heroid:").Append(heroid);
			sb.Append(",level:").Append(level);
			sb.Append(",exp:").Append(exp);
			sb.Append(",grade:").Append(grade);
			sb.Append(",star:").Append(star);
			sb.Append(",main_partner:").Append(main_partner);
			sb.Append(",troops_index:").Append(troops_index);
			sb.Append(",fight_power:").Append(fight_power);
			sb.Append(",potential_credit:").Append(potential_credit);
			sb.Append(",augiteId:").Append(augiteId);
			sb.Append("}}");
			return sb;
		}
	}
}
