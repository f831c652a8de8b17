/*
 * Pairs a GBasicRoleInfo with a long application time and converts both to and from an
 * OctetsStream by field name, while AppendTo renders both as text.
 */
using LANRAREL.Common;
using LANRAREL.IO;

namespace LANRAREL.Realm
{

    // 好友邀请
    public class GFriendApplicant : LANRAREL.Common.MarshalData
    {
        public GBasicRoleInfo roleInfo = new GBasicRoleInfo(); // 好友的角色信息
        public long applyTime = 0; // 申请时间

        public GFriendApplicant() { }


        public override int GetDataType()
        {
            // Fixed code for this type, different from every other code returned in this document.
            return 0x4c;
        }


        protected override bool MarshalField(string fieldName, OctetsStream __os__)
        {
            if ("roleInfo" == fieldName)
            {
                __os__.marshal(roleInfo);
                return true;
            }
            else if ("applyTime" == fieldName)
            {
                __os__.marshal(applyTime);
                return true;
            }
            else
            {
                // Any name other than roleInfo or applyTime writes nothing and returns false.
                return false;
            }
        }


        protected override bool UnmarshalField(string fieldName, OctetsStream __os__)
        {
            if ("roleInfo" == fieldName)
            {
                // The existing roleInfo is passed in, and the returned object, cast back, becomes
                // the field's value.
                roleInfo = (GBasicRoleInfo)__os__.unmarshal(roleInfo);
                return true;
            }
            else if ("applyTime" == fieldName)
            {
                applyTime = __os__.unmarshal_long();
                return true;
            }
            else
            {
                // An unknown name reads nothing.
                return false;
            }
        }


        /// <summary>
        /// Renders roleInfo through AppendEx and applyTime as a plain number, then returns the same
        /// builder.
        /// </summary>
        override public System.Text.StringBuilder AppendTo(System.Text.StringBuilder sb)
        {
            sb.Append("{GFriendApplicant:{");
            sb.Append("roleInfo:").AppendEx(roleInfo);
            sb.Append(",applyTime:").Append(applyTime);
            sb.Append("}}");
            return sb;
        }

    }

}
