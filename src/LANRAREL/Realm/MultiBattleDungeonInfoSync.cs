/*
 * Carries a battle-sync payload: long battleId, int dungeonid, byte dungeonPlayType, a GDungeon, a
 * cost-or-bonus result, lists of GRoleInfo and GBattleMonster, and an optional MarshalData.
 * MarshalField and UnmarshalField each handle one named field per call and return false for any
 * unknown name. Reader and writer must use matching types per name: long, int and byte each go
 * through their own unmarshal call. The lists use a compact count followed by elements, and
 * AppendTo prints every field in declaration order after type and serial.
 */
using System.Text;
using LANRAREL.IO;
using LANRAREL.Common;
using System.Collections.Generic;
namespace LANRAREL.Realm
{
	public class MultiBattleDungeonInfoSync : LANRAREL.IO.Protocol
	{
		public const int PROTOCOL_TYPE=20100;
		public long battleId=0;
		public int dungeonid=0;
		/// <summary>
		/// Held as a byte, so only values 0 to 255 fit.
		/// </summary>
		public byte dungeonPlayType=0;
		/// <summary>
		/// Nested structures start as real objects so a fresh instance can be marshalled at once.
		/// </summary>
		public GDungeon dungeonInfo=new GDungeon();
		public GCostOrBonusResult cost=new GCostOrBonusResult();
		public List<GRoleInfo> roleInfos = new List<GRoleInfo>();
		public List<GBattleMonster> monsters = new List<GBattleMonster>();
		/// <summary>
		/// The only field that starts as null. It is written through the general MarshalData
		/// overload and read back with unmarshal_MarshalData rather than into an existing instance.
		/// </summary>
		public MarshalData extraRoomData = null;
		public MultiBattleDungeonInfoSync() : base ( 20100, 10240 )
		{
		}
		protected override bool MarshalField(string fieldName, OctetsStream __os__)
		{
			if(fieldName=="battleId"){
				__os__.marshal(battleId);
				return true;
			}else if(fieldName=="dungeonid"){
				__os__.marshal(dungeonid);
				return true;
			}else if(fieldName=="dungeonPlayType"){
				__os__.marshal(dungeonPlayType);
				return true;
			}else if(fieldName=="dungeonInfo"){
				__os__.marshal((MarshalData)dungeonInfo);
				return true;
			}else if(fieldName=="cost"){
				__os__.marshal((MarshalData)cost);
				return true;
			}else if(fieldName=="roleInfos"){
			// A null role list becomes a zero count, so after a read roleInfos is empty instead of
			// null.
			if(roleInfos!=null){
				__os__.compact_uint32((uint)(roleInfos.Count));
				for (int i = 0; i < roleInfos.Count; ++i){
					__os__.marshal((MarshalData)roleInfos[i]);
				}
			}else{
				__os__.compact_uint32((uint)0);
			}
				return true;
			}else if(fieldName=="monsters"){
			// Same rule as roleInfos: null is written as zero elements.
			if(monsters!=null){
				__os__.compact_uint32((uint)(monsters.Count));
				for (int i = 0; i < monsters.Count; ++i){
					__os__.marshal((MarshalData)monsters[i]);
				}
			}else{
				__os__.compact_uint32((uint)0);
			}
				return true;
			}else if(fieldName=="extraRoomData"){
				// Unlike the other structures, this field is written without a cast because it is
				// already typed as MarshalData.
				__os__.marshal(extraRoomData);
				return true;
			}else return false;
		}
		protected override bool UnmarshalField(string fieldName, OctetsStream __os__)
		{
			if(fieldName=="battleId"){
					battleId=__os__.unmarshal_long();
				return true;
			}else if(fieldName=="dungeonid"){
					dungeonid=__os__.unmarshal_int();
				return true;
			}else if(fieldName=="dungeonPlayType"){
					// Uses the byte reader to match the byte marshal call above. Reading any other
					// width here would misalign every later field.
					dungeonPlayType=__os__.unmarshal_byte();
				return true;
			}else if(fieldName=="dungeonInfo"){
					dungeonInfo=(GDungeon)__os__.unmarshal((MarshalData)dungeonInfo);
				return true;
			}else if(fieldName=="cost"){
					cost=(GCostOrBonusResult)__os__.unmarshal((MarshalData)cost);
				return true;
			}else if(fieldName=="roleInfos"){
					uint size_roleInfos = __os__.uncompact_uint32();
					// The old list is discarded and replaced. The int cast of an oversized count
					// gives a negative capacity, and the constructor throws.
					roleInfos = new List<GRoleInfo>((int)size_roleInfos);
					for (uint i_roleInfos = 0; i_roleInfos < size_roleInfos; ++i_roleInfos){
						// A fresh GRoleInfo is made for every element and swapped for the object
						// unmarshal returns.
						GRoleInfo _x_ = new GRoleInfo();
						_x_=(GRoleInfo)__os__.unmarshal((MarshalData)_x_);
							roleInfos.Add(_x_);
					}
				return true;
			}else if(fieldName=="monsters"){
					uint size_monsters = __os__.uncompact_uint32();
					monsters = new List<GBattleMonster>((int)size_monsters);
					for (uint i_monsters = 0; i_monsters < size_monsters; ++i_monsters){
						// Monsters follow the same per-element pattern with fresh GBattleMonster
						// instances.
						GBattleMonster _x_ = new GBattleMonster();
						_x_=(GBattleMonster)__os__.unmarshal((MarshalData)_x_);
							monsters.Add(_x_);
					}
				return true;
			}else if(fieldName=="extraRoomData"){
					// Unlike the other structures, no existing instance is passed in, and the
					// field takes whatever MarshalData the stream yields.
					extraRoomData=__os__.unmarshal_MarshalData();
				return true;
			}else return false;
		}
		public override StringBuilder AppendTo(StringBuilder sb)
		{
			sb.Append("{MultiBattleDungeonInfoSync:");
			sb.Append("{");
			sb.Append("type:").Append(GetProtocolType());
			sb.Append(",serial:").Append(GetSerial());
			sb.Append(",battleId:").Append(battleId);
			sb.Append(",dungeonid:").Append(dungeonid);
			// A byte is appended as its numeric value, for example dungeonPlayType:3.
			sb.Append(",dungeonPlayType:").Append(dungeonPlayType);
			sb.Append(",dungeonInfo:").AppendEx(dungeonInfo);
			sb.Append(",cost:").AppendEx(cost);
			sb.Append(",roleInfos:");
			if(roleInfos!=null){
				sb.Append('[');
				for (int i = 0; i < roleInfos.Count; ++i){
					if (i != 0) sb.Append(',');
					sb.AppendEx(roleInfos[i]);
				}
				sb.Append("]");
			}else{
					sb.Append("null");
			}

			sb.Append(",monsters:");
			if(monsters!=null){
				sb.Append('[');
				for (int i = 0; i < monsters.Count; ++i){
					if (i != 0) sb.Append(',');
					sb.AppendEx(monsters[i]);
				}
				sb.Append("]");
			}else{
					sb.Append("null");
			}

			// Printed last through AppendEx, as in the field order used above.
			sb.Append(",extraRoomData:").AppendEx(extraRoomData);
			sb.Append("}}");
			return sb;
		}
	}
}
