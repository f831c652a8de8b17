/*
 * Holds one player's record and converts it to and from an OctetsStream one named field at a time.
 * The record covers role id, career, sex, body, name, level, faction, scene, position, pet and
 * several ids. MarshalField writes, and UnmarshalField reads, the single field whose name it is
 * given, and returns false for a name outside its eighteen. The caller supplies the names and
 * their order. GetDataType reports tag 62, and AppendTo renders every field as text in declaration
 * order.
 */
using System;
using LANRAREL.IO;

namespace LANRAREL.Realm
{
    /** @type 62 */
    public class GPlayer: Common.MarshalData
    {
        /// <summary>
        /// Carried on the stream as a long. Its key is the all-lowercase "roleid", while
        /// GPlayerInfo spells its id "roleId".
        /// </summary>
        public long roleid = 0;
        public int career = 0;
        /// <summary>
        /// The only byte-sized field here. UnmarshalField reads it with unmarshal_byte, so changing
        /// its type means changing both the write and the read side.
        /// </summary>
        public byte sex = 0;
        /// <summary>
        /// Starts as a fresh instance rather than null, so a new GPlayer already has a body object
        /// to write and print.
        /// </summary>
        public GRoleSurface body = new GRoleSurface();
        /// <summary>
        /// Defaults to an empty string, not null. AppendTo formats it with AppendEx rather than
        /// Append.
        /// </summary>
        public String rolename = "";
        public int level = 0;
        public int mainHeroId = 0;
        public int change_npc_id = 0;
        public int titleId = 0;
        public int up_star = 0;
        public int vipLevel = 0;
        public long factionId = 0;
        public String factionName = "";
        public int status = 0;
        public int sceneId = 0;
        /// <summary>
        /// Nested GPosition, the same type GPlayerPosition embeds. It is replaced on unmarshal by
        /// whatever object the stream returns.
        /// </summary>
        public GPosition position = new GPosition();
        public int featureId = 0;
        public GPetSimpleInfo pet = new GPetSimpleInfo();

        public GPlayer()
        {
        }

        public override int GetDataType()
        {
            return 62;
        }

        /// <summary>
        /// Writes only the field whose name matches and returns true. For any other name it returns
        /// false and writes nothing. Matching is exact, case-sensitive string equality, so "roleId"
        /// falls through to false here.
        /// </summary>
        protected override bool MarshalField(System.String fieldName, LANRAREL.Common.OctetsStream __os__)
        {
            if (fieldName == "roleid") { __os__.marshal(this.roleid); return true; }
            else if (fieldName == "career") { __os__.marshal(this.career); return true; }
            else if (fieldName == "sex") { __os__.marshal(this.sex); return true; }
            else if (fieldName == "body") { __os__.marshal(this.body); return true; }
            else if (fieldName == "rolename") { __os__.marshal(this.rolename); return true; }
            else if (fieldName == "level") { __os__.marshal(this.level); return true; }
            else if (fieldName == "mainHeroId") { __os__.marshal(this.mainHeroId); return true; }
            else if (fieldName == "change_npc_id") { __os__.marshal(this.change_npc_id); return true; }
            else if (fieldName == "titleId") { __os__.marshal(this.titleId); return true; }
            else if (fieldName == "up_star") { __os__.marshal(this.up_star); return true; }
            else if (fieldName == "vipLevel") { __os__.marshal(this.vipLevel); return true; }
            else if (fieldName == "factionId") { __os__.marshal(this.factionId); return true; }
            else if (fieldName == "factionName") { __os__.marshal(this.factionName); return true; }
            else if (fieldName == "status") { __os__.marshal(this.status); return true; }
            else if (fieldName == "sceneId") { __os__.marshal(this.sceneId); return true; }
            else if (fieldName == "position") { __os__.marshal(this.position); return true; }
            else if (fieldName == "featureId") { __os__.marshal(this.featureId); return true; }
            else if (fieldName == "pet") { __os__.marshal(this.pet); return true; }
            else return false;
        }

