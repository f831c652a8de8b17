/*
 * Pairs an int count with a list of GBountyMission objects and moves both to and from an
 * OctetsStream by field name. The list goes out as a compact count followed by each mission. On
 * read it is rebuilt from scratch, with one new GBountyMission per element. AppendTo prints the
 * count and then the missions in list order.
 */
using System;
using System.Text;
using LANRAREL.Common;
using LANRAREL.IO;

namespace LANRAREL.Realm
{
    public class GBountyMissionDungeonResponse : MarshalData
    {
        /// <summary>
        /// The list starts empty, so a new response marshals a count of 0 and prints [].
        /// </summary>
        public GBountyMissionDungeonResponse()
		{
            bountyMissions = new System.Collections.Generic.List<GBountyMission>();
		}
        public override int GetDataType() { return 201; }

        /// <summary>
        /// bountyMissionCount is marshalled as its own field, apart from the length of
        /// bountyMissions. Nothing in this class keeps the two equal.
        /// </summary>
        public  int bountyMissionCount = 0;
        public System.Collections.Generic.List<GBountyMission> bountyMissions;

        protected override bool MarshalField(string fieldName, OctetsStream __os__)
        {
            if (fieldName == "bountyMissionCount")
            {
                __os__.marshal(bountyMissionCount);
                return true;
            }
            if (fieldName == "bountyMissions")
            {
                // A null list is written as 0, the same as an empty one.
                if (bountyMissions != null)
                {
                    __os__.compact_uint32((uint)bountyMissions.Count);
                    for (int i1 = 0; i1 < bountyMissions.Count; i1++)
                    {
                        __os__.marshal(bountyMissions[i1]);
                    }
                }
                else
                {
                    __os__.compact_uint32(0);
                }
                return true;
            }
            return false;
        }
        protected override bool UnmarshalField(string fieldName, OctetsStream __os__)
        {
            if (fieldName == "bountyMissionCount")
            {
                this.bountyMissionCount = __os__.unmarshal_int();
                return true;
            }
            if (fieldName == "bountyMissions")
            {
                // Reading replaces the list, so a list that was null before the read comes back
                // non-null, even when the count is 0.
                uint size_bountyMissions = __os__.uncompact_uint32();
                this.bountyMissions = new System.Collections.Generic.List<LANRAREL.Realm.GBountyMission>();
                for (uint i1 = 0; i1 < size_bountyMissions; i1++)
                {
                    LANRAREL.Realm.GBountyMission elem_i1 = new LANRAREL.Realm.GBountyMission();
                    elem_i1 = (LANRAREL.Realm.GBountyMission)__os__.unmarshal(elem_i1);
                    this.bountyMissions.Add(elem_i1);
                }
                return true;
            }
            return false;
        }
        public override StringBuilder AppendTo(StringBuilder sb)
        {
            sb.Append("{GBountyMissionDungeonResponse:{");
            sb.Append("bountyMissionCount:");
            sb.Append(bountyMissionCount);
            sb.Append(",bountyMissions:");
            if (bountyMissions != null)
            {
                sb.Append("[");
                for (int i1 = 0; i1 < bountyMissions.Count; i1++)
                {
                    if (i1 != 0) sb.Append(",");
                    sb.AppendEx(bountyMissions[i1]);
                }
                sb.Append("]");
            }
            else
            {
                sb.Append("null");
            }
            sb.Append("}}");
            return sb;
        }
	}
}
