/*
 * Request holding two ints, activityId and id, each written and read by field name, with AppendTo
 * rendering both as text.
 */
using LANRAREL.Common;
using LANRAREL.IO;

namespace LANRAREL.Realm
{

    public class GFestivalSingleDungeonRequest : LANRAREL.Common.MarshalData
    {
        public int activityId = 0;
        public int id = 0;

        public GFestivalSingleDungeonRequest() { }


        public override int GetDataType()
        {
            // Fixed code for this type, different from every other code returned in this document.
            return 0xe8;
        }


        protected override bool MarshalField(string fieldName, OctetsStream __os__)
        {
            // Each name maps to one int write; names are matched exactly and case-sensitively.
            if ("activityId" == fieldName)
            {
                __os__.marshal(activityId);
                return true;
            }
            else if ("id" == fieldName)
            {
                __os__.marshal(id);
                return true;
            }
            else
            {
                // Unknown names write nothing and report false.
                return false;
            }
        }


        protected override bool UnmarshalField(string fieldName, OctetsStream __os__)
        {
            // Each branch reads exactly one int, matching the int that MarshalField writes for the
            // same name.
            if ("activityId" == fieldName)
            {
                activityId = __os__.unmarshal_int();
                return true;
            }
            else if ("id" == fieldName)
            {
                id = __os__.unmarshal_int();
                return true;
            }
            else
            {
                // An unrecognised name consumes no bytes.
                return false;
            }
        }


        /// <summary>
        /// For example, activityId 5 and id 12 produce
        /// {GFestivalSingleDungeonRequest:{activityId:5,id:12}}, and the same builder is returned.
        /// </summary>
        override public System.Text.StringBuilder AppendTo(System.Text.StringBuilder sb)
        {
            sb.Append("{GFestivalSingleDungeonRequest:{");
            sb.Append("activityId:").Append(activityId);
            sb.Append(",id:").Append(id);
            sb.Append("}}");
            return sb;
        }

    }

}
