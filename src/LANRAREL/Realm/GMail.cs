/*
 * Carries one mail record as a MarshalData: fifteen scalar fields plus three lists, each written
 * or read by field name. MarshalField and UnmarshalField are a matched pair keyed by the same name
 * strings, and each branch must read exactly the type its counterpart writes. A change to a
 * field's type therefore has to be made in both methods. Lists travel as a compact count followed
 * by that many elements, with cost and attachment entries handled as nested GMailCostTriple and
 * GMailAttachmentPair objects. AppendTo renders the whole record as nested brace text.
 */
using System;
using LANRAREL.IO;
using LANRAREL.Common;

namespace LANRAREL.Realm
{

public class GMail : MarshalData {
	public long mailId = 0;
	public int mailConfId = 0;
	public int mailType = 0;
	public long srcRoleId = 0;
	public string srcRoleName = "";
	public long dstRoleId = 0;
	public string dstRoleName = "";
	public string extraData = "";
	public string subject = "";
	public string title = "";
	/// <summary>
	/// Defaults to an empty list. A list set to null still marshals as count 0 and comes back from
	/// unmarshalling as an empty list, not null.
	/// </summary>
	public System.Collections.Generic.List<string> contentArgs = new System.Collections.Generic.List<string>();
	public string content = "";
	public long mailSendTime = 0;
	public bool read = false;
	public bool isAttachmentGet = false;
	public long keepDuration = 0;
	/// <summary>
	/// Each entry is marshalled as its own nested MarshalData, in list order.
	/// </summary>
	public System.Collections.Generic.List<GMailCostTriple> costs = new System.Collections.Generic.List<GMailCostTriple>();
	public System.Collections.Generic.List<GMailAttachmentPair> attachments = new System.Collections.Generic.List<GMailAttachmentPair>();

	public GMail () {
	}

	/// <summary>
	/// Type code 71. GMailInternal carries the same fields but reports 172.
	/// </summary>
	public override int GetDataType() 
	{
		return 71;
	}

	/// <summary>
	/// Writes only the field named by fieldName and returns true. Names are matched exactly and
	/// case-sensitively; any other name returns false without touching the stream.
	/// </summary>
	protected override bool MarshalField (string fieldName, OctetsStream __os__)
	{
		if (fieldName == "mailId") {
			__os__.marshal (mailId);
			return true;
		}
		else if (fieldName == "mailConfId") {
			__os__.marshal (mailConfId);
			return true;
		}
		else if (fieldName == "mailType") {
			__os__.marshal (mailType);
			return true;
		}
		else if (fieldName == "srcRoleId") {
			__os__.marshal (srcRoleId);
			return true;
		}
		else if (fieldName == "srcRoleName") {
			__os__.marshal (srcRoleName);
			return true;
		}
		else if (fieldName == "dstRoleId") {
			__os__.marshal (dstRoleId);
			return true;
		}
		else if (fieldName == "dstRoleName") {
			__os__.marshal (dstRoleName);
			return true;
		}
		else if (fieldName == "extraData") {
			__os__.marshal (extraData);
			return true;
		}
		else if (fieldName == "subject") {
			__os__.marshal (subject);
			return true;
		}
		else if (fieldName == "title") {
			__os__.marshal (title);
			return true;
		}
		else if (fieldName == "contentArgs") {
			// The count goes first, then the elements, so two strings write compact count 2
			// followed by both strings. A null list writes count 0 and no elements, which on the
			// wire is the same as an empty list.
			if (contentArgs != null) {
				__os__.compact_uint32((uint)contentArgs.Count);
				for (int i=0; i<contentArgs.Count; i++) {
					__os__.marshal (contentArgs[i]);
				}
			} else {
				__os__.compact_uint32((uint)0);
			}
			return true;
		}
		else if (fieldName == "content") {
			__os__.marshal (content);
			return true;
		}
		else if (fieldName == "mailSendTime") {
			__os__.marshal (mailSendTime);
			return true;
		}
		else if (fieldName == "read") {
			__os__.marshal (read);
			return true;
		}
		else if (fieldName == "isAttachmentGet") {
			__os__.marshal (isAttachmentGet);
			return true;
		}
		else if (fieldName == "keepDuration") {
			__os__.marshal (keepDuration);
			return true;
		}
		else if (fieldName == "costs") {
			if (costs != null) {
				__os__.compact_uint32((uint)costs.Count);
				for (int i=0; i<costs.Count; i++) {
					// The cast selects the marshal overload taking MarshalData, so the triple is
					// passed on as a nested object rather than having its values written here.
					__os__.marshal ((MarshalData)costs[i]);
				}
			} else {
				__os__.compact_uint32((uint)0);
			}
			return true;
		}
		else if (fieldName == "attachments") {
			if (attachments != null) {
				__os__.compact_uint32((uint)attachments.Count);
				for (int i=0; i<attachments.Count; i++) {
					__os__.marshal ((MarshalData)attachments[i]);
				}
			} else {
				__os__.compact_uint32((uint)0);
			}
			return true;
		}
		// An unknown name writes nothing.
		return false;
	}

