/*
 * Request message carrying one int named how, written and read under that name and shown by
 * AppendTo after the type and serial.
 */
using LANRAREL.IO;
using LANRAREL.Common;
namespace LANRAREL.Realm
{
    public class FactionRoutineDungeonDifficultySet : LANRAREL.IO.Protocol
    {
        /// <summary>
        /// Any int is accepted; this class attaches no meaning to particular values.
        /// </summary>
        public int how = 0;
        public const int PROTOCOL_TYPE = 21565;

        /// <summary>
        /// Uses 1024 as the second base argument, where most requests in this document use 128.
        /// </summary>
        public FactionRoutineDungeonDifficultySet() : base(21565, 1024)
        {
        }

        /// <summary>
        /// Writes how only for that exact name; any other name returns false with nothing written.
        /// </summary>
        protected override bool MarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
        {
            if (fieldName == "how")
            {
                __os__.marshal(how);
                return true;
            }

            return false;
        }

        protected override bool UnmarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
        {
            if (fieldName == "how")
            {
                // Reads an int to match the int write above.
                how = __os__.unmarshal_int();
                return true;
            }

            return false;
        }

        public override System.Text.StringBuilder AppendTo(System.Text.StringBuilder sb)
        {
            sb.Append("{FactionRoutineDungeonDifficultySet:{");
            sb.Append("type:").Append(GetProtocolType()).Append(",serial:").Append(GetSerial());
            // A value of 2 appears as ",how:2" just before the closing "}}".
            sb.Append(",how:").Append(how);
            return sb.Append("}}");
        }
    }

}
