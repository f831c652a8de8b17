/*
 * Carries a chapter id and a list of ints, and writes or reads either one through an OctetsStream
 * when asked by field name, returning false for names it does not hold; AppendTo prints both as
 * text.
 */
using System;
using System.Collections.Generic;
using System.Text;
using LANRAREL.Common;
using LANRAREL.IO;

namespace LANRAREL.Realm
{
public class GChapterHistory : MarshalData 
{
	public int chapterid;
	public List<int > obtained_record = new List<int>();

	public GChapterHistory()
	{
		this.chapterid = 0;

	}

	public override int  GetDataType()
	{
		return 49;
	}
	protected override bool MarshalField(string fieldName, OctetsStream __os__)
	{
		if (fieldName == "chapterid") {
			__os__.marshal(this.chapterid);
			return true;
		}
		// A compact count comes first, then each int in list order; a null list is sent as count
		// 0, so the reader rebuilds it as an empty list.
		if (fieldName == "obtained_record") {
		    if (this.obtained_record != null) {
		        __os__.compact_uint32((uint)this.obtained_record.Count);
		        for (int n = 0; n < this.obtained_record.Count; ++n) {
					__os__.marshal(this.obtained_record[n]);
		        }
		    } else {
		        __os__.compact_uint32(0);
		    }
			return true;
		}
		return false;
	}

	protected override bool UnmarshalField(string fieldName, OctetsStream __os__)
	{
		if (fieldName == "chapterid") {
			this.chapterid = __os__.unmarshal_int();
			return true;
		}
		if (fieldName == "obtained_record") {
		    uint __size = __os__.uncompact_uint32();
		    this.obtained_record = new List<int>();
		    for (uint n = 0; n < __size; ++n) {
				int element = default(int);
				element = __os__.unmarshal_int();
				this.obtained_record.Add(element);
		    }
			return true;
		}
		return false;
	}
	public override StringBuilder AppendTo(StringBuilder sb)
	{
		sb.Append("{GChapterHistory:{");
		sb.Append("chapterid:").Append(this.chapterid);
		sb.Append(",obtained_record:");
		if (this.obtained_record != null) {
			sb.Append('[');
			for (int n = 0; n < this.obtained_record.Count; ++n) {
				// Commas go only between elements, so two records 7 and 9 print as [7,9] and an
				// empty list prints as [].
				if (n > 0) sb.Append(',');
				sb.Append(this.obtained_record[n]);
			}
			sb.Append(']');
		} else {
			sb.Append("null");
		}
		sb.Append("}}");
		return sb;
	}

};
}
