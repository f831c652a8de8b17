using System;
using System.Collections.Generic;
using System.Text;

namespace LANRAREL.Common
{
	/// <summary>
	/// Base of every protocol record. Its fields go to the stream in the order that the
	/// ProtocolAndDataManager entry of its type lists them; a listed field the class does not know
	/// is written as its type's empty value and skipped when read.
	/// </summary>
	public abstract class MarshalData : Marshal
	{
		private static readonly Dictionary<int, MarshalData> map = new Dictionary<int, MarshalData>();

		public static void Register(MarshalData stub)
		{
			map.Add(stub.GetDataType(), stub);
		}

		public static bool HasRegistered(int type)
		{
			return map.ContainsKey(type);
		}

		/// <summary>
		/// A fresh instance of the type registered under this number, or null.
		/// </summary>
		public static MarshalData Create(int type)
		{
			MarshalData stub;
			if (!map.TryGetValue(type, out stub))
				return null;
			return (MarshalData)Activator.CreateInstance(stub.GetType());
		}

		public abstract int GetDataType();

		protected virtual bool MarshalField(string fieldName, OctetsStream __os__)
		{
			return false;
		}

		protected virtual bool UnmarshalField(string fieldName, OctetsStream __os__)
		{
			return false;
		}

		public virtual StringBuilder AppendTo(StringBuilder sb)
		{
			return sb.Append('{').Append(GetType().Name).Append('}');
		}

		public override string ToString()
		{
			return AppendTo(new StringBuilder()).ToString();
		}

		/// <summary>
		/// Protocol and data types are numbered apart (data type 10 is not protocol 10), so a
		/// protocol takes the protocol entry of its type.
		/// </summary>
		private ConfProtocolData Conf()
		{
			ConfProtocolData conf = this is IO.Protocol ? ProtocolAndDataManager.Instance.GetConfProtocol(GetDataType()) : ProtocolAndDataManager.Instance.GetConfProtocolOrData(GetDataType());
			if (conf == null)
				throw new MarshalException("no protocol entry for type " + GetDataType());
			return conf;
		}

		public virtual OctetsStream marshal(OctetsStream os)
		{
			foreach (ProtocolVar v in Conf().vars)
			{
				if (!MarshalField(v.name, os))
					MarshalSkippedType(v.field, os);
			}
			return os;
		}

		public virtual OctetsStream unmarshal(OctetsStream os)
		{
			foreach (ProtocolVar v in Conf().vars)
			{
				if (!UnmarshalField(v.name, os))
					UnmarshalSkippedType(v.field, os);
			}
			return os;
		}

		/// <summary>
		/// Writes the empty value of a field type: false, 0, "", no bytes, no data, no elements.
		/// </summary>
		public static void MarshalSkippedType(ProtocolComplexType t, OctetsStream os)
		{
			switch ((ProtocolFieldType)t.type)
			{
			case ProtocolFieldType.Bool: os.marshal(false); break;
			case ProtocolFieldType.Byte: os.marshal((byte)0); break;
			case ProtocolFieldType.Short: os.marshal((short)0); break;
			case ProtocolFieldType.Int: os.marshal(0); break;
			case ProtocolFieldType.Long: os.marshal(0L); break;
			case ProtocolFieldType.String:
			case ProtocolFieldType.Octets:
			case ProtocolFieldType.Map:
			case ProtocolFieldType.List: os.compact_uint32(0); break;
			case ProtocolFieldType.Data:
			case ProtocolFieldType.Marshal: os.marshal((MarshalData)null); break;
			case ProtocolFieldType.Protocol: os.marshal((IO.Protocol)null); break;
			default: throw new MarshalException("unknown field type " + t.type);
			}
		}

		/// <summary>
		/// Reads past one value of a field type.
		/// </summary>
		public static void UnmarshalSkippedType(ProtocolComplexType t, OctetsStream os)
		{
			switch ((ProtocolFieldType)t.type)
			{
			case ProtocolFieldType.Bool:
			case ProtocolFieldType.Byte: os.unmarshal_byte(); break;
			case ProtocolFieldType.Short: os.unmarshal_short(); break;
			case ProtocolFieldType.Int: os.unmarshal_int(); break;
			case ProtocolFieldType.Long: os.unmarshal_long(); break;
			case ProtocolFieldType.String:
			case ProtocolFieldType.Octets: os.unmarshal_Octets(); break;
			case ProtocolFieldType.Data:
			case ProtocolFieldType.Marshal: os.uncompact_uint32(); os.unmarshal_Octets(); break;
			case ProtocolFieldType.Protocol: os.uncompact_uint32(); os.uncompact_sint32(); os.unmarshal_Octets(); break;
			case ProtocolFieldType.List:
				for (uint n = os.uncompact_uint32(); n > 0; n--)
					UnmarshalSkippedType(t.list_elem_type, os);
				break;
			case ProtocolFieldType.Map:
				for (uint n = os.uncompact_uint32(); n > 0; n--)
				{
					UnmarshalSkippedType(t.map_key_type, os);
					UnmarshalSkippedType(t.map_value_type, os);
				}
				break;
			default: throw new MarshalException("unknown field type " + t.type);
			}
		}
	}
}
