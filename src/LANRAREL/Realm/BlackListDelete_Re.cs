/*
 * Carries two lists of role identifiers, one of plain long values and one of GServerRoleId
 * records, and converts them to and from an OctetsStream one named field at a time. MarshalField
 * and UnmarshalField each choose the field by its name string. They return false for any name they
 * do not handle. Both lists are written as a compact unsigned count followed by their elements,
 * and read back in that same layout. AppendTo renders the type, the serial and both lists as
 * bracketed text.
 */
using System;
using System.Collections.Generic;
using LANRAREL.Common;
using LANRAREL.IO;

namespace LANRAREL.Realm
{
	public class BlackListDelete_Re : Protocol
	{
		/// <summary>
		/// This is the same value passed to the base constructor below; the new modifier hides the
		/// inherited member of the same name.
		/// </summary>
		public new const int PROTOCOL_TYPE = 19441;

		public List<long> successfulRoleIds = new List<long>();
		public List<GServerRoleId> successfulRoleIdsNew = new List<GServerRoleId>();
		public BlackListDelete_Re() : base(19441, 1024)
		{
			
		}
		
		protected override bool MarshalField(string fieldName, OctetsStream __os__)
		{
			if (fieldName == "successfulRoleIds")
			{
				if(successfulRoleIds != null)
				{
					// A null list is written as count 0. A reader therefore gets an empty list,
					// not null, and cannot tell the two cases apart.
					__os__.compact_uint32((uint)successfulRoleIds.Count);
					for (int __i = 0; __i < successfulRoleIds.Count; ++__i)
					{
						__os__.marshal(successfulRoleIds[__i]);
					}
				}
				else
				{
					__os__.compact_uint32(0);
				}
				return true;
			}

			if (fieldName == "successfulRoleIdsNew")
			{
				if(successfulRoleIdsNew != null)
				{
					__os__.compact_uint32((uint)successfulRoleIdsNew.Count);
					for (int __i = 0; __i < successfulRoleIdsNew.Count; ++__i)
					{
						__os__.marshal(successfulRoleIdsNew[__i]);
					}
				}
				else
				{
					__os__.compact_uint32(0);
				}
				return true;
			}

			return false;
		}

		protected override bool UnmarshalField(string fieldName, OctetsStream __os__)
		{
			if (fieldName == "successfulRoleIds")
			{
				uint size = __os__.uncompact_uint32();
				// Reading replaces the list with a new one sized to the count. A count of 0 gives
				// an empty list, never null.
				successfulRoleIds = new List<long>((int)size);
				for (uint ig = 0; ig < size; ++ig)
				{
					long __v = 0;
					__v = __os__.unmarshal_long();	
					successfulRoleIds.Add(__v);
				}
				return true;
			}

			if (fieldName == "successfulRoleIdsNew")
			{
				uint size = __os__.uncompact_uint32();
				successfulRoleIdsNew = new List<GServerRoleId>((int)size);
				for (uint ig = 0; ig < size; ++ig)
				{
					GServerRoleId __v = new GServerRoleId();
					__v = (GServerRoleId)__os__.unmarshal(__v);	
					successfulRoleIdsNew.Add(__v);
				}
				return true;
			}

			return false;
		}

		public override System.Text.StringBuilder AppendTo(System.Text.StringBuilder sb)
		{

			sb.Append("{BlackListDelete_Re:{");	
			sb.Append("type:").Append(GetProtocolType());
			sb.Append(",serial:").Append(GetSerial());
			sb.Append(",successfulRoleIds:");
			
			if (successfulRoleIds != null)
			{
				sb.Append('[');
				for (int __i = 0; __i < successfulRoleIds.Count; ++__i)
				{		
					if (__i != 0) sb.Append(',');	
					sb.Append(successfulRoleIds[__i]);
				}
				sb.Append(']');
			}
			else
			{
				sb.Append("null");
			}

			sb.Append(",successfulRoleIdsNew:");
			if (successfulRoleIdsNew != null)
			{
				sb.Append('[');
				for (int __i = 0; __i < successfulRoleIdsNew.Count; ++__i)
				{		
					if (__i != 0) sb.Append(',');	
					LANRAREL.IO.ProtocolExtension.AppendEx(sb, successfulRoleIdsNew[__i]);
				}
				sb.Append(']');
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
