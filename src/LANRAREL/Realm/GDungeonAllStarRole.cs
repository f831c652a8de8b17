/*
 * Pairs two long values, create_time and expend_time, with a nested GSimpleRoleInfo, and
 * serialises them by field name through an OctetsStream. The longs use marshal and unmarshal_long.
 * The nested record goes through the generic unmarshal with the current instance passed in.
 * Unrecognised names return false. AppendTo prints all three fields, the nested one through
 * AppendEx.
 */
using System.Text;
using LANRAREL.Common;
using LANRAREL.IO;
namespace LANRAREL.Realm
{
    public class GDungeonAllStarRole : MarshalData
    {
        public long create_time = 0L;
        public long expend_time = 0L;
        /// <summary>
        /// Non-null at construction. UnmarshalField passes it to unmarshal and stores the returned
        /// object in its place.
        /// </summary>
        public GSimpleRoleInfo info = new GSimpleRoleInfo();
        public GDungeonAllStarRole()
        {
        }
        public override int GetDataType()
        {
            return 50;
        }
        protected override bool MarshalField(string fieldName, OctetsStream __os__)
        {
            if (fieldName == "create_time")
            {
                __os__.marshal(create_time);
                return true;
            }
            else if (fieldName == "expend_time")
            {
                __os__.marshal(expend_time);
                return true;
            }
            else if (fieldName == "info")
            {
                __os__.marshal(info);
                return true;
            }
            return false;
        }
        /// <summary>
        /// Each branch reads the same type its MarshalField counterpart wrote: long for both times
        /// and the generic unmarshal for info.
        /// </summary>
        protected override bool UnmarshalField(string fieldName, OctetsStream __os__)
        {
            if (fieldName == "create_time")
            {
                create_time = __os__.unmarshal_long();
                return true;
            }
            else if (fieldName == "expend_time")
            {
                expend_time = __os__.unmarshal_long();
                return true;
            }
            else if (fieldName == "info")
            {
                info = (GSimpleRoleInfo)__os__.unmarshal(info);
                return true;
            }
            return false;
        }
        public override StringBuilder AppendTo(StringBuilder sb)
        {

            sb.Append("{GDungeonAllStarRole:{");
            sb.Append("create_time:").Append(create_time);
            sb.Append(",expend_time:").Append(expend_time);
            sb.Append(",info:").AppendEx(info);
            sb.Append("}}");
            return sb;
        }
    }
}
