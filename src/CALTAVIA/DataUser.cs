using UnityEngine;
using System.Collections.Generic;

namespace CALTAVIA
{
	/// <summary>
	/// 玩家信息
	/// </summary>
	public class DataUserRun
	{
		public string userid;
		public long roleid;
		public DataUserVersion version;

		/// <summary>
		/// Drops the version object rather than clearing it, so its dictionary is released too.
		/// </summary>
		public void Clear()
		{
			userid = null;
			roleid = 0;
			version = null;
		}
	}

	/// <summary>
	/// Maps each feature key below to the version string the client last stored for it.
	/// </summary>
	public class DataUserVersion
	{
		/// <summary>
		/// 宗门基础信息
		/// </summary>
		public const string VersionFactionBase = "FactionBase";

		/// <summary>
		/// 宗门成员
		/// </summary>
		public const string VersionFactionMembers = "FactionMembers";

		/// <summary>
		/// 宗门建筑
		/// </summary>
		public const string VersionFactionFacilities = "FactionFacilities";

		/// <summary>
		///  宗门申请者列表
		/// </summary>
		public const string VersionFactionApplicants = "FactionApplicants";

		/// <summary>
		/// 宗门大事件记录
		/// </summary>
		public const string VersionFactionEvents = "FactionEvents";

		/// <summary>
		/// 宗门锁妖塔数据
		/// </summary>
		public const string VersionFactionBoss = "FactionBoss";

		/// <summary>
		/// 食堂留言板数据
		/// </summary>
		public const string VersionFactionRestaurantMessage = "FactionRestaurantMessage";

		/// <summary>
		/// 食堂座位数据
		/// </summary>
		public const string VersionFactionRestaurantSeat = "FactionRestaurantSeat";

		/// <summary>
		/// 宗门常规副本class
		/// </summary>
		public const string VersionFactionRoutineDungeon = "FactionRoutineDungeon";

		/// <summary>
		/// 宗门常规副本rewards
		/// </summary>
		public const string VersionFactionRoutineDungeonRewards = "FactionRoutineDungeonRewards";

		/// <summary>
		/// 宗门常规副本 章节信息
		/// </summary>
		public const string VersionFactionRoutineDungeonChapter = "FactionRoutineDungeonChapter";

		/// <summary>
		/// 邮件数据
		/// </summary>
		public const string VersionMail = "mail";

		/// <summary>
		/// 触发器数据
		/// </summary>
		public const string VersionAlert = "alert";

		/// <summary>
		/// 好友数据
		/// </summary>
		public const string VersionFriend = "friend";

		/// <summary>
		/// 排行榜数据
		/// </summary>
		public const string VersionTopArena = "topArena";

		/// <summary>
		/// 结婚系统
		/// </summary>
		public const string VersionWeddingData = "WeddingData";

		public const string VersionWeddingRing = "WeddingRing";

		public const string VersionCeremonyList = "CeremonyList";

		/// <summary>
		/// 用户数据版本
		/// </summary>
		public Dictionary<string, string> version;

		public string GetVersion(string key)
		{
			string value = string.Empty;
			if (version == null)
			{
				return value;
			}
			// TryGetValue sets value to null when the key is missing, so an unknown key returns
			// null; only a null dictionary returns string.Empty.
			version.TryGetValue(key, out value);
			return value;
		}

		/// <summary>
		/// Does nothing while the dictionary is null; it never creates one, so writes before
		/// assignment are dropped.
		/// </summary>
		public void SetVersion(string key, string version)
		{
			if (this.version == null)
			{
				return;
			}
			this.version[key] = version;
		}

		/// <summary>
		/// Empties the existing dictionary but keeps the instance, so later SetVersion calls still
		/// take effect.
		/// </summary>
		public void Clear()
		{
			version.Clear();
		}
	}
}
