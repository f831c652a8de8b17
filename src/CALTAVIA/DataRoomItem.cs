/*
 * Plain data carriers for rooms: a member entry, a crystal-transport member that extends it with
 * transport state, and a server room invite that extends DataInvite with room type, ids and
 * difficulty. None of them hold logic.
 */
using LANRAREL;

namespace CALTAVIA
{
	//房间玩家基本数据

	public class DataCrystalTransportRoomItem : DataRoomItem
	{
		public RaffleColorType	crystalType;		// 运送水晶类型
		public CrystalTransportPosition positionID;	// 押金时水晶位置编号
		public bool				isTopQuality;		// 品质是否最高
		public bool				isTopFightPower;	// 战力是否最高
		public bool				isLogin;			// 选手的登入状态
	}

	//服务器交过来的房间邀请数据
	public class DataRoomInvite : DataInvite
	{
		//邀请类型
		public int id;

		//邀请图标
		public int activityId;

		//副本房间
		public RoomType roomType = RoomType.None;

		//活动房间房间ID
		public long roomId = 0;

		//副本房间活动ID
		public int packDungeonId = 0;
		//活动房间副本等级
		public int hardness;
	}

	/// <summary>
	/// One player in a room; it is also the base type of the crystal-transport entry.
	/// </summary>
	public class DataRoomItem
	{
		public long uuid = 0;
		public PlayerId playerId;
		public int level;//不展示
		public long fightPower;
		public string name;
		public bool isMaster;
		public int viplevel;//不展示
		public int upStar;
		public int CareerId;
		public int FaceStyle;
		public int HairStyle;
		public int HairColorID;
		public int HeroId;
		public int TitleId;

		public RoleType roleType;

		public DataHero hero;

		public int FirstHeroid = 0;	//主角精灵星级

		public bool IsFirstMainPartner = false;	//玩家默认出战的伙伴

		public long FirstHeroFightPower = 0;		//玩家默认出战的伙伴战力
	}
}
