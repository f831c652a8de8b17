/*
 * Wraps a GFaction value in a Protocol message of type 0x00004D03. The value is written and read
 * through name-based field hooks and printed as text by AppendTo.
 */
using System.Text;
using LANRAREL.IO;
using LANRAREL.Common;

namespace LANRAREL.Realm
{
    public class FactionMemberAcceptInvite_Re : Protocol
    {
        /// <summary>
        /// Hides the base constant with this message's type. It should stay equal to the first
        /// argument passed to the base constructor.
        /// </summary>
        public new const int PROTOCOL_TYPE = 0x00004D03;
 
        public GFaction info = new GFaction();

        public FactionMemberAcceptInvite_Re() : base(0x00004D03, 0)
        {
        }

        protected override bool MarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
        {
            if (fieldName == "info")
            {
                __os__.marshal(info);
                return true;
            }
            // Any other field name returns false, so the caller can tell that this class did not
            // handle it.
            return false;
        }

        protected override bool UnmarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
        {
            if (fieldName == "info")
            {
                // The current instance goes into unmarshal and the returned object is stored, so
                // info ends up correct whether unmarshal fills the instance in place or builds a
                // new one.
                info = (GFaction)(__os__.unmarshal(info));
                return true;
            }
            return false;
        }

        public override StringBuilder AppendTo(StringBuilder sb)
        {
        	// Output has the shape {FactionMemberAcceptInvite_Re:{type:…,serial:…,info:…}}.
        	sb.Append("{FactionMemberAcceptInvite_Re:{");
        	sb.Append("type:").Append(GetProtocolType());
        	sb.Append(",serial:").Append(GetSerial());
        	sb.Append(",info:").AppendEx(info);
        	sb.Append("}}");
            return sb;
        }
    }
}
