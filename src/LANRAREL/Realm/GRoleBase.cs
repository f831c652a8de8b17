/*
 * Holds thirteen values for a role and moves them one named field at a time over an OctetsStream
 * under tag 2. The values are an id and name, three cash ints, two times, a phone number, vip and
 * vip_exp, an online day count and two flags. It is the only type here with bool fields, read back
 * through unmarshal_bool. AppendTo prints all thirteen in declaration order.
 */
using System;
using LANRAREL.IO;

namespace LANRAREL.Realm
{
    /** @type 2 */
    public class GRoleBase: Common.MarshalData
    {
        public long roleid = 0;
        public String rolename = "";
        /// <summary>
        /// cash, cash_add and cash_status are three independent ints. Nothing here keeps them
        /// consistent or adds one to another.
        /// </summary>
        public int cash = 0;
        public int cash_add = 0;
        public int cash_status = 0;
        /// <summary>
        /// Both times are longs stored without change. Their unit is not set by this code.
        /// </summary>
        public long last_login_time = 0;
        public long create_time = 0;
        /// <summary>
        /// Held as a string, so it keeps whatever text it is given, including leading zeros or a
        /// plus sign.
        /// </summary>
        public String phoneNumber = "";
        public int vip = 0;
        public int vip_exp = 0;
        /// <summary>
        /// Marshalled as a bool and read back with unmarshal_bool. is_gm is handled the same way.
        /// </summary>
        public bool is_show_vip = false;
        public int online_day_count = 0;
        public bool is_gm = false;

        public GRoleBase()
        {
        }

        public override int GetDataType()
        {
            return 2;
        }

        /// <summary>
        /// Uses the all-lowercase "roleid" key, like GPlayer. Each of the thirteen names writes one
        /// value and returns true.
        /// </summary>
        protected override bool MarshalField(System.String fieldName, LANRAREL.Common.OctetsStream __os__)
        {
            if (fieldName == "roleid") { __os__.marshal(this.roleid); return true; }
            else if (fieldName == "rolename") { __os__.marshal(this.rolename); return true; }
            else if (fieldName == "cash") { __os__.marshal(this.cash); return true; }
            else if (fieldName == "cash_add") { __os__.marshal(this.cash_add); return true; }
            else if (fieldName == "cash_status") { __os__.marshal(this.cash_status); return true; }
            else if (fieldName == "last_login_time") { __os__.marshal(this.last_login_time); return true; }
            else if (fieldName == "create_time") { __os__.marshal(this.create_time); return true; }
            else if (fieldName == "phoneNumber") { __os__.marshal(this.phoneNumber); return true; }
            else if (fieldName == "vip") { __os__.marshal(this.vip); return true; }
            else if (fieldName == "vip_exp") { __os__.marshal(this.vip_exp); return true; }
            else if (fieldName == "is_show_vip") { __os__.marshal(this.is_show_vip); return true; }
            else if (fieldName == "online_day_count") { __os__.marshal(this.online_day_count); return true; }
            else if (fieldName == "is_gm") { __os__.marshal(this.is_gm); return true; }
            else return false;
        }

        /// <summary>
        /// Reads long for roleid and the two times, String for rolename and phoneNumber, bool for
        /// is_show_vip and is_gm, and int for the rest. An unknown name returns false with the
        /// record unchanged.
        /// </summary>
        protected override bool UnmarshalField(System.String fieldName, LANRAREL.Common.OctetsStream __os__)
        {
            if (fieldName == "roleid") { this.roleid = __os__.unmarshal_long(); return true; }
            else if (fieldName == "rolename") { this.rolename = __os__.unmarshal_String(); return true; }
            else if (fieldName == "cash") { this.cash = __os__.unmarshal_int(); return true; }
            else if (fieldName == "cash_add") { this.cash_add = __os__.unmarshal_int(); return true; }
            else if (fieldName == "cash_status") { this.cash_status = __os__.unmarshal_int(); return true; }
            else if (fieldName == "last_login_time") { this.last_login_time = __os__.unmarshal_long(); return true; }
            else if (fieldName == "create_time") { this.create_time = __os__.unmarshal_long(); return true; }
            else if (fieldName == "phoneNumber") { this.phoneNumber = __os__.unmarshal_String(); return true; }
            else if (fieldName == "vip") { this.vip = __os__.unmarshal_int(); return true; }
            else if (fieldName == "vip_exp") { this.vip_exp = __os__.unmarshal_int(); return true; }
            else if (fieldName == "is_show_vip") { this.is_show_vip = __os__.unmarshal_bool(); return true; }
            else if (fieldName == "online_day_count") { this.online_day_count = __os__.unmarshal_int(); return true; }
            else if (fieldName == "is_gm") { this.is_gm = __os__.unmarshal_bool(); return true; }
            else return false;
        }

        public override System.Text.StringBuilder AppendTo(System.Text.StringBuilder sb)
        {
            sb.Append("{GRoleBase:{");
            sb.Append("roleid:").Append(this.roleid);
            sb.Append(",rolename:").AppendEx(this.rolename);
            sb.Append(",cash:").Append(this.cash);
            sb.Append(",cash_add:").Append(this.cash_add);
            sb.Append(",cash_status:").Append(this.cash_status);
            sb.Append(",last_login_time:").Append(this.last_login_time);
            sb.Append(",create_time:").Append(this.create_time);
            sb.Append(",phoneNumber:").AppendEx(this.phoneNumber);
            sb.Append(",vip:").Append(this.vip);
            sb.Append(",vip_exp:").Append(this.vip_exp);
            // StringBuilder.Append(bool) writes "True" or "False", so a role with both flags unset
            // prints ",is_show_vip:False" and ends ",is_gm:False}}".
            sb.Append(",is_show_vip:").Append(this.is_show_vip);
            sb.Append(",online_day_count:").Append(this.online_day_count);
            sb.Append(",is_gm:").Append(this.is_gm);
            sb.Append("}}");
            return sb;
        }
    }
}
