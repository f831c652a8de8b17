using System;
using System.Collections.Generic;
using System.Linq;
using CALTAVIA;
using CALTAVIA.Net;
using LANRAREL.Realm;
using Xunit;

namespace Game.Tests
{
	/// <summary>
	/// The private chat with a friend and the friend fight through their managers, as JobTests joins them.
	/// </summary>
	[Collection("jobs")]
	public class ChatTests
	{
		static bool chatReady;

		[Fact]
		public void PrivateChat_ALineToTheFriendGoesOut_JoinsTheConversationWhenTaken_AndThePushedReplyFollowsIt()
		{
			JobTests.LogIn(JobTests.Shipped("chatchannels", "chatconst", "friendconst"));
			if (!chatReady)
			{
				// the chat's push tasks (NetworkMan.OnInit starts them in the game; a protocol test may have) and ChatMan
				// listening to them, as Game.Init starts it
				if (BackgroundSingletonTask<BGTaskPrivateChat>.Instance == null)
				{
					BackgroundSingletonTask<BGTaskPublicChat>.CreateInstance();
					BackgroundSingletonTask<BGTaskPrivateChat>.CreateInstance();
				}
				Bean<ChatMan>.Instance.OnInit();
				chatReady = true;
			}
			var bob = new DataRemotePlayer(new PlayerId(7, 1)) { PlayerName = "Bob", Level = 2 };
			Bean<ChatMan>.Instance.ChatToSomeone(bob); // the info page's chat button (UIChatTools.DoPrivateChatToSomeone)
			Assert.Equal(EChatCheckRes.CanChat, Bean<ChatMan>.Instance.CheckChatLegal("hello", ChatChannel.PRIVATE));

			Bean<ChatMan>.Instance.SendPrivateChat(new PrivateChatItemData { msg = "hello", playerId = PlayerId.Self, dstPlayerId = bob.PlayerId, dstRolename = "Bob", chatChannel = ChatChannel.PRIVATE });
			Assert.Empty(Bean<ChatMan>.Instance.GetPrivateChatData(bob.PlayerId));
			JobTests.Answer<TaskPrivateChat>(new PrivateChat_Re());
			Assert.Equal(new[] { "hello" }, Bean<ChatMan>.Instance.GetPrivateChatData(bob.PlayerId).Select(l => l.msg));

			BackgroundSingletonTask<BGTaskPrivateChat>.Instance.Process(new PrivateChat { src_roleid = 7, src_serverid = 1, src_rolename = "Bob", dst_roleid = 5, msg = "hi" });
			List<PrivateChatItemData> lines = Bean<ChatMan>.Instance.GetPrivateChatData(bob.PlayerId);
			Assert.Equal(new[] { "hello", "hi" }, lines.Select(l => l.msg));
			Assert.Equal(bob.PlayerId, lines[1].playerId);
			Assert.Equal(1, Bean<ChatMan>.Instance.NewPrivateMessageCount);
		}

		[Fact]
		public void PublicChat_ARowShowsItsSendersGenderMark_NotTheViewersSetting()
		{
			JobTests.LogIn(JobTests.Shipped("chatchannels", "chatconst", "chatemoticons", "commonconst"));
			Bean<SettingsMan>.Instance.ChatSetting.gender = Gender.GENDERTYPE_NONE; // the viewer shows no gender
			var row = ((UnityEngine.GameObject)UnityEngine.Resources.Load("GUIChatPublicItem")).GetComponent<CALTAVIA.Game.GUIChatPublicItem>();
			row.OnItemDataUpdated(0, new BaseChatItemData { msg = "hi", playerId = new PlayerId(7, 1), rolename = "Bob", chatChannel = ChatChannel.WORLD, ChatGender = Gender.GENDERTYPE_FEMALE });
			Assert.Equal(1f, row.GenderSprite.alpha);
		}

		[Fact]
		public void FriendFight_TheFriendsTroopIsFoughtInTheFriendFightDungeon_ToTheResult()
		{
			var game = JobTests.FightGame(JobTests.Shipped("friendconst", "dungeonclassify", "pvpfightpowersuppress"));
			// TrialMan keeps the fight's two sides in the role's PVP data as its OnInit takes it; its login handlers, which need the arena's tables, stay off
			typeof(TrialMan).GetField("cachedPVPData", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(Bean<TrialMan>.Instance, Singleton<DataRun>.Instance.pvp);

			var earlier = Bean<TaskLayer>.Instance.GetTasks().OfType<TaskDungeonOver>().ToArray();
			// the friend's info page (GUIRemotePlayerInfoPageBasic's fight button) enters the friend fight so
			Bean<DungeonMan>.Instance.CommitDungeonEnter(DungeonPlayType.FriendFight, Config.friendconst.friend_fight_dungeon_id, 6, 0, 1);
			var request = (GFriendLearnDungeonRequest)typeof(TaskDungeonEnter).GetField("request", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance).GetValue(Bean<TaskLayer>.Instance.GetTasks().OfType<TaskDungeonEnter>().Last());
			Assert.Equal(new long[] { 6, 1 }, new long[] { request.opponentId, request.serverId });
			var enter = JobTests.Answer<TaskDungeonEnter>(new DungeonEnter_Re { dungeon = new GDungeon { dungeonid = 4900 }, hiree = null,
				opponent = new GRoleInfo { roleid = 6, rolename = "Bo", level = 2, career = 1, face_id = 1, hair_id = 1, heros = { new GBattleHero { uuid = 600, heroid = 100, level = 2, main_partner = true, troops_index = 1 } } } });
			Assert.Equal(4900, enter.dungeonId);
			for (int i = 0; i < 60; i++) JobTests.Frame(game);

			Assert.Equal(CALTAVIA.Game.GameFSMStateType.Battle, game.GetFSMState());
			var heroes = new List<Client.Character.Hero>();
			foreach (var h in Client.Character.HeroManager.Instance) heroes.Add(h.Value);
			Assert.Equal(2, heroes.Count); // the host's hero and the friend's
			Singleton<Client.StageEventManager>.Instance.FireEvent(Metadata.StageEventType.FightRealStart, Client.StageEventManager.Usage.Immediate);
			Func<TaskDungeonOver[]> overs = () => Bean<TaskLayer>.Instance.GetTasks().OfType<TaskDungeonOver>().Except(earlier).ToArray();
			for (int i = 0; i < 3600 && overs().Length == 0; i++) JobTests.Frame(game);

			var over = Assert.Single(overs());
			Assert.Equal((byte)0, typeof(TaskDungeonOver).GetField("status", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(over)); // won
			Assert.Equal(6, Assert.Single(heroes, h => h.HPIsZero()).GetOwnerPlayerRoleID().roleId); // the friend's hero
		}
	}
}
