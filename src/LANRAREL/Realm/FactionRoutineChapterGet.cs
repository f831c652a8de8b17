/*
 * Request message with no payload fields: both field hooks return false for any name, so AppendTo
 * prints only the type and serial.
 */
using LANRAREL.IO;
using LANRAREL.Common;
namespace LANRAREL.Realm
{
    public class FactionRoutineChapterGet : LANRAREL.IO.Protocol
    {
        /// <summary>
        /// Repeats the first base constructor argument; keep the two equal.
        /// </summary>
        public const int PROTOCOL_TYPE = 21551;

        public FactionRoutineChapterGet() : base(21551, 128)
        {
        }

        protected override bool MarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
        {
            return false;
        }

        protected override bool UnmarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
        {
            return false;
        }

        public override System.Text.StringBuilder AppendTo(System.Text.StringBuilder sb)
        {
            sb.Append("{FactionRoutineChapterGet:{");
            sb.Append("type:").Append(GetProtocolType()).Append(",serial:").Append(GetSerial());
            return sb.Append("}}");
        }
    }

}
