/*
 * Holds a reply of type 11623 with a list of GHeroTrialAssistInfo records. Marshalling writes a
 * compact count and then each record through the stream's object marshal. Unmarshalling reads the
 * count and then unmarshals that many new records into a fresh list. AppendTo prints the records
 * in brackets through AppendEx.
 */
using System;
using System.Collections.Generic;
using System.Text;
using LANRAREL.Common;
using LANRAREL.IO;

namespace LANRAREL.Realm
{
    public class HeroTrialAssistInfo_Re : Protocol
    {
    
        public const int PROTOCOL_TYPE = 11623;

    
        public List<GHeroTrialAssistInfo> assist_info_list;
        /// <summary>
        /// The list starts empty. The first base argument repeats PROTOCOL_TYPE.
        /// </summary>
        public HeroTrialAssistInfo_Re()
            : base(11623, 20480)
        { this.assist_info_list = new List<GHeroTrialAssistInfo>(); }

        protected override
        bool MarshalField(String fieldName, OctetsStream __os__)
        {
    

            if ("assist_info_list" == fieldName)
            {
                // A null list is written as count 0 and reads back as an empty list.
                if (assist_info_list != null)
                {
                    __os__.compact_uint32((UInt32)(assist_info_list.Count));
                    for (int c = 0; c < assist_info_list.Count; c++)
                    {
                        GHeroTrialAssistInfo d = assist_info_list[c];
                        __os__.marshal(d);
                    }
                }
                else
                {
                    __os__.compact_uint32(0);
                }
            return true; }

            return false;
        }

        protected override
        bool UnmarshalField(String fieldName, OctetsStream __os__)
        {
    

            if ("assist_info_list" == fieldName)
            {
                UInt32 b = __os__.uncompact_uint32();
                // The count presizes the list. A count above int.MaxValue goes negative in the
                // cast, and the List constructor throws.
                assist_info_list = new List<GHeroTrialAssistInfo>((int)b);
                for (UInt32 c = 0; c < b; c++)
                {
                    // Each entry gets its own new instance before unmarshal, and the returned
                    // object, cast back to GHeroTrialAssistInfo, is what gets added.
                    GHeroTrialAssistInfo d = new GHeroTrialAssistInfo();
                    d = (GHeroTrialAssistInfo)__os__.unmarshal(d);
                    assist_info_list.Add(d);
                }
            return true; }

            return false;
        }
        public override StringBuilder  AppendTo(StringBuilder sb)
        {
    
            sb.Append("{HeroTrialAssistInfo_Re:{");
            sb.Append("type:").Append(this.GetProtocolType());
            sb.Append(",serial:").Append(this.GetSerial());

            sb.Append(",assist_info_list:");
            if (assist_info_list != null)
            {
                sb.Append('[');
                for (int b = 0; b < assist_info_list.Count; b++)
                {
                    // A comma goes before every record but the first. Each record is cast to
                    // MarshalData for AppendEx.
                    if (b != 0) sb.Append(',');
                    sb.AppendEx((MarshalData)assist_info_list[b]);
                }
                sb.Append(']');
            }
            else
            {
                sb.Append("null");
            }
            return sb.Append("}}");
        }
    

    }
}
