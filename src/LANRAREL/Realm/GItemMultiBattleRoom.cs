/*
 * Links a long roomId and a bool available to a nested GRoomExtraItemMultiBattleData, writing and
 * reading each by field name through an OctetsStream. The nested object is passed to the stream
 * whole, and AppendTo hands it to AppendEx.
 */
using System.Text;
using LANRAREL.IO;


namespace LANRAREL.Realm
{
	public class GItemMultiBattleRoom : LANRAREL.Common.MarshalData
	{

		public long roomId = 0;
		/// <summary>
		/// Starts as a new instance rather than null, and that instance is the one passed to the
		/// stream when reading.
		/// </summary>
		public GRoomExtraItemMultiBattleData roomData = new GRoomExtraItemMultiBattleData();
		public bool available = false;

		public GItemMultiBattleRoom()
		{
		}


		public override int GetDataType()
		{
			return 20332;
		}

		protected override bool MarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
		{			
			if (fieldName == "roomId")
			{
				__os__.marshal(roomId);
				return true;
			}
			if (fieldName == "roomData")
			{
				__os__.marshal(roomData);
				return true;
			}
			if (fieldName == "available")
			{
				__os__.marshal(available);
				return true;
			}
			return false;
		}

		protected override bool UnmarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
		{
			if (fieldName == "roomId")
			{
				roomId = __os__.unmarshal_long();
				return true;
			}
			if (fieldName == "roomData")
			{
				// The result is cast back to GRoomExtraItemMultiBattleData, so if the stream
				// returns any other type the cast throws InvalidCastException.
				roomData = (GRoomExtraItemMultiBattleData)__os__.unmarshal(roomData);
				return true;
			}
			if (fieldName == "available")
			{
				available = __os__.unmarshal_bool();
				return true;
			}
			return false;			
		}

	
		public override StringBuilder AppendTo(StringBuilder sb)
		{
			sb.Append("{GItemMultiBattleRoom:{") ;
			sb.Append("roomId:").Append(roomId);
			sb.Append(",roomData:").AppendEx(roomData);
			sb.Append(",available:").Append(available);
			sb.Append("}}");
		
			return sb;
		}
	}
}
