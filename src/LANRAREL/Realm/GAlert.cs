/*
 * Data record for a single alert: ids, destination role, send time, a read flag and a list of
 * string arguments, reporting 151 from GetDataType. Scalars are marshalled by name. The args list
 * is written as a compact count followed by each string, and it is read back into a fresh list.
 */
using System;
using System.Text;
using System.Collections.Generic;
using LANRAREL.Common;
using LANRAREL.IO;

namespace LANRAREL.Realm
{
    public class GAlert : MarshalData
    {
		public long alertId = 0;
		public int alertConfId = 0;
		public long dstRoleId = 0;
		public long sendTime = 0;
		public bool read = false;
		/// <summary>
		/// Defaults to an empty list; a null list marshals as count 0 and therefore comes back
		/// empty.
		/// </summary>
		public List<string> args = new List<string>();
		
		public GAlert(){}
		
		public override int GetDataType() {
			return 151;
		}
    	
		protected override bool MarshalField(string fieldName, OctetsStream __os__)
		{
			if (fieldName == "alertId") {
				__os__.marshal(alertId);
				return true;
			}
			else if (fieldName == "alertConfId") {
				__os__.marshal(alertConfId);
				return true;
			}
			else if (fieldName == "dstRoleId") {
				__os__.marshal(dstRoleId);
				return true;
			}
			else if (fieldName == "sendTime") {
				__os__.marshal(sendTime);
				return true;
			}
			else if (fieldName == "read") {
				__os__.marshal(read);
				return true;
			}
			else if (fieldName == "args") {
				if (args != null) {
					__os__.compact_uint32((uint)args.Count);
					for (int __i0=0; __i0 < args.Count; __i0++){
						__os__.marshal(args[__i0]);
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
			if (fieldName == "alertId") {
				alertId = __os__.unmarshal_long();
				return true;
			}
			else if (fieldName == "alertConfId") {
				alertConfId = __os__.unmarshal_int();
				return true;
			}
			else if (fieldName == "dstRoleId") {
				dstRoleId = __os__.unmarshal_long();
				return true;
			}
			else if (fieldName == "sendTime") {
				sendTime = __os__.unmarshal_long();
				return true;
			}
			else if (fieldName == "read") {
				read = __os__.unmarshal_bool();
				return true;
			}
			else if (fieldName == "args") {
				uint __size0 = __os__.uncompact_uint32();
				// Rebuilt on every read, so prior arguments are replaced. A count too large for
				// int goes negative in the cast, and the constructor throws.
				args = new List<string>((int)__size0);
				for (uint __i0 = 0; __i0 < __size0; ++__i0){
					// The empty-string initial value is overwritten immediately by the
					// unmarshalled string.
					string args_Item = "";
					args_Item=__os__.unmarshal_String();
					args.Add( args_Item );
				}
				return true;
			}
			return false;
		}		
		
		public override StringBuilder AppendTo(StringBuilder sb)
		{
	        sb.Append("{GAlert:{");
			sb.Append("alertId:").Append(alertId);
			sb.Append(",alertConfId:").Append(alertConfId);
			sb.Append(",dstRoleId:").Append(dstRoleId);
			sb.Append(",sendTime:").Append(sendTime);
			sb.Append(",read:").Append(read);
			sb.Append(",args:");
			if (args != null){
				sb.Append('[');
				// For args "a" and "b", the output is args:[ followed by each string through
				// AppendEx, separated by a comma, then ].
				for (int __i0=0; __i0 < args.Count; __i0++){
					if (__i0!=0) sb.Append(',');
					sb.AppendEx(args[__i0]);
				}
				sb.Append(']');
			}else{
			    sb.Append("null");
			}
			sb.Append("}}");
			return sb;
		}		
	}
}
