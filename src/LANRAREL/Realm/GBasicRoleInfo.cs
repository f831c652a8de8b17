/*
 * Data record, reporting 74 from GetDataType, summarising a role for the friend search and
 * recommendation replies: identity, appearance, level, faction, power, online state, vip value, a
 * nested GBasicHero, voice and feature ids, and server id. MarshalField and UnmarshalField compare
 * the requested name against seventeen field names in turn and process only the first match,
 * returning false when none matches. Strings go through marshal/unmarshal_String, longs and ints
 * through their typed calls, and basicHero as nested MarshalData. AppendTo prints all seventeen
 * fields in declaration order.
 */
using System.Text;
using LANRAREL.Common;
using LANRAREL.IO;

namespace LANRAREL.Realm
{
    public class GBasicRoleInfo : MarshalData
    {
		public long uuid = 0;
		public string roleName = "";
		public int professionId = 0;
		public int faceId = 0;
		public int hairId = 0;
		public int hairColor = 0;
		public int roleLevel = 0;
		public string factionName = "";
		public long factionId = 0;
		public long fightingPower = 0;
		
		public bool isOnline = false;
		public long lastOfflineTime = 0;
		
		public int vip = 0;
		/// <summary>
		/// Starts as a fresh GBasicHero. Unmarshalling replaces it with the cast result of
		/// unmarshal, and AppendTo prints it through AppendEx.
		/// </summary>
		public GBasicHero basicHero = new GBasicHero();
		
		public int voiceId = 0;						//语音ID
		public int featureId = 0;						//标识ID
		
		public int serverId = 0;						//所属服务器ID
		
		public GBasicRoleInfo(){}
		
		public override int GetDataType() {
			return 74;
		}
    	
		/// <summary>
		/// Because the dispatch is a chain of string comparisons, each call can make up to
		/// seventeen comparisons. A new field needs its own branch here, a branch in UnmarshalField
		/// with the matching read call, and a line in AppendTo.
		/// </summary>
		protected override bool MarshalField(string fieldName, OctetsStream __os__)
		{
			if (fieldName == "uuid") {
				__os__.marshal(uuid);
				return true;
			}
			else if (fieldName == "roleName") {
				__os__.marshal(roleName);
				return true;
			}
			else if (fieldName == "professionId") {
				__os__.marshal(professionId);
				return true;
			}
			else if (fieldName == "faceId") {
				__os__.marshal(faceId);
				return true;
			}
			else if (fieldName == "hairId") {
				__os__.marshal(hairId);
				return true;
			}
			else if (fieldName == "hairColor") {
				__os__.marshal(hairColor);
				return true;
			}
			else if (fieldName == "roleLevel") {
				__os__.marshal(roleLevel);
				return true;
			}
			else if (fieldName == "factionName") {
				__os__.marshal(factionName);
				return true;
			}
			else if (fieldName == "factionId") {
				__os__.marshal(factionId);
				return true;
			}
			else if (fieldName == "fightingPower") {
				__os__.marshal(fightingPower);
				return true;
			}
			else if (fieldName == "isOnline") {
				__os__.marshal(isOnline);
				return true;
			}
			else if (fieldName == "lastOfflineTime") {
				__os__.marshal(lastOfflineTime);
				return true;
			}
			else if (fieldName == "vip") {
				__os__.marshal(vip);
				return true;
			}
			else if (fieldName == "basicHero") {
				__os__.marshal((MarshalData)basicHero);
				return true;
			}
			else if (fieldName == "voiceId") {
				__os__.marshal(voiceId);
				return true;
			}
			else if (fieldName == "featureId") {
				__os__.marshal(featureId);
				return true;
			}
			else if (fieldName == "serverId") {
				__os__.marshal(serverId);
				return true;
			}
			return false;
		}

		/// <summary>
		/// Every read call must match the type written in MarshalField for the same name, such as
		/// unmarshal_long for fightingPower and unmarshal_int for vip, or the bytes are misread.
		/// </summary>
		protected override bool UnmarshalField(string fieldName, OctetsStream __os__)
		{
			if (fieldName == "uuid") {
				uuid = __os__.unmarshal_long();
				return true;
			}
			else if (fieldName == "roleName") {
				roleName = __os__.unmarshal_String();
				return true;
			}
			else if (fieldName == "professionId") {
				professionId = __os__.unmarshal_int();
				return true;
			}
			else if (fieldName == "faceId") {
				faceId = __os__.unmarshal_int();
				return true;
			}
			else if (fieldName == "hairId") {
				hairId = __os__.unmarshal_int();
				return true;
			}
			else if (fieldName == "hairColor") {
				hairColor = __os__.unmarshal_int();
				return true;
			}
			else if (fieldName == "roleLevel") {
				roleLevel = __os__.unmarshal_int();
				return true;
			}
			else if (fieldName == "factionName") {
				factionName = __os__.unmarshal_String();
				return true;
			}
			else if (fieldName == "factionId") {
				factionId = __os__.unmarshal_long();
				return true;
			}
			else if (fieldName == "fightingPower") {
				fightingPower = __os__.unmarshal_long();
				return true;
			}
			else if (fieldName == "isOnline") {
				isOnline = __os__.unmarshal_bool();
				return true;
			}
			else if (fieldName == "lastOfflineTime") {
				lastOfflineTime = __os__.unmarshal_long();
				return true;
			}
			else if (fieldName == "vip") {
				vip = __os__.unmarshal_int();
				return true;
			}
			else if (fieldName == "basicHero") {
				// The existing basicHero is passed to unmarshal, and the returned object, cast to
				// GBasicHero, becomes the field value.
				basicHero = (GBasicHero)__os__.unmarshal((MarshalData)basicHero);
				return true;
			}
			else if (fieldName == "voiceId") {
				voiceId = __os__.unmarshal_int();
				return true;
			}
			else if (fieldName == "featureId") {
				featureId = __os__.unmarshal_int();
				return true;
			}
			else if (fieldName == "serverId") {
				serverId = __os__.unmarshal_int();
				return true;
			}
			return false;
		}		
		
		public override StringBuilder AppendTo(StringBuilder sb)
		{
	        sb.Append("{GBasicRoleInfo:{");
			sb.Append("uuid:").Append(uuid);
			// Only the two strings and the nested hero use AppendEx. Numbers and the bool use
			// plain Append, so isOnline shows as True or False.
			sb.Append(",roleName:").AppendEx(roleName);
			sb.Append(",professionId:").Append(professionId);
			sb.Append(",faceId:").Append(faceId);
			sb.Append(",hairId:").Append(hairId);
			sb.Append(",hairColor:").Append(hairColor);
			sb.Append(",roleLevel:").Append(roleLevel);
			sb.Append(",factionName:").AppendEx(factionName);
			sb.Append(",factionId:").Append(factionId);
			sb.Append(",fightingPower:").Append(fightingPower);
			sb.Append(",isOnline:").Append(isOnline);
			sb.Append(",lastOfflineTime:").Append(lastOfflineTime);
			sb.Append(",vip:").Append(vip);
			sb.Append(",basicHero:").AppendEx(basicHero);
			sb.Append(",voiceId:").Append(voiceId);
			sb.Append(",featureId:").Append(featureId);
			sb.Append(",serverId:").Append(serverId);
			// The two closing braces end both the inner field object and the outer type-name
			// wrapper opened by the first Append.
			sb.Append("}}");
			return sb;
		}		
	}
}
