/*
 * Holds two 64-bit values and moves them between the object and an OctetsStream one named field at
 * a time. MarshalField writes the field whose name matches exactly, and UnmarshalField reads it
 * back with the long reader. AppendTo renders both values as text. A name it does not know returns
 * false in either direction, so the caller can handle it.
 */
using System;
using System.Text;
using LANRAREL.Common;
using LANRAREL.IO;
namespace LANRAREL.Realm
{
    public class GRoleFactionApplyRecord : MarshalData
    {
        public long time = 0L;
        public long factionid = 0L;

        public GRoleFactionApplyRecord ()
        {
        }

        /// <summary>
        /// Fixed type code for this record. It differs from the codes of the other records in this
        /// document.
        /// </summary>
        public override int GetDataType () { return 87; }
        protected override bool MarshalField (string fieldName, OctetsStream __os__)
        { 
            if (fieldName.Equals("time", StringComparison.Ordinal)) 
            {
                __os__.marshal(time);
                return true;
            }
            else if (fieldName.Equals("factionid", StringComparison.Ordinal)) 
            {
                __os__.marshal(factionid);
                return true;
            }
            return false;
        }

        protected override bool UnmarshalField(string fieldName, OctetsStream __os__)
        { 
            if (fieldName.Equals("time", StringComparison.Ordinal)) 
            {
                time = __os__.unmarshal_long();
                return true;
            }
            else if (fieldName.Equals("factionid", StringComparison.Ordinal)) 
            {
                factionid = __os__.unmarshal_long();
                return true;
            }
            return false;
        }

        /// <summary>
        /// Produces text such as {GRoleFactionApplyRecord:{time:5,factionid:9}} and returns the
        /// same builder, so calls can be chained.
        /// </summary>
        public override StringBuilder AppendTo(StringBuilder sb)
        {
            sb.Append("{GRoleFactionApplyRecord:{");
                sb.Append("time:").Append(time);
                sb.Append(",factionid:").Append(factionid);
            sb.Append("}}");
            return sb;
        }
    }
}
