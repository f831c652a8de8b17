/*
 * Pairs a nested role summary with an int-to-int dictionary. The dictionary is encoded as a
 * compact unsigned count followed by key, value pairs. A null dictionary is written as count 0 and
 * comes back as an empty dictionary, not null. AppendTo prints the map in braces as key:value
 * entries.
 */
using System;
using System.Collections.Generic;
using System.Text;
using LANRAREL.Common;
using LANRAREL.IO;

namespace LANRAREL.Realm
{
	public class GSimplePlunderOpponent : MarshalData
	{
		public GSimpleRoleInfo info = new GSimpleRoleInfo();
		/// <summary>
		/// The reader always replaces this with a new dictionary.
		/// </summary>
		public Dictionary<int,int> plunders = new Dictionary<int,int>();

		public GSimplePlunderOpponent() {}


		public override int GetDataType()
		{
			return 68;
		}
		protected override bool MarshalField(string fieldName, OctetsStream __os__)
		{
			if(fieldName == "info")
			{
				__os__.marshal((MarshalData)info);
				return true;
			}
			else if (fieldName == "plunders")
			{
				if(plunders != null)
				{
					// The count comes first, so the reader knows how many pairs follow.
					__os__.compact_uint32((uint)plunders.Count);
					Dictionary<int,int>.Enumerator __iter__ = plunders.GetEnumerator();
					while (__iter__.MoveNext())
					{
						int key = __iter__.Current.Key;
						__os__.marshal(key);
						int value = __iter__.Current.Value;
						__os__.marshal(value);
					}
				}
				else
				{
					// Null and empty encode the same way.
					__os__.compact_uint32(0);
				}
				return true;
			}
			else
				return false;
		}
		protected override bool UnmarshalField(string fieldName, OctetsStream __os__)
		{
			if (fieldName == "info")
			{
				info = (GSimpleRoleInfo)__os__.unmarshal(info);
				return true;
			}
			else if (fieldName == "plunders")
			{
				uint __size__ = __os__.uncompact_uint32();
				// The count read from the stream also sets the initial capacity.
				plunders = new Dictionary<int,int>((int)__size__);
				uint __i__ = 0;
				while (__i__ < __size__)
				{
					int __k__ = 0;
					__k__ = __os__.unmarshal_int();
					int __v__ = 0;
					__v__ = __os__.unmarshal_int();
					// Dictionary.Add throws if a key repeats within the stream.
					plunders.Add(__k__, __v__);
					__i__++;
				}
				return true;
			}
			else
				return false;
		}
		/// <summary>
		/// The map prints in the dictionary's enumeration order. For example, entries 1→3 and 2→5
		/// give "plunders:{1:3,2:5}".
		/// </summary>
		public override StringBuilder AppendTo(StringBuilder sb)
		{
			sb.Append("{GSimplePlunderOpponent:");
			sb.Append("{");
			ProtocolExtension.AppendEx(sb.Append("info:"), (MarshalData)info);
			sb.Append(",");
			sb.Append("plunders:");
			if(plunders != null)
			{
				sb.Append('{');
				int __index__ = 0;
				Dictionary<int,int>.Enumerator __iter__ = plunders.GetEnumerator();
				while (__iter__.MoveNext())
				{
					// Post-increment compares the old value, so the first entry gets no leading
					// comma and every later entry does.
					if (__index__ ++ != 0)  sb.Append(',');
					sb.Append(__iter__.Current.Key);
					sb.Append(":");
					sb.Append(__iter__.Current.Value);
				}
				sb.Append("}");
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