	/// <summary>
	/// Reads fieldName's value with the reader that matches what MarshalField writes for that name:
	/// long, int, String, bool, or a counted list. Returns false for unknown names without
	/// consuming anything.
	/// </summary>
	protected override bool UnmarshalField (string fieldName, OctetsStream __os__)
	{
		if (fieldName == "mailId") {
			mailId = __os__.unmarshal_long();
			return true;
		}
		else if (fieldName == "mailConfId") {
			mailConfId = __os__.unmarshal_int();
			return true;
		}
		else if (fieldName == "mailType") {
			mailType = __os__.unmarshal_int();
			return true;
		}
		else if (fieldName == "srcRoleId") {
			srcRoleId = __os__.unmarshal_long();
			return true;
		}
		else if (fieldName == "srcRoleName") {
			srcRoleName = __os__.unmarshal_String();
			return true;
		}
		else if (fieldName == "dstRoleId") {
			dstRoleId = __os__.unmarshal_long();
			return true;
		}
		else if (fieldName == "dstRoleName") {
			dstRoleName = __os__.unmarshal_String();
			return true;
		}
		else if (fieldName == "extraData") {
			extraData = __os__.unmarshal_String();
			return true;
		}
		else if (fieldName == "subject") {
			subject = __os__.unmarshal_String();
			return true;
		}
		else if (fieldName == "title") {
			title = __os__.unmarshal_String();
			return true;
		}
		else if (fieldName == "contentArgs") {
			// The existing list is replaced rather than appended to, so entries never pile up
			// across reads. The count read here sets both the capacity and how many strings are
			// consumed.
			uint __size__ = __os__.uncompact_uint32();
			contentArgs = new System.Collections.Generic.List<string>((int)__size__);
			for (uint __i__=0; __i__<__size__; __i__++) {
				string __v__ = "";
				__v__ = __os__.unmarshal_String();
				contentArgs.Add(__v__);
			}
			return true;
		}
		else if (fieldName == "content") {
			content = __os__.unmarshal_String();
			return true;
		}
		else if (fieldName == "mailSendTime") {
			mailSendTime = __os__.unmarshal_long();
			return true;
		}
		else if (fieldName == "read") {
			read = __os__.unmarshal_bool();
			return true;
		}
		else if (fieldName == "isAttachmentGet") {
			isAttachmentGet = __os__.unmarshal_bool();
			return true;
		}
		else if (fieldName == "keepDuration") {
			keepDuration = __os__.unmarshal_long();
			return true;
		}
		else if (fieldName == "costs") {
			uint __size__ = __os__.uncompact_uint32();
			costs = new System.Collections.Generic.List<GMailCostTriple>((int)__size__);
			for (uint __i__=0; __i__<__size__; __i__++) {
				// A fresh triple is passed to unmarshal, and the returned object, cast back, is
				// what gets stored.
				GMailCostTriple __v__ = new GMailCostTriple();
				__v__ = (GMailCostTriple)__os__.unmarshal ((MarshalData)__v__);
				costs.Add(__v__);
			}
			return true;
		}
		else if (fieldName == "attachments") {
			uint __size__ = __os__.uncompact_uint32();
			attachments = new System.Collections.Generic.List<GMailAttachmentPair>((int)__size__);
			for (uint __i__=0; __i__<__size__; __i__++) {
				GMailAttachmentPair __v__ = new GMailAttachmentPair();
				__v__ = (GMailAttachmentPair)__os__.unmarshal ((MarshalData)__v__);
				attachments.Add(__v__);
			}
			return true;
		}
		return false;
	}

	/// <summary>
	/// Appends "{GMail:{", then name:value pairs in declaration order, then "}}", and returns the
	/// same builder for chaining. Strings and nested objects go through AppendEx; numbers and bools
	/// go through plain Append.
	/// </summary>
	public override System.Text.StringBuilder AppendTo (System.Text.StringBuilder sb)
	{
		sb.Append("{GMail:{");
		sb.Append("mailId:").Append(mailId);
		sb.Append(",mailConfId:").Append(mailConfId);
		sb.Append(",mailType:").Append(mailType);
		sb.Append(",srcRoleId:").Append(srcRoleId);
		sb.Append(",srcRoleName:").AppendEx(srcRoleName);
		sb.Append(",dstRoleId:").Append(dstRoleId);
		sb.Append(",dstRoleName:").AppendEx(dstRoleName);
		sb.Append(",extraData:").AppendEx(extraData);
		sb.Append(",subject:").AppendEx(subject);
		sb.Append(",title:").AppendEx(title);
		sb.Append(",contentArgs:");
		// A null list prints the word null and an empty one prints [], so the two stay distinct
		// here even though they marshal the same way.
		if (contentArgs != null) {
			sb.Append('[');
			for (int i=0; i<contentArgs.Count; i++) {
				// A comma goes only before elements after the first, so three entries produce two
				// commas between the brackets.
				if (i != 0)
					sb.Append(',');
				sb.AppendEx(contentArgs[i]);
			}
			sb.Append("]");
		} else {
			sb.Append("null");
		}
		sb.Append(",content:").AppendEx(content);
		sb.Append(",mailSendTime:").Append(mailSendTime);
		sb.Append(",read:").Append(read);
		sb.Append(",isAttachmentGet:").Append(isAttachmentGet);
		sb.Append(",keepDuration:").Append(keepDuration);
		sb.Append(",costs:");
		// Same null-versus-empty handling as contentArgs, with each triple rendered through
		// AppendEx.
		if (costs != null) {
			sb.Append('[');
			for (int i=0; i<costs.Count; i++) {
				if (i != 0)
					sb.Append(',');
				sb.AppendEx(costs[i]);
			}
			sb.Append("]");
		} else {
			sb.Append("null");
		}
		sb.Append(",attachments:");
		if (attachments != null) {
			sb.Append('[');
			for (int i=0; i<attachments.Count; i++) {
				if (i != 0)
					sb.Append(',');
				sb.AppendEx(attachments[i]);
			}
			sb.Append("]");
		} else {
			sb.Append("null");
		}
		sb.Append("}}");
		return sb;
	}

}

}
