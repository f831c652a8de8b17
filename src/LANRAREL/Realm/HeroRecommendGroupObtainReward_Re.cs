/*
 * Holds a reply of type 10527 that pairs an int recommendId with a GCostOrBonusResult reward. Both
 * fields marshal and unmarshal by name, and AppendTo prints them in that order.
 */
using System;
using System.Text;
using LANRAREL.Common;
using LANRAREL.IO;

namespace LANRAREL.Realm
{
    public class HeroRecommendGroupObtainReward_Re : Protocol
    {
    
        public const int PROTOCOL_TYPE = 10527;

    
        public int recommendId;
        public GCostOrBonusResult reward;
        /// <summary>
        /// reward starts as a default instance, so a fresh reply never marshals a null reward. The
        /// first base argument repeats PROTOCOL_TYPE.
        /// </summary>
        public HeroRecommendGroupObtainReward_Re()
            : base(10527, 1024)
        {this.recommendId = 0; this.reward = new GCostOrBonusResult(); }

        protected override
        bool MarshalField(String fieldName, OctetsStream __os__)
        {
    

            if ("recommendId" == fieldName)
            { __os__.marshal(recommendId); return true; }



            if ("reward" == fieldName)
            { __os__.marshal(reward); return true; }

            return false;
        }

        protected override
        bool UnmarshalField(String fieldName, OctetsStream __os__)
        {
    

            if ("recommendId" == fieldName)
            { recommendId = __os__.unmarshal_int(); return true; }



            // The object returned by unmarshal, cast back to GCostOrBonusResult, replaces the
            // passed-in reward.
            if ("reward" == fieldName)
            { reward = (GCostOrBonusResult)__os__.unmarshal(reward); return true; }

            return false;
        }
        public override StringBuilder  AppendTo(StringBuilder sb)
        {
    
            sb.Append("{HeroRecommendGroupObtainReward_Re:{");
            sb.Append("type:").Append(this.GetProtocolType());
            sb.Append(",serial:").Append(this.GetSerial());

            sb.Append(",recommendId:").Append(this.recommendId);


            // The reward is cast to MarshalData so that AppendEx renders it.
            sb.Append(",reward:").AppendEx((MarshalData)reward);
            return sb.Append("}}");
        }
    

    }
}
