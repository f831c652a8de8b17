/*
 * Holds a reply of type 11103 with one GCostOrBonusResult, which is marshalled and unmarshalled
 * under the name costOrBonusResult and rendered by AppendTo.
 */
using System;
using System.Text;
using LANRAREL.Common;
using LANRAREL.IO;

namespace LANRAREL.Realm
{
    public class HeroReborn_Re : Protocol
    {
    
        public const int PROTOCOL_TYPE = 11103;

    
        public GCostOrBonusResult costOrBonusResult;
        /// <summary>
        /// costOrBonusResult gets a default instance here, so it is not null unless it is later
        /// assigned null. The first base argument repeats PROTOCOL_TYPE.
        /// </summary>
        public HeroReborn_Re()
            : base(11103, 20480)
        {this.costOrBonusResult = new GCostOrBonusResult(); }

        protected override
        bool MarshalField(String fieldName, OctetsStream __os__)
        {
    

            if ("costOrBonusResult" == fieldName)
            { __os__.marshal(costOrBonusResult); return true; }

            return false;
        }

        protected override
        bool UnmarshalField(String fieldName, OctetsStream __os__)
        {
    

            // The object returned by unmarshal, cast back to GCostOrBonusResult, replaces the
            // instance that was passed in.
            if ("costOrBonusResult" == fieldName)
            { costOrBonusResult = (GCostOrBonusResult)__os__.unmarshal(costOrBonusResult); return true; }

            return false;
        }
        public override StringBuilder  AppendTo(StringBuilder sb)
        {
    
            sb.Append("{HeroReborn_Re:{");
            sb.Append("type:").Append(this.GetProtocolType());
            sb.Append(",serial:").Append(this.GetSerial());

            // The result is cast to MarshalData for AppendEx.
            sb.Append(",costOrBonusResult:").AppendEx((MarshalData)costOrBonusResult);
            return sb.Append("}}");
        }
    

    }
}
