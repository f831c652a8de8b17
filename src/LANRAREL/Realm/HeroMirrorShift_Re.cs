/*
 * Holds a reply of type 11151 with one GCostOrBonusResult, which is marshalled and unmarshalled
 * under the name costOrBonusResult and printed through AppendEx.
 */
using System;
using System.Text;
using LANRAREL.Common;
using LANRAREL.IO;

namespace LANRAREL.Realm
{
    public class HeroMirrorShift_Re : Protocol
    {
    
        public const int PROTOCOL_TYPE = 11151;

    
        public GCostOrBonusResult costOrBonusResult;
        /// <summary>
        /// The field starts as a default-constructed result, so a fresh reply marshals and prints
        /// that instance rather than null.
        /// </summary>
        public HeroMirrorShift_Re()
            : base(11151, 2048)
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
    

            // unmarshal receives the current instance. Its return value, cast back to
            // GCostOrBonusResult, replaces the field.
            if ("costOrBonusResult" == fieldName)
            { costOrBonusResult = (GCostOrBonusResult)__os__.unmarshal(costOrBonusResult); return true; }

            return false;
        }
        public override StringBuilder  AppendTo(StringBuilder sb)
        {
    
            sb.Append("{HeroMirrorShift_Re:{");
            sb.Append("type:").Append(this.GetProtocolType());
            sb.Append(",serial:").Append(this.GetSerial());

            sb.Append(",costOrBonusResult:").AppendEx((MarshalData)costOrBonusResult);
            return sb.Append("}}");
        }
    

    }
}
