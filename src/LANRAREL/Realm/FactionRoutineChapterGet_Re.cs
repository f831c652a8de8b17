/*
 * Reply carrying eleven fields: four ints for chapter numbers, challenge value and difficulty,
 * five longs for the three times, the setting role id and the version, and one string for the
 * setting role name. MarshalField and UnmarshalField each dispatch on the same eleven names, and
 * every field's write and read use the same width. AppendTo prints all eleven in declaration
 * order. No field is checked against another here, so a current_chapter above max_chapter, or an
 * end_time before start_time, passes through unchanged.
 */
using LANRAREL.IO;
using LANRAREL.Common;
namespace LANRAREL.Realm
{
    public class FactionRoutineChapterGet_Re : LANRAREL.IO.Protocol
    {
        /// <summary>
        /// Chapter fields travel as 32-bit ints; this class does not relate max, current and
        /// today's starting chapter to each other.
        /// </summary>
        public int max_chapter = 0;
        public int current_chapter = 0;
        public int today_start_chapter = 0;
        public int challenge_value = 0;
        /// <summary>
        /// The three time fields are 64-bit longs; this code fixes neither their unit nor their
        /// epoch.
        /// </summary>
        public long start_time = 0;
        public long end_time = 0;
        public long last_setting_time = 0;
        /// <summary>
        /// An int written and read under the name difficult, exactly as spelled; renaming it means
        /// changing the string in both methods.
        /// </summary>
        public int difficult = 0;
        public long setting_role_id = 0;
        /// <summary>
        /// Starts as an empty string, so an unset name is written as empty text rather than null.
        /// </summary>
        public string setting_role_name = "";
        /// <summary>
        /// A long, like the version fields on the restaurant replies in this document.
        /// </summary>
        public long version = 0;
        public const int PROTOCOL_TYPE = 21552;

        /// <summary>
        /// Passes 0 as the second base argument, unlike the request's 128; Protocol receives the
        /// value unchanged.
        /// </summary>
        public FactionRoutineChapterGet_Re() : base(21552, 0)
        {
        }

        /// <summary>
        /// Each of the eleven names writes exactly one value of its own type; an unknown name
        /// writes nothing and returns false.
        /// </summary>
        protected override bool MarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
        {
            if (fieldName == "max_chapter")
            {
                __os__.marshal(max_chapter);
                return true;
            }
            else if (fieldName == "current_chapter")
            {
                __os__.marshal(current_chapter);
                return true;
            }
            else if (fieldName == "today_start_chapter")
            {
                __os__.marshal(today_start_chapter);
                return true;
            }
            else if (fieldName == "challenge_value")
            {
                __os__.marshal(challenge_value);
                return true;
            }
            else if (fieldName == "start_time")
            {
                // start_time, end_time and last_setting_time each use the long overload of
                // marshal, eight bytes wider in range than the int fields above.
                __os__.marshal(start_time);
                return true;
            }
            else if (fieldName == "end_time")
            {
                __os__.marshal(end_time);
                return true;
            }
            else if (fieldName == "last_setting_time")
            {
                __os__.marshal(last_setting_time);
                return true;
            }
            else if (fieldName == "difficult")
            {
                __os__.marshal(difficult);
                return true;
            }
            else if (fieldName == "setting_role_id")
            {
                __os__.marshal(setting_role_id);
                return true;
            }
            else if (fieldName == "setting_role_name")
            {
                // The only string field, written with the string overload of marshal.
                __os__.marshal(setting_role_name);
                return true;
            }
            else if (fieldName == "version")
            {
                __os__.marshal(version);
                return true;
            }

            return false;
        }

        /// <summary>
        /// Mirror of MarshalField; each branch's read type must match its write type, or every
        /// field decoded after a mismatch lands on the wrong bytes.
        /// </summary>
        protected override bool UnmarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
        {
            if (fieldName == "max_chapter")
            {
                max_chapter = __os__.unmarshal_int();
                return true;
            }
            else if (fieldName == "current_chapter")
            {
                current_chapter = __os__.unmarshal_int();
                return true;
            }
            else if (fieldName == "today_start_chapter")
            {
                today_start_chapter = __os__.unmarshal_int();
                return true;
            }
            else if (fieldName == "challenge_value")
            {
                challenge_value = __os__.unmarshal_int();
                return true;
            }
            else if (fieldName == "start_time")
            {
                // The long reads here pair with the long writes for the three time fields; reading
                // any of them as int would cut the value and shift the stream.
                start_time = __os__.unmarshal_long();
                return true;
            }
            else if (fieldName == "end_time")
            {
                end_time = __os__.unmarshal_long();
                return true;
            }
            else if (fieldName == "last_setting_time")
            {
                last_setting_time = __os__.unmarshal_long();
                return true;
            }
            else if (fieldName == "difficult")
            {
                difficult = __os__.unmarshal_int();
                return true;
            }
            else if (fieldName == "setting_role_id")
            {
                setting_role_id = __os__.unmarshal_long();
                return true;
            }
            else if (fieldName == "setting_role_name")
            {
                // Replaces the name with the string the stream returns.
                setting_role_name = __os__.unmarshal_String();
                return true;
            }
            else if (fieldName == "version")
            {
                version = __os__.unmarshal_long();
                return true;
            }

            return false;
        }

        /// <summary>
        /// With max_chapter 10 and current_chapter 4, the text after the serial begins
        /// ",max_chapter:10,current_chapter:4,today_start_chapter:".
        /// </summary>
        public override System.Text.StringBuilder AppendTo(System.Text.StringBuilder sb)
        {
            sb.Append("{FactionRoutineChapterGet_Re:{");
            sb.Append("type:").Append(GetProtocolType()).Append(",serial:").Append(GetSerial());
            sb.Append(",max_chapter:").Append(max_chapter);
            sb.Append(",current_chapter:").Append(current_chapter);
            sb.Append(",today_start_chapter:").Append(today_start_chapter);
            sb.Append(",challenge_value:").Append(challenge_value);
            sb.Append(",start_time:").Append(start_time);
            sb.Append(",end_time:").Append(end_time);
            sb.Append(",last_setting_time:").Append(last_setting_time);
            sb.Append(",difficult:").Append(difficult);
            sb.Append(",setting_role_id:").Append(setting_role_id);
            // Only the role name goes through AppendEx; every other field is numeric and uses
            // plain Append.
            sb.Append(",setting_role_name:").AppendEx(setting_role_name);
            sb.Append(",version:").Append(version);
            return sb.Append("}}");
        }
    }

}
