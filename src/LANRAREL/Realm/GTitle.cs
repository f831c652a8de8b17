/*
 * Holds five fields: a long id, an int titleId, the bool isPermanent, the long titleEndTime and
 * the bool isUsed. It marshals or unmarshals whichever one is named in each call on an
 * OctetsStream. AppendTo prints all five in declaration order.
 */
using System.Text;
using LANRAREL.Common;
using LANRAREL.IO;

namespace LANRAREL.Realm
{
    public class GTitle : MarshalData
    {
        public long id = (long)0;
        public int titleId = 0;
        public bool isPermanent = false;
        /// <summary>
        /// Stored as a raw long; nothing in this class converts it or checks it against
        /// isPermanent.
        /// </summary>
        public long titleEndTime = (long)0;
        public bool isUsed = false;
        public GTitle()
        {
        }

        public override int GetDataType()
        {
            return 9;
        }

        /// <summary>
        /// Writes only the one named field per call. Longs, ints and bools each go through the
        /// stream's marshal overload for that type.
        /// </summary>
        protected override bool MarshalField( string fieldName, OctetsStream __os__)
        {
            if (fieldName == "id")
            {
                __os__.marshal( id);
                return true;
            }
            if (fieldName == "titleId")
            {
                __os__.marshal( titleId);
                return true;
            }
            if (fieldName == "isPermanent")
            {
                __os__.marshal( isPermanent);
                return true;
            }
            if (fieldName == "titleEndTime")
            {
                __os__.marshal( titleEndTime);
                return true;
            }
            if (fieldName == "isUsed")
            {
                __os__.marshal( isUsed);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Each name must be read with the unmarshal call matching its write: long for id and
        /// titleEndTime, int for titleId, bool for the two flags.
        /// </summary>
        protected override bool UnmarshalField(string fieldName, OctetsStream __os__)
        {
            if (fieldName == "id")
            {
                id = __os__.unmarshal_long();
                return true;
            }
            if (fieldName == "titleId")
            {
                titleId = __os__.unmarshal_int();
                return true;
            }
            if (fieldName == "isPermanent")
            {
                isPermanent = __os__.unmarshal_bool();
                return true;
            }
            if (fieldName == "titleEndTime")
            {
                titleEndTime = __os__.unmarshal_long();
                return true;
            }
            if (fieldName == "isUsed")
            {
                isUsed = __os__.unmarshal_bool();
                return true;
            }
            return false;
        }

        public override StringBuilder AppendTo( StringBuilder sb)
        {
            // With id 4, titleId 12, isPermanent true, titleEndTime 0 and isUsed false this
            // produces {GTitle:{id:4,titleId:12,isPermanent:True,titleEndTime:0,isUsed:False}}.
            sb.Append("{GTitle:{");
            sb.Append("id:").Append(id);
            sb.Append(",titleId:").Append(titleId);
            sb.Append(",isPermanent:").Append(isPermanent);
            sb.Append(",titleEndTime:").Append(titleEndTime);
            sb.Append(",isUsed:").Append(isUsed);
            sb.Append("}}");
            return sb;
        }
    }
}
