/*
 * Carries a request of type 10526 with one int recommendId, which is written and read by field
 * name and rendered as text by AppendTo.
 */
using System;
using System.Text;
using LANRAREL.Common;
using LANRAREL.IO;

namespace LANRAREL.Realm
{
    public class HeroRecommendGroupObtainReward : Protocol
    {
    
        public const int PROTOCOL_TYPE = 10526;

    
        public int recommendId;
        /// <summary>
        /// recommendId is 0 until set. The first base argument repeats PROTOCOL_TYPE.
        /// </summary>
        public HeroRecommendGroupObtainReward()
            : base(10526, 1024)
        { this.recommendId = 0; }

        protected override
        bool MarshalField(String fieldName, OctetsStream __os__)
        {
    

            if ("recommendId" == fieldName)
            { __os__.marshal(recommendId); return true; }

            return false;
        }

        protected override
        bool UnmarshalField(String fieldName, OctetsStream __os__)
        {
    

            // It is read as an int to mirror the int written by MarshalField. Other names fall
            // through to false.
            if ("recommendId" == fieldName)
            { recommendId = __os__.unmarshal_int(); return true; }

            return false;
        }
        public override StringBuilder  AppendTo(StringBuilder sb)
        {
    
            sb.Append("{HeroRecommendGroupObtainReward:{");
            sb.Append("type:").Append(this.GetProtocolType());
            sb.Append(",serial:").Append(this.GetSerial());

            sb.Append(",recommendId:").Append(this.recommendId);
            return sb.Append("}}");
        }
    

    }
}
