/*
 * Holds three ints, x, y and z, and serializes each by its one-letter name over an OctetsStream
 * under tag 61. GPlayer and GPlayerPosition embed it as a nested object.
 */
using System;

namespace LANRAREL.Realm
{
    /** @type 61 */
    public class GPosition: Common.MarshalData
    {
        public int x = 0;
        public int y = 0;
        public int z = 0;

        public GPosition()
        {
        }

        public override int GetDataType()
        {
            return 61;
        }

        /// <summary>
        /// Keys are single lowercase letters, so "X" or any other name returns false.
        /// </summary>
        protected override bool MarshalField(System.String fieldName, LANRAREL.Common.OctetsStream __os__)
        {
            if (fieldName == "x") { __os__.marshal(this.x); return true; }
            else if (fieldName == "y") { __os__.marshal(this.y); return true; }
            else if (fieldName == "z") { __os__.marshal(this.z); return true; }
            else return false;
        }

        /// <summary>
        /// Each of the three names reads one int. There is no range check, so any int value is
        /// accepted.
        /// </summary>
        protected override bool UnmarshalField(System.String fieldName, LANRAREL.Common.OctetsStream __os__)
        {
            if (fieldName == "x") { this.x = __os__.unmarshal_int(); return true; }
            else if (fieldName == "y") { this.y = __os__.unmarshal_int(); return true; }
            else if (fieldName == "z") { this.z = __os__.unmarshal_int(); return true; }
            else return false;
        }

        /// <summary>
        /// x=1, y=-2, z=3 prints "{GPosition:{x:1,y:-2,z:3}}".
        /// </summary>
        public override System.Text.StringBuilder AppendTo(System.Text.StringBuilder sb)
        {
            sb.Append("{GPosition:{");
            sb.Append("x:").Append(this.x);
            sb.Append(",y:").Append(this.y);
            sb.Append(",z:").Append(this.z);
            sb.Append("}}");
            return sb;
        }
    }
}
