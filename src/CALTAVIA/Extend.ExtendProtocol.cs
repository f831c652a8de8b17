/*
 * Builds the client-side run data for a role from a server GRoleData snapshot, and defines the
 * integer server return codes. NetRoleData's constructor passes parts of the snapshot to
 * NetDataUtil converters, one field per game area, and then hands the snapshot to a Lua hook.
 * RetCode says which return codes call for a reboot and maps connection close codes to
 * RejectReason values.
 */
namespace CALTAVIA
{
	using System;
	using System.Collections.Generic;
	using Pair=System.Collections.Generic.KeyValuePair<object, object>;
	using CALTAVIA;
	


	public class NetRoleData
	{
		public DataRoleRun role;
		public DataHeroRun heroes;
		public DataHeroFashionRun herofashions;
		public DataItemsRun items;
		public DataDungeonsRun dungeons;
		public DataEquipmentRun equipments;
		public DataTreasureRun treasures;
		public DataTasksRun tasks;
		public DataMailsRun mails;
		public DataEidolonsRun eidolons;
		public DataTrialLogin trial;
		public DataShopRun shops;
		public DataDailyPlayRun dailyPlay;
		public DataCaptainRun captains;
		public DataLocalUserFactionRun faction;
		public DataVIPRun vip;
		public DataHeroAwakenRun heroAwaken;
		public DataFactionResearchRun factionResearch;
		public DataHeroTrialRun heroTrial;
		public DataItemGemRun gems;
		public DataTeamDungeonRun teamDungeon;
		public DataTitleRun titles;
		public DataModuleUnlockRewardRun moduleUnlockReward;

		/// <summary>
		/// Several converters read the same part of the snapshot: rolestatus feeds role,
		/// herofashions, tasks, trial and moduleUnlockReward, and hero feeds role and heroes. Some
		/// converters (trial, dailyPlay, teamDungeon, heroTrial and titles) take the whole
		/// snapshot.
		/// </summary>
		public NetRoleData(LANRAREL.Realm.GRoleData gRoleData)
		{
			role = NetDataUtil.ToDataRoleRun(gRoleData.rolebase,
											 gRoleData.rolestatus,
											 gRoleData.hero,
											 gRoleData.rolesurface,
											 gRoleData.hero_lottery_statistics,
											 gRoleData.roleFactionIndispensableData,
                                             gRoleData.captain_planes);

			heroes = NetDataUtil.ToDataHeroRun(gRoleData.hero,
											   gRoleData.partners,
											   gRoleData.hero_troops,
											   gRoleData.hero_assist_troops,
											   gRoleData.hero_war_troops,
											   gRoleData.heroGot,
											   gRoleData.heroRecommendHasObtainReward);

			herofashions = NetDataUtil.ToDataHeroFashionRun(gRoleData.herofashions,
													gRoleData.rolestatus);

			items = NetDataUtil.ToDataItemRun(gRoleData.rolebags);
			dungeons = NetDataUtil.ToDataDungeonRun(gRoleData.roledungeonhistories, gRoleData.rolechapterhistories);
			equipments = NetDataUtil.ToDataEquipmentRun(gRoleData.equipment_slots);
			treasures = NetDataUtil.ToDataTreasureRun(gRoleData.treasure_slots);
			tasks = NetDataUtil.ToDataTasksRun(gRoleData.rolestatus, gRoleData.task_info,
												gRoleData.activity_point_award, gRoleData.achievement_point_award);
			eidolons = NetDataUtil.ToDataEidolonsRun(gRoleData.eidolons, gRoleData.eidolonCouple);
			trial = NetDataUtil.ToDataTrialLogin(gRoleData, gRoleData.rolestatus);
            shops = NetDataUtil.ToDataShopRun(gRoleData.shops);
			dailyPlay = NetDataUtil.ToDataDailyPlayRun(gRoleData);
			teamDungeon = NetDataUtil.ToDataTeamDungeonRun(gRoleData);
			captains = NetDataUtil.ToDataCaptainRun(gRoleData.captains, gRoleData.captain_record);
			vip = NetDataUtil.ToDataVIPRun(gRoleData.vip_bonuses);
			heroAwaken = NetDataUtil.ToDataHeroAwaken(gRoleData.hero_awaken_joints);
			// Reads factionTechs straight off roleFactionIndispensableData, so the snapshot must
			// carry that object or construction throws a NullReferenceException.
			factionResearch = NetDataUtil.ToDataFactionTech(gRoleData.roleFactionIndispensableData.factionTechs);
			heroTrial = NetDataUtil.ToDataHeroTrialRun(gRoleData);
			gems = NetDataUtil.ToDataGemRun(gRoleData.gem_slots);
			titles = NetDataUtil.ToDataTitleRun(gRoleData);
			// Reads access_control_awards straight off rolestatus, which must therefore be
			// non-null as well.
			moduleUnlockReward = NetDataUtil.ToDataModuleUnlockReawrdRun(gRoleData.rolestatus.access_control_awards);
			// This is the last step, so it runs after every C# conversion above. It calls the Lua
			// function named _CopyExtendFields on this object, with the snapshot as its argument.
			this.CallLua("_CopyExtendFields", gRoleData);
		}
	}

	/// <summary>
	/// Integer result codes from the server, where 0 means success and 1 means failure.
	/// </summary>
	public static class RetCode
	{
		public const int Success = 0;
		public const int Failed = 1;
		public const int TokenInvalid = 9;
		public const int WaitInLine = 11;
		public const int ElsePlayerLoggedIn = 17;
		public const int ServerUnderMaintainance = 18;
		public const int ForbidLogin = 19;
		public const int RoleAlreadyExist = 10012;

		/// <summary>
		/// These are the codes for which IsRetCodeNeedReboot returns true. Success, Failed and
		/// RoleAlreadyExist are not in the set.
		/// </summary>
		private static readonly HashSet<int> retCodeNeedReboot = new HashSet<int>(new[]
		{
			ElsePlayerLoggedIn,
			ServerUnderMaintainance,
			ForbidLogin,
            WaitInLine,
			TokenInvalid
		});

		/// <summary>
		/// A set lookup: for example, 17 (ElsePlayerLoggedIn) gives true and 1 (Failed) gives
		/// false.
		/// </summary>
		public static bool IsRetCodeNeedReboot(int retcode)
		{
			return retCodeNeedReboot.Contains(retcode);
		}

		/// <summary>
		/// Only CLOSE_ONERROR maps to Net_ConnectionLost_UnmarshalOrState. Every other close code
		/// gives the generic Net_ConnectionLost.
		/// </summary>
		public static RejectReason ToReason(LANRAREL.IO.CloseCode closeCode)
		{
			if (closeCode == LANRAREL.IO.CloseCode.CLOSE_ONERROR)
				return new RejectReason(FFResult.Net_ConnectionLost_UnmarshalOrState);
			else
				return new RejectReason(FFResult.Net_ConnectionLost);
		}
	}

}
