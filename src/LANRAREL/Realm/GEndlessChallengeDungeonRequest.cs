/*
 * Carries one int, floorId, which is written to and read from an OctetsStream only when the
 * requested field name is floorId. Any other name returns false. AppendTo prints
 * {GEndlessChallengeDungeonRequest:{floorId:..}}.
 */
using System.Text;
using LANRAREL.Common;
using LANRAREL.IO;
namespace LANRAREL.Realm
{
    public class GEndlessChallengeDungeonRequest : MarshalData
    {
        public int floorId = 0;
        public GEndlessChallengeDungeonRequest()
        {
        }
        public override int GetDataType()
        {
            return 220;
        }
        protected override bool MarshalField(string fieldName, OctetsStream __os__)
        {
            if (fieldName == "floorId")
            {
                __os__.marshal(floorId);
                return true;
            }
            return false;
        }
        /// <summary>
        /// Only floorId is recognised. The int read pairs with the int write in MarshalField, and
        /// other names leave floorId unchanged.
        /// </summary>
        protected override bool UnmarshalField(string fieldName, OctetsStream __os__)
        {
            if (fieldName == "floorId")
            {
                floorId = __os__.unmarshal_int();
                return true;
            }
            return false;
        }
        public override StringBuilder AppendTo(StringBuilder sb)
        {

            sb.Append("{GEndlessChallengeDungeonRequest:{");
            sb.Append("floorId:").Append(floorId);
            sb.Append("}}");
            return sb;
        }
    }
}
