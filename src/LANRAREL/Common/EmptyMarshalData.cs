using System.Text;

namespace LANRAREL.Common
{
	/// <summary>
	/// A record of a data type that holds no fields: it carries its type number and nothing else.
	/// </summary>
	public class EmptyMarshalData : MarshalData
	{
		private readonly int type;

		public EmptyMarshalData(int type)
		{
			this.type = type;
		}

		/// <summary>
		/// The name the protocol table gives the type, or its number.
		/// </summary>
		public string Name
		{
			get
			{
				ConfProtocolData conf = ProtocolAndDataManager.Instance.GetConfProtocolOrData(type);
				return conf != null ? conf.name : type.ToString();
			}
		}

		public override int GetDataType()
		{
			return type;
		}

		public override OctetsStream marshal(OctetsStream os)
		{
			return os;
		}

		public override OctetsStream unmarshal(OctetsStream os)
		{
			return os;
		}

		public override StringBuilder AppendTo(StringBuilder sb)
		{
			return sb.Append('{').Append(Name).Append('}');
		}
	}
}
