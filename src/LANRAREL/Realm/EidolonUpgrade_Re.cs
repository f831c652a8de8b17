/*
 * Carries an upgrade reply made of two ints, star and level, and a nested GCostOrBonusResult. Each
 * field is encoded or decoded by name through OctetsStream, and AppendTo renders all of them with
 * type and serial for logs.
 */
using System.Text;
using LANRAREL.Common;
using LANRAREL.IO;

namespace LANRAREL.Realm
{
    public class EidolonUpgrade_Re : Protocol
    {
        public const int PROTOCOL_TYPE = 10305;
        public int star = 0;
        public int level = 0;
        public GCostOrBonusResult result = new GCostOrBonusResult();
        /// <summary>
        /// The first base argument repeats PROTOCOL_TYPE 10305, so changing one means changing the
        /// other.
        /// </summary>
        public EidolonUpgrade_Re() : base(10305, 1024) {}
        /// <summary>
        /// Handles only the three known names and returns false for any other. The cast to
        /// MarshalData selects the nested-object overload of marshal.
        /// </summary>
        protected override bool MarshalField(string fieldName, OctetsStream __os__)
        {
            if (fieldName == "star") {
                __os__.marshal(star);
                return true;
            }
            if (fieldName == "level") {
                __os__.marshal(level);
                return true;
            }
            if (fieldName == "result") {
                __os__.marshal((MarshalData)result);
                return true;
            }
            return false;
        }
        /// <summary>
        /// Mirrors MarshalField name for name. result is replaced by the cast return value of
        /// unmarshal.
        /// </summary>
        protected override bool UnmarshalField(string fieldName, OctetsStream __os__)
        {
            if (fieldName == "star") {
                star = __os__.unmarshal_int();
                return true;
            }
            if (fieldName == "level") {
                level = __os__.unmarshal_int();
                return true;
            }
            if (fieldName == "result") {
                result = (GCostOrBonusResult)__os__.unmarshal(result);
                return true;
            }
            return false;
        }
        /// <summary>
        /// For star 3 and level 40 this prints
        /// {EidolonUpgrade_Re:{type:10305,serial:S,star:3,level:40,result:...}}.
        /// </summary>
        public override StringBuilder AppendTo(StringBuilder sb)
        {
            sb.Append("{EidolonUpgrade_Re:{");
            sb.Append("type:").Append(GetProtocolType());
            sb.Append(",serial:").Append(GetSerial());
            sb.Append(",star:").Append(star);
            sb.Append(",level:").Append(level);
            sb.Append(",result:").AppendEx(result);
            sb.Append("}}");
            return sb;
        }
    }
}
