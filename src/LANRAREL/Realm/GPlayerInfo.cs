/*
 * Carries a subset of a player's record over an OctetsStream, one named field at a time. It holds
 * the GPlayer fields minus career, sex, body, status, sceneId and position. MarshalField and
 * UnmarshalField each handle the same twelve names and return false for any other. AppendTo prints
 * the same fields in the same order, and GetDataType gives tag 64.
 */
using System;
using LANRAREL.IO;

namespace LANRAREL.Realm
{
    /** @type 64 */
    public class GPlayerInfo: Common.MarshalData
    {
        /// <summary>
        /// Keyed as "roleId" with a capital I, so a caller reusing GPlayer's "roleid" gets false
        /// from both field methods.
        /// </summary>
        public long roleId = 0;
        public String rolename = "";
        public int level = 0;
        public int mainHeroId = 0;
        public int change_npc_id = 0;
        public int titleId = 0;
        public int up_star = 0;
        public int vipLevel = 0;
        public long factionId = 0;
        public String factionName = "";
        public int featureId = 0;
        /// <summary>
        /// Starts as an empty GPetSimpleInfo, so a fresh record still has a pet object to write and
        /// print.
        /// </summary>
        public GPetSimpleInfo pet = new GPetSimpleInfo();

        public GPlayerInfo()
        {
        }

        public override int GetDataType()
        {
            return 64;
        }

        /// <summary>
        /// Writes the one matching field and returns true. Names outside the twelve return false
        /// with nothing written, including names valid on GPlayer such as "sceneId".
        /// </summary>
        protected override bool MarshalField(System.String fieldName, LANRAREL.Common.OctetsStream __os__)
        {
            if (fieldName == "roleId") { __os__.marshal(this.roleId); return true; }
            else if (fieldName == "rolename") { __os__.marshal(this.rolename); return true; }
            else if (fieldName == "level") { __os__.marshal(this.level); return true; }
            else if (fieldName == "mainHeroId") { __os__.marshal(this.mainHeroId); return true; }
            else if (fieldName == "change_npc_id") { __os__.marshal(this.change_npc_id); return true; }
            else if (fieldName == "titleId") { __os__.marshal(this.titleId); return true; }
            else if (fieldName == "up_star") { __os__.marshal(this.up_star); return true; }
            else if (fieldName == "vipLevel") { __os__.marshal(this.vipLevel); return true; }
            else if (fieldName == "factionId") { __os__.marshal(this.factionId); return true; }
            else if (fieldName == "factionName") { __os__.marshal(this.factionName); return true; }
            else if (fieldName == "featureId") { __os__.marshal(this.featureId); return true; }
            else if (fieldName == "pet") { __os__.marshal(this.pet); return true; }
            else return false;
        }

        /// <summary>
        /// Reads back what MarshalField writes for the same name: long for roleId and factionId,
        /// String for rolename and factionName, a GPetSimpleInfo for pet, and int otherwise. The
        /// pet branch hands the current instance to unmarshal and keeps the cast result.
        /// </summary>
        protected override bool UnmarshalField(System.String fieldName, LANRAREL.Common.OctetsStream __os__)
        {
            if (fieldName == "roleId") { this.roleId = __os__.unmarshal_long(); return true; }
            else if (fieldName == "rolename") { this.rolename = __os__.unmarshal_String(); return true; }
            else if (fieldName == "level") { this.level = __os__.unmarshal_int(); return true; }
            else if (fieldName == "mainHeroId") { this.mainHeroId = __os__.unmarshal_int(); return true; }
            else if (fieldName == "change_npc_id") { this.change_npc_id = __os__.unmarshal_int(); return true; }
            else if (fieldName == "titleId") { this.titleId = __os__.unmarshal_int(); return true; }
            else if (fieldName == "up_star") { this.up_star = __os__.unmarshal_int(); return true; }
            else if (fieldName == "vipLevel") { this.vipLevel = __os__.unmarshal_int(); return true; }
            else if (fieldName == "factionId") { this.factionId = __os__.unmarshal_long(); return true; }
            else if (fieldName == "factionName") { this.factionName = __os__.unmarshal_String(); return true; }
            else if (fieldName == "featureId") { this.featureId = __os__.unmarshal_int(); return true; }
            else if (fieldName == "pet") { this.pet = (GPetSimpleInfo)__os__.unmarshal(this.pet); return true; }
            else return false;
        }

        /// <summary>
        /// Produces text such as "{GPlayerInfo:{roleId:7,rolename:" followed by the AppendEx form
        /// of the name and the remaining fields, closed by "}}". Only the two strings and pet go
        /// through AppendEx.
        /// </summary>
        public override System.Text.StringBuilder AppendTo(System.Text.StringBuilder sb)
        {
            sb.Append("{GPlayerInfo:{");
            sb.Append("roleId:").Append(this.roleId);
            sb.Append(",rolename:").AppendEx(this.rolename);
            sb.Append(",level:").Append(this.level);
            sb.Append(",mainHeroId:").Append(this.mainHeroId);
            sb.Append(",change_npc_id:").Append(this.change_npc_id);
            sb.Append(",titleId:").Append(this.titleId);
            sb.Append(",up_star:").Append(this.up_star);
            sb.Append(",vipLevel:").Append(this.vipLevel);
            sb.Append(",factionId:").Append(this.factionId);
            sb.Append(",factionName:").AppendEx(this.factionName);
            sb.Append(",featureId:").Append(this.featureId);
            sb.Append(",pet:").AppendEx(this.pet);
            sb.Append("}}");
            return sb;
        }
    }
}
