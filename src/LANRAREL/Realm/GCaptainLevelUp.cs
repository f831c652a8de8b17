/*
 * Carries an item id and a count as two ints, written to or read from an OctetsStream by field
 * name and printed as {GCaptainLevelUp:{itemId:..,count:..}}.
 */
using System.Text;
using LANRAREL.Common;
using LANRAREL.IO;

namespace LANRAREL.Realm
{
    public class GCaptainLevelUp : MarshalData
    {
        public GCaptainLevelUp()
		{
		}
        public override int GetDataType() { return 40; }

        public  int itemId = 0;
        public  int count = 0;

        protected override bool MarshalField(string fieldName, OctetsStream __os__)
        {
            if (fieldName == "itemId")
            {
                __os__.marshal(itemId);
                return true;
            }
            if (fieldName == "count")
            {
                __os__.marshal(count);
                return true;
            }
            return false;
        }
        /// <summary>
        /// Both fields are read with unmarshal_int, matching the int writes in MarshalField. Any
        /// other name returns false and reads nothing.
        /// </summary>
        protected override bool UnmarshalField(string fieldName, OctetsStream __os__)
        {
            if (fieldName == "itemId")
            {
                this.itemId = __os__.unmarshal_int();
                return true;
            }
            if (fieldName == "count")
            {
                this.count = __os__.unmarshal_int();
                return true;
            }
            return false;
        }
        public override StringBuilder AppendTo(StringBuilder sb)
        {
            sb.Append("{GCaptainLevelUp:{");
            sb.Append("itemId:");
            sb.Append(itemId);
            sb.Append(",count:");
            sb.Append(count);
            sb.Append("}}");
            return sb;
        }
	}
}
