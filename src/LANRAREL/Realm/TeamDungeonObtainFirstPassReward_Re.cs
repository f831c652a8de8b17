/*
 * Pairs an int dungeon_id with one nested GCostOrBonusResult. Both fields are written and read by
 * name through OctetsStream, and AppendTo prints them in the same order. The int uses the
 * primitive overloads, while the nested result goes through the object overloads of marshal and
 * unmarshal.
 */
using System.Text;
using LANRAREL.Common;
using LANRAREL.IO;

namespace LANRAREL.Realm
{/// <summary>
// 自动生成，请勿修改
/// </summary>
	public class TeamDungeonObtainFirstPassReward_Re: Protocol 
        {
                public const int PROTOCOL_TYPE = 20403;
                public int dungeon_id = 0;
                /// <summary>
                /// Created non-null so the object can be written, or passed into unmarshal, without
                /// a prior read.
                /// </summary>
                public GCostOrBonusResult dungeon_first_pass_award = new GCostOrBonusResult();

                public TeamDungeonObtainFirstPassReward_Re() : base(PROTOCOL_TYPE,10240) { }

                protected override bool MarshalField(string fieldName, OctetsStream __os__) 
                {
                    // The int is written on its own, independent of the nested object below.
                    if ("dungeon_id" == fieldName)
                    { __os__.marshal(dungeon_id);  return true; }
					// Hands the whole object to marshal. Its internal layout belongs to
					// GCostOrBonusResult.
					if ("dungeon_first_pass_award" == fieldName)
                    { __os__.marshal(dungeon_first_pass_award);  return true; }

                    return false;
                }
                protected override bool UnmarshalField(string fieldName, OctetsStream __os__)
                {
                    if ("dungeon_id" == fieldName)
                    { dungeon_id = __os__.unmarshal_int(); return true; }
					// The instance passed in is replaced by the returned object cast to
					// GCostOrBonusResult, and the cast throws on a mismatched type.
					if ("dungeon_first_pass_award" == fieldName)
                    { dungeon_first_pass_award = (GCostOrBonusResult)__os__.unmarshal(dungeon_first_pass_award);  return true; }

                    return false;
                }
		public override StringBuilder AppendTo(StringBuilder sb)
                {
                    sb.Append("{TeamDungeonObtainFirstPassReward_Re:{");
                    sb.Append("type:").Append(GetProtocolType());
                    sb.Append(",serial:").Append(GetSerial());
                    sb.Append(",dungeon_id:").Append(dungeon_id);
					// The nested result is printed through AppendEx after dungeon_id.
					sb.Append(",dungeon_first_pass_award:");sb.AppendEx(dungeon_first_pass_award);
                    sb.Append("}}");
                    return sb;
		}
        }
}