        /// <summary>
        /// Reverses MarshalField one name at a time. Each branch must read the kind of value its
        /// counterpart writes: long for roleid and factionId, byte for sex, String for rolename and
        /// factionName, nested objects for body, position and pet, and int for the rest. An unknown
        /// name returns false and leaves the object untouched.
        /// </summary>
        protected override bool UnmarshalField(System.String fieldName, LANRAREL.Common.OctetsStream __os__)
        {
            // For body, position and pet, the current instance is handed to unmarshal and the
            // returned object, cast back, replaces the field. A different type coming back makes
            // the cast throw InvalidCastException.
            if (fieldName == "roleid") { this.roleid = __os__.unmarshal_long(); return true; }
            else if (fieldName == "career") { this.career = __os__.unmarshal_int(); return true; }
            else if (fieldName == "sex") { this.sex = __os__.unmarshal_byte(); return true; }
            else if (fieldName == "body") { this.body = (GRoleSurface)__os__.unmarshal(this.body); return true; }
            else if (fieldName == "rolename") { this.rolename = __os__.unmarshal_String(); return true; }
            else if (fieldName == "level") { this.level = __os__.unmarshal_int(); return true; }
            else if (fieldName == "mainHeroId") { this.mainHeroId = __os__.unmarshal_int(); return true; }
            else if (fieldName == "change_npc_id") { this.change_npc_id = __os__.unmarshal_int(); return true; }
            else if (fieldName == "titleId") { this.titleId = __os__.unmarshal_int(); return true; }
            else if (fieldName == "up_star") { this.up_star = __os__.unmarshal_int(); return true; }
            else if (fieldName == "vipLevel") { this.vipLevel = __os__.unmarshal_int(); return true; }
            else if (fieldName == "factionId") { this.factionId = __os__.unmarshal_long(); return true; }
            else if (fieldName == "factionName") { this.factionName = __os__.unmarshal_String(); return true; }
            else if (fieldName == "status") { this.status = __os__.unmarshal_int(); return true; }
            else if (fieldName == "sceneId") { this.sceneId = __os__.unmarshal_int(); return true; }
            else if (fieldName == "position") { this.position = (GPosition)__os__.unmarshal(this.position); return true; }
            else if (fieldName == "featureId") { this.featureId = __os__.unmarshal_int(); return true; }
            else if (fieldName == "pet") { this.pet = (GPetSimpleInfo)__os__.unmarshal(this.pet); return true; }
            else return false;
        }

        /// <summary>
        /// Builds "{GPlayer:{...}}" with fields in declaration order. For example, roleid 5 and
        /// career 2 start the text "{GPlayer:{roleid:5,career:2,". The builder passed in is
        /// returned so calls can chain.
        /// </summary>
        public override System.Text.StringBuilder AppendTo(System.Text.StringBuilder sb)
        {
            sb.Append("{GPlayer:{");
            sb.Append("roleid:").Append(this.roleid);
            sb.Append(",career:").Append(this.career);
            // sex is a byte, so Append writes its number, for example 1, not a character.
            sb.Append(",sex:").Append(this.sex);
            // Nested objects and strings go through AppendEx, while the numeric fields use
            // StringBuilder.Append directly.
            sb.Append(",body:").AppendEx(this.body);
            sb.Append(",rolename:").AppendEx(this.rolename);
            sb.Append(",level:").Append(this.level);
            sb.Append(",mainHeroId:").Append(this.mainHeroId);
            sb.Append(",change_npc_id:").Append(this.change_npc_id);
            sb.Append(",titleId:").Append(this.titleId);
            sb.Append(",up_star:").Append(this.up_star);
            sb.Append(",vipLevel:").Append(this.vipLevel);
            sb.Append(",factionId:").Append(this.factionId);
            sb.Append(",factionName:").AppendEx(this.factionName);
            sb.Append(",status:").Append(this.status);
            sb.Append(",sceneId:").Append(this.sceneId);
            sb.Append(",position:").AppendEx(this.position);
            sb.Append(",featureId:").Append(this.featureId);
            sb.Append(",pet:").AppendEx(this.pet);
            sb.Append("}}");
            return sb;
        }
    }
}
