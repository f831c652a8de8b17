/*
 * Holds a reply of type 10525 with one GCostOrBonusResult named result, which moves through the
 * stream's object marshal and unmarshal and is printed through AppendEx.
 */
using System;
using System.Text;
using LANRAREL.Common;
using LANRAREL.IO;

namespace LANRAREL.Realm
{
    public class HeroStarUp_Re : Protocol
    {
    
        public const int PROTOCOL_TYPE = 10525;

    
        public GCostOrBonusResult result;
        /// <summary>
        /// result starts as a default instance. The first base argument repeats PROTOCOL_TYPE.
        /// </summary>
        public HeroStarUp_Re()
            : base(10525, 20480)
        {this.result = new GCostOrBonusResult(); }

        protected override
        bool MarshalField(String fieldName, OctetsStream __os__)
        {
    

            if ("result" == fieldName)
            { __os__.marshal(result); return true; }

            return false;
        }

        protected override
        bool UnmarshalField(String fieldName, OctetsStream __os__)
        {
    

            // The object returned by unmarshal, cast back to GCostOrBonusResult, replaces result.
            if ("result" == fieldName)
            { result = (GCostOrBonusResult)__os__.unmarshal(result); return true; }

            return false;
        }
        public override StringBuilder  AppendTo(StringBuilder sb)
        {
    
            sb.Append("{HeroStarUp_Re:{");
            sb.Append("type:").Append(this.GetProtocolType());
            sb.Append(",serial:").Append(this.GetSerial());

            sb.Append(",result:").AppendEx((MarshalData)result);
            return sb.Append("}}");
        }
    

    }
}
