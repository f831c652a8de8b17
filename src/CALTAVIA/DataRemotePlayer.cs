using System.Collections.Generic;

namespace CALTAVIA
{
	/// <summary>
	/// What the client knows of another player: the looks, level, power and online state the
	/// server sent, and the features (item feature ids) the player shows.
	/// </summary>
	public class DataRemotePlayer : IRemoteName
	{
		private readonly List<int> features = new List<int>();

		string IRemoteName.Name
		{
			get { return PlayerName; }
		}

		int IRemoteName.ServerId
		{
			get { return PlayerId.serverId; }
		}

		public DataRemotePlayer(PlayerId playerId)
		{
			PlayerId = playerId;
		}

		public PlayerId PlayerId { get; private set; }
		public RoleType RoleType { get; set; }
		public string PlayerName { get; set; }
		public int CareerId { get; set; }
		public int FaceId { get; set; }
		public int HairId { get; set; }
		public int HairColor { get; set; }
		public int Level { get; set; }
		public string FactionName { get; set; }
		public int TitleId { get; set; }
		public long FightPower { get; set; }
		public bool IsOnline { get; set; }
		public long LastLogoutTime { get; set; }
		public int VipLevel { get; set; }
		public int MainHeroId { get; set; }
		public int UpStar { get; set; }

		public List<int> Features
		{
			get { return features; }
		}

		/// <summary>
		/// The gender of the player's career; none when the career is unknown.
		/// </summary>
		public Gender Gender
		{
			get
			{
				ConfRoleCareer career = Config.Get<ConfRoleCareer>(CareerId);
				return career != null ? career.gender : Gender.GENDERTYPE_NONE;
			}
		}
	}

	/// <summary>
	/// A friend: gifts each way, closeness and the worms on the friend's farm.
	/// </summary>
	public class DataFriend : DataRemotePlayer
	{
		private int farmWormCount;

		public DataFriend(PlayerId playerId) : base(playerId)
		{
		}

		public bool HasGiftReady { get; set; }
		public long LastSentFromAt { get; set; }
		public bool HasBeenSentTo { get; set; }
		public long LastSentGiftAt { get; set; }
		public int Qualifycation { get; set; }
		public int Closeness { get; set; }

		public int FarmWormCount
		{
			get { return farmWormCount; }
		}

		public void SetDirectWormCount(int count)
		{
			farmWormCount = count;
		}

		/// <summary>
		/// Takes worms off the count; it does not go below zero.
		/// </summary>
		public void ReduceDirectWormCount(int count)
		{
			farmWormCount = System.Math.Max(0, farmWormCount - count);
		}
	}

	/// <summary>
	/// A player asking to become a friend, and when the request was made.
	/// </summary>
	public class DataFriendApp : DataRemotePlayer
	{
		public DataFriendApp(PlayerId playerId) : base(playerId)
		{
		}

		public long RequestTime { get; set; }
	}
}
