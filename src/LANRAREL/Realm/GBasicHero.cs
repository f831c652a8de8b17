/*
 * Data record, reporting 73 from GetDataType, with the fielded hero's uuid as a long plus its
 * config id and star level as ints. MarshalField and UnmarshalField handle one of the three names
 * per call and return false for anything else.
 */
using System.Text;
using LANRAREL.Common;

namespace LANRAREL.Realm
{
	/// <summary>
	/// 上场的主角属性
	/// </summary>    
    public class GBasicHero : MarshalData
    {
		public long main_hero_uuid = 0;     // 上场主角的UUID
		public int main_hero_id = 0;        // 上场主角的配置ID
		public int up_star = 0;         // 上场主角的提升星级等级
		
		public GBasicHero(){}
		
		public override int GetDataType() {
			return 73;
		}
    	
		protected override bool MarshalField(string fieldName, OctetsStream __os__)
		{
			if (fieldName == "main_hero_uuid") {
				__os__.marshal(main_hero_uuid);
				return true;
			}
			else if (fieldName == "main_hero_id") {
				__os__.marshal(main_hero_id);
				return true;
			}
			else if (fieldName == "up_star") {
				__os__.marshal(up_star);
				return true;
			}
			return false;
		}

		protected override bool UnmarshalField(string fieldName, OctetsStream __os__)
		{
			if (fieldName == "main_hero_uuid") {
				// Read with unmarshal_long to match the long written by marshal(main_hero_uuid);
				// the two ints use unmarshal_int.
				main_hero_uuid = __os__.unmarshal_long();
				return true;
			}
			else if (fieldName == "main_hero_id") {
				main_hero_id = __os__.unmarshal_int();
				return true;
			}
			else if (fieldName == "up_star") {
				up_star = __os__.unmarshal_int();
				return true;
			}
			return false;
		}		
		
		public override StringBuilder AppendTo(StringBuilder sb)
		{
	        sb.Append("{GBasicHero:{");
			// Prints all three values plainly; for example, uuid 100, id 2 and star 1 give
			// {GBasicHero:{main_hero_uuid:100,main_hero_id:2,up_star:1}}.
			sb.Append("main_hero_uuid:").Append(main_hero_uuid);
			sb.Append(",main_hero_id:").Append(main_hero_id);
			sb.Append(",up_star:").Append(up_star);
			sb.Append("}}");
			return sb;
		}		
	}
}
