/*
 * Holds ten values and moves each one by name over an OctetsStream under tag 58. The values are an
 * id and name, a level, rank and old_rank, three longs named value, value1 and value2, and an
 * extra id and name. AppendTo prints them in declaration order.
 */
using System;
using LANRAREL.IO;

namespace LANRAREL.Realm
{
    /** @type 58 */
    public class GRank: Common.MarshalData
    {
        public long id = 0;
        public String name = "";
        public int level = 0;
        /// <summary>
        /// rank and old_rank are separate ints. Nothing here derives one from the other; each is
        /// written and read on its own.
        /// </summary>
        public int rank = 0;
        public int old_rank = 0;
        /// <summary>
        /// value, value1 and value2 are all longs, unlike the int rank fields, and are written and
        /// read without change.
        /// </summary>
        public long value = 0;
        public long value1 = 0;
        public long value2 = 0;
        public long extraId = 0;
        public String extraName = "";

        public GRank()
        {
        }

        public override int GetDataType()
        {
            return 58;
        }

        /// <summary>
        /// A whole-string equality test picks the branch, so "value" never matches the "value1" or
        /// "value2" branches.
        /// </summary>
        protected override bool MarshalField(System.String fieldName, LANRAREL.Common.OctetsStream __os__)
        {
            if (fieldName == "id") { __os__.marshal(this.id); return true; }
            else if (fieldName == "name") { __os__.marshal(this.name); return true; }
            else if (fieldName == "level") { __os__.marshal(this.level); return true; }
            else if (fieldName == "rank") { __os__.marshal(this.rank); return true; }
            else if (fieldName == "old_rank") { __os__.marshal(this.old_rank); return true; }
            else if (fieldName == "value") { __os__.marshal(this.value); return true; }
            else if (fieldName == "value1") { __os__.marshal(this.value1); return true; }
            else if (fieldName == "value2") { __os__.marshal(this.value2); return true; }
            else if (fieldName == "extraId") { __os__.marshal(this.extraId); return true; }
            else if (fieldName == "extraName") { __os__.marshal(this.extraName); return true; }
            else return false;
        }

        /// <summary>
        /// Types read are long for id, value, value1, value2 and extraId; String for name and
        /// extraName; and int for level, rank and old_rank. Each must match what MarshalField
        /// writes for that name.
        /// </summary>
        protected override bool UnmarshalField(System.String fieldName, LANRAREL.Common.OctetsStream __os__)
        {
            if (fieldName == "id") { this.id = __os__.unmarshal_long(); return true; }
            else if (fieldName == "name") { this.name = __os__.unmarshal_String(); return true; }
            else if (fieldName == "level") { this.level = __os__.unmarshal_int(); return true; }
            else if (fieldName == "rank") { this.rank = __os__.unmarshal_int(); return true; }
            else if (fieldName == "old_rank") { this.old_rank = __os__.unmarshal_int(); return true; }
            else if (fieldName == "value") { this.value = __os__.unmarshal_long(); return true; }
            else if (fieldName == "value1") { this.value1 = __os__.unmarshal_long(); return true; }
            else if (fieldName == "value2") { this.value2 = __os__.unmarshal_long(); return true; }
            else if (fieldName == "extraId") { this.extraId = __os__.unmarshal_long(); return true; }
            else if (fieldName == "extraName") { this.extraName = __os__.unmarshal_String(); return true; }
            else return false;
        }

        /// <summary>
        /// For example, level 10, rank 3 and old_rank 5 appear as ",level:10,rank:3,old_rank:5,".
        /// Numbers go through Append and the two strings through AppendEx.
        /// </summary>
        public override System.Text.StringBuilder AppendTo(System.Text.StringBuilder sb)
        {
            sb.Append("{GRank:{");
            sb.Append("id:").Append(this.id);
            sb.Append(",name:").AppendEx(this.name);
            sb.Append(",level:").Append(this.level);
            sb.Append(",rank:").Append(this.rank);
            sb.Append(",old_rank:").Append(this.old_rank);
            sb.Append(",value:").Append(this.value);
            sb.Append(",value1:").Append(this.value1);
            sb.Append(",value2:").Append(this.value2);
            sb.Append(",extraId:").Append(this.extraId);
            sb.Append(",extraName:").AppendEx(this.extraName);
            sb.Append("}}");
            return sb;
        }
    }
}
