/*
 * Carries a list of long mail ids. The list is written to an OctetsStream as a compact count
 * followed by each id, with a null list sent as count 0. Reading always builds a new list of the
 * counted length. AppendTo prints the ids in brackets, or "null".
 */
using System.Collections.Generic;


namespace LANRAREL.Realm
{
	/// <summary>
	/// 领取邮件附件
	/// </summary>
	public class MailAttachmentGet : LANRAREL.IO.Protocol
	{
		/// <summary>
		/// The constructor repeats 19204 as a literal, so the two values only agree because both
		/// were typed the same.
		/// </summary>
		public const int PROTOCOL_TYPE = 19204;

		/// <summary>
		/// UnmarshalField replaces this list on each read. It is null only if other code sets it
		/// so.
		/// </summary>
		public System.Collections.Generic.List<long> mailIds = new System.Collections.Generic.List<long>();

	    /// <summary>
	    /// ---------------------构造函数----------------------------------
	    /// </summary>
	    public MailAttachmentGet() : base(19204, 1024)
	    {
	    }

	    protected override bool MarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
	    {
	        if (fieldName == "mailIds")
	        {
	            // With a null list, count 0 is written, so the receiver gets an empty list.
	            if(this.mailIds != null)
	            {
	                __os__.compact_uint32((uint)this.mailIds.Count);
	                for (int i = 0; i < this.mailIds.Count; ++i)
	                {
	                    __os__.marshal(this.mailIds[i]);
	                }
	            }
	            else
	            {
	                __os__.compact_uint32(0);
	            }
	            return true;
	        }
	        else return false;
	    }

	    protected override bool UnmarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
	    {
	        if (fieldName == "mailIds")
	        {
	            // Reads the count, then that many longs in the order they were written.
	            uint _mailIdsSize = __os__.uncompact_uint32();
	            this.mailIds = new System.Collections.Generic.List<long>();
	            for (uint ci = 0; ci < _mailIdsSize; ++ci)
	            {
	                long vCurInfo = 0;
	                vCurInfo = __os__.unmarshal_long();
	                this.mailIds.Add(vCurInfo);
	            }
	            return true;
	        }
	        else return false;
	    }

	    public override System.Text.StringBuilder AppendTo(System.Text.StringBuilder sb)
	    {
	        sb.Append("{MailAttachmentGet:{");
	        sb.Append("type:").Append(this.GetProtocolType());
	        sb.Append(",serial:").Append(this.GetSerial());
	        sb.Append(",mailIds:");
	        if(mailIds != null)
	        {
	            // Ids are joined by commas. For example, [7,8,9] for three ids, "[]" for none and
	            // "null" when the list is null.
	            sb.Append('[');
	            for(int i = 0; i < this.mailIds.Count; ++i)
	            {
	                if(i != 0) sb.Append(',');
	                sb.Append(this.mailIds[i]);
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
