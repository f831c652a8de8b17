/*
 * Wraps a single int, missionIdx, which is written to or read from an OctetsStream when asked for
 * by that name and printed as {GBountyMissionDungeonRequest:{missionIdx:..}}.
 */
using System.Text;
using LANRAREL.Common;
using LANRAREL.IO;

namespace LANRAREL.Realm
{
    public class GBountyMissionDungeonRequest : MarshalData
    {
        public GBountyMissionDungeonRequest()
		{
		}
        public override int GetDataType() { return 200; }

        public  int missionIdx = 0;

        protected override bool MarshalField(string fieldName, OctetsStream __os__)
        {
            if (fieldName == "missionIdx")
            {
                __os__.marshal(missionIdx);
                return true;
            }
            // Any other field name writes nothing and returns false.
            return false;
        }
        protected override bool UnmarshalField(string fieldName, OctetsStream __os__)
        {
            if (fieldName == "missionIdx")
            {
                this.missionIdx = __os__.unmarshal_int();
                return true;
            }
            return false;
        }
        public override StringBuilder AppendTo(StringBuilder sb)
        {
            sb.Append("{GBountyMissionDungeonRequest:{");
            sb.Append("missionIdx:");
            sb.Append(missionIdx);
            sb.Append("}}");
            return sb;
        }
	}
}
