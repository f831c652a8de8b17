/*
 * Manages one player's team of heroes in a fixed ten-slot array. Slot 0 is the avatar and leader,
 * slots 1–2 fight beside it, slots 3–4 wait off battle and swap with 1–2, and slots 5 and up hold
 * summoned heroes. Creation methods fill slots through HeroManager and attach behaviors, and then
 * SetTeamPositionOfHeros recomputes the formation sectors. Each Tick first handles dead heroes
 * (forced replacement in PVP, a partner switch in tower stages, an avatar change otherwise), then
 * ticks the heroes and keeps a hidden substitute-leader NPC on the leader. That NPC is created
 * lazily and carries the leader, pet, couple and eidolon skills, while StartFight, FightRealStart
 * and EndFight frame each battle.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using CALTAVIA;
using CALTAVIA.Fight;
using CALTAVIA.Game;
using Metadata;
using Unique;
using Unique.StageUnits;
using Client.StageUnits;

namespace Client.Character
{
	/// <summary>
	/// Subclasses hook in through the virtual Tick, StartFight, EndFight, Destroy, _ChangeAvatar,
	/// _OnCreateHero and RefreshScenePet; some branches also test whether this instance is a
	/// HostPlayer.
	/// </summary>
	public class Player 
	{
		/// <summary>
		/// Sizes the heroes array, and together with TroopNum and PartnerNum it fixes the slot
		/// ranges: with 10, 5 and 2 the troop uses slots 0–4 and summons use 5–9.
		/// </summary>
		public static readonly int HeroNum= 10;
		/// <summary>
		/// First slot reserved for summoned heroes; AddTroopHero only fills slots below it and
		/// CreateSummonedHero only fills slots from it upward.
		/// </summary>
		public static readonly int TroopNum = 5;
		/// <summary>
		/// Count of on-battle partners beside slot 0, and also of waiting partners; slot i+1 pairs
		/// with slot i+1+PartnerNum, so 1 pairs with 3 and 2 with 4.
		/// </summary>
		public static readonly int PartnerNum = 2;
		/// <summary>
		/// Static, so one limit is shared by every player; while it is 0, CanCastEidolonSkill is
		/// true from the start and AddEidolonPower clamps every result to 0.
		/// </summary>
		public static int MaxEidolonPower = 0;
		/// <summary>
		/// 队伍中的本人的英雄
		/// 数目为HeroNum, 划分为 (avatar) (1 + partnerNum) (1 + partnerNum)
		/// 第一组hero拥有VIEW且主要呈现于当前场景
		/// 前一组hero出场, 后一组hero等待
		/// 后一组hero在技能发动/HP为0时与前一组hero进行切换
		/// </summary>
		public PlayerInfo info;
		/// <summary>
		/// Slots may be null anywhere, and SwitchPartner, _ReplaceDeadHero and Relive move
		/// references between slots, so a hero's index can change during a fight.
		/// </summary>
		protected readonly Hero[] heroes = new Hero[HeroNum];
        /// <summary>
        /// Filled up to heroes.Length by CreateHero; _DestroyHero nulls an entry instead of
        /// removing it, so positions in the list keep matching slot numbers.
        /// </summary>
        protected List<Hero> originalHeroIndex = new List<Hero>();
        /// <summary>
        /// Only hero data, never spawned; HasHeroInTroopAndAssistByCfgId reads it for destiny
        /// checks, and SetAssistHeroes replaces its contents.
        /// </summary>
        protected List<DataHero> assistHeroes = new List<DataHero>();
		/// <summary>
		/// Cooldown gate for SwitchPartner: a switch needs IsExceed to be true and calls Reset.
		/// Tick advances it outside forced-replacement mode, and StartFight redefines its limit.
		/// </summary>
		public readonly Counter SwitchPartnerCounter = new Counter(float.PositiveInfinity);
		/// <summary>
		/// Read from the current dungeon in StartFight and set back to zero by ClearBattleState, so
		/// outside a fight it is 0.
		/// </summary>
		protected float damageRageGainRate; //伤害获得怒气倍率
		//【被动技能相关的状态变量】更新敌方NPC应当需要的组件
		//军神、被动技，模拟一个假的领袖获得的人物属性
		private NPC substituteLeader;
		/// <summary>
		/// Null until _WarmUpSubstituteLeader creates it; DestroyAllHeros and ClearLeaderSkill
		/// destroy it and set it back to null.
		/// </summary>
		public NPC SubstituteLeader { get { return substituteLeader; } }
		private int eidolonPower; //升灵值, [0, MaxEidolonPower]
		private int eidolonID; //玩家装备的灵卡Id

        public float GetDamageRageGainRate()
        {
            return this.damageRageGainRate;
        }
		/// <summary>
		/// Used together with eidolonID to look up the couple skill in EquipEidolonCoupleSkill.
		/// </summary>
		private int eidolonCoupleLevel;
		private FightStatus _fightStatus;
		/// <summary>
		/// One avatar behavior per player. _ChangeAvatar hands it to whichever hero becomes avatar,
		/// _DestroyHero only resets its target, and only Destroy destroys it.
		/// </summary>
		private HeroBehavior _behavior;
		
        #region public field
		/// <summary>
		/// Without info a new PlayerId (0, 0) is built on every read, and CreateHero passes this
		/// value to HeroManager for each hero.
		/// </summary>
		public PlayerId PlayerID { get { return null == info ? new PlayerId (0, 0) : info.playerId; }}
        public String Name { get { return info != null ? info.Name : null; }}
        public int TitleId { get { return info != null ? info.TitleId : 0; } }
        /// <summary>
        /// Unlike Name, which gives null without info, this gives an empty string.
        /// </summary>
        public String FactionName { get { return (null == info) ? "" : info.FactionName; }}
        public Int32 Level { get { return (null == info) ? 0 : info.Level; }}
        public Int32 EidolonPower { get { return eidolonPower; }}
        /// <summary>
        /// Reports 0 whenever the stage does not allow casting an eidolon, though the stored id is
        /// kept; EquipEidolonCoupleSkill reads the field directly and so ignores this check.
        /// </summary>
        public Int32 EidolonID { get {

				if (StageManager.Instance.IsCanCastEidolon()) {
					return eidolonID;
				}
				return 0; 
			
			}}

		public Int32 EidolonCoupleLevel { get { return eidolonCoupleLevel; }}
        
        /// <summary>
        /// Avatar and CurrentLeader return the same field, so the leader changes whenever
        /// _ChangeAvatar picks a new avatar.
        /// </summary>
        public Hero Avatar { get { return currentAvatar; }}
        public Hero CurrentLeader { get { return currentAvatar; }}
		/// <summary>
		/// 用于排行榜
		/// 计算队伍战斗力
		/// </summary>
		public Int64 FightPower { get; set; }

		/// <summary>
		/// 该状态主要用于控制玩家队伍立绘的显示
		/// 0：不显示立绘状态,而显示相应Avatar
		/// 1：显示静态立绘状态
		/// 2：显示动态立绘状态
		/// </summary>
        public Int32 MainTownStatus { get; set; }
		
		#endregion

		/// <summary>
		/// Set by CreateHero for slot 0, cleared by _DestroyHero when that hero is destroyed, and
		/// replaced by _ChangeAvatar.
		/// </summary>
		private Hero currentAvatar;
		public void SetEidolon(int id)
        {
			eidolonID = id;
        }
        public void SetEidolonCoupleLevel(Int32 level)
        {
            eidolonCoupleLevel = level;
        }
        /// <summary>
        /// Grounds the leader at pos first; every other hero is then placed at its own
        /// GetPositionInTeam result, so a missing leader leaves pos unused.
        /// </summary>
        public void SetPositionOfAllHero(FFVector3 pos)
		{
			if (CurrentLeader != null) CurrentLeader.Position = StageManager.GetCharacterPositionOnGround(pos, CurrentLeader.SkinWidth);
			for (int i=0; i<heroes.Length; ++i)
			{
				if (heroes[i] != null && heroes[i] != CurrentLeader)
				{
					heroes[i].Position = heroes [i].GetPositionInTeam (true);
				}
			}
		}

		/// <summary>
		/// Anchors slot 0, offsets every other hero by the difference of its PVP layout entry from
		/// slot 0's, along slot 0's forward and right axes, and finally shifts the group so its
		/// mean position lands on pos.
		/// </summary>
		public void SetPositionOfAllHero_PVP(FFVector3 pos)
		{
			// Slot 0 is used without a null check, so a hero must be there.
			heroes[0].Position = StageManager.GetCharacterPositionOnGround(pos, heroes[0].SkinWidth); // 先定指挥中心队长

			List<FFVector2> teamPositions = _GetPVPTeamPositionOfAllHeros();
			for (int i = 1; i < heroes.Length; ++i)
			{
				if (heroes[i] != null)
				{
					FFRotation1 f = heroes[0].Forward;
					FFRotation1 r = heroes[0].Right;
					// Worked example: with entry (1, 0) for slot 0 and (3, -1) for slot i, v is
					// forward times -2 plus right times 1.
					FFVector3 v = f.ToVector3() * (teamPositions[0].x - teamPositions[i].x);
					v += r.ToVector3() * (teamPositions[0].y - teamPositions[i].y);
					heroes[i].Position = StageManager.GetReachablePosition(heroes[0].Position, v, heroes[i].Radius, heroes[i].SkinWidth); 
				}
			}

			// Recentering counts every non-null slot, including waiting and summoned heroes, which
			// sit at their layout offsets too.
			_MoveCentralPointTo(pos);
		}

		/// <summary>
		/// Same direction as the PVP layout, but each hero's distance from slot 0 is fixed to twice
		/// the sum of the two radii before the group is recentered on pos.
		/// </summary>
		public void SetPositionOfAllHero_PeakPVP(FFVector3 pos)
		{
			heroes[0].Position = StageManager.GetCharacterPositionOnGround(pos, heroes[0].SkinWidth); // 先定指挥中心队长
			
			List<FFVector2> teamPositions = _GetPVPTeamPositionOfAllHeros();
			for (int i = 1; i < heroes.Length; ++i)
			{
				if (heroes[i] != null)
				{
					FFRotation1 f = heroes[0].Forward;
					FFRotation1 r = heroes[0].Right;
					FFVector3 v = f.ToVector3() * (teamPositions[0].x - teamPositions[i].x);
					v += r.ToVector3() * (teamPositions[0].y - teamPositions[i].y);
					// Example: radii of 0.5 and 0.7 put the hero 2.4 units from slot 0 in the
					// layout direction, whatever the configured spacing.
					v = v.normalized * (heroes[i].Radius + heroes[0].Radius) * 2f;
					heroes[i].Position = StageManager.GetReachablePosition(heroes[0].Position, v, heroes[i].Radius, heroes[i].SkinWidth); 
				}
			}
			
			_MoveCentralPointTo(pos);
		}

		/// <summary>
		/// Stops after the first main hero found in slot order, so at most one hero changes skin.
		/// </summary>
		public void RefreshMainHeroSkin()
		{
			for (int i=0; i<HeroNum; ++i)
			{
				var hero = GetHero(i);
				if (hero != null && hero.IsMainHero) {
					hero.ChangeSkin();
					break;
				}
			}
		}

		/// <summary>
		/// Builds one layout entry per slot. Slots that are null or off battle stay zero. Heroes
		/// sharing a position_in_team form a group, and the group size chooses a row of
		/// team_position_pvp offsets added to that shared position.
		/// </summary>
		private List<FFVector2> _GetPVPTeamPositionOfAllHeros()
		{
			List<FFVector2> teamPostions = new List<FFVector2>();
			for (int i=0; i<heroes.Length; ++i) {
				teamPostions.Add(FFVector2.zero);
			}
			
			// 处理特殊站位: 一队的两个人(队长组/管理组)分别站在同一个地方, 同一个地方的人分别站在该点的队形上
			using (TempList<int> heroesAtSameTeamPos = TempList<int>.Alloc()) {
				for (int i = 0; i < heroes.Length; ++i) {
					Hero hero = GetHero(i);
					// A non-zero entry means the slot was already filled as a member of an earlier
					// group, so the group is not laid out twice.
					if (hero == null || hero.IsOffBattle() || !teamPostions[i].IsZero()) {
						continue;
					}

					float teamPos = hero.Data.Conf.position_in_team;
					
					heroesAtSameTeamPos.Clear();
					_GetHeroWithSameTeamPos(teamPos, heroesAtSameTeamPos);
                    
                    var conf_team_positions = Config.fight.assistantHero.team_position_pvp;
					// The row index is the group size minus one, clamped to the last configured
					// row: three heroes at one position with two rows configured use row 1.
					var teamPositionPVP = conf_team_positions[Math.Min(conf_team_positions.Count - 1, heroesAtSameTeamPos.Count - 1)];					
					// Offsets are handed out in ascending slot order, because
					// _GetHeroWithSameTeamPos lists indices that way.
					for (int j = 0; j < teamPositionPVP.Count; ++j) {
						// 横向纵向位置不能分开算
						teamPostions[heroesAtSameTeamPos[j]] = new FFVector2(teamPos + teamPositionPVP[j].x, teamPositionPVP[j].y);
					}
				}
			}

			return teamPostions;
		}

		/// <summary>
		/// Appends the indices of on-battle heroes whose position_in_team matches, compared with
		/// EqualsEx rather than ==, in ascending slot order.
		/// </summary>
		private void _GetHeroWithSameTeamPos(float teamPos, IList<int> list)
		{
			for (int i = 0; i < heroes.Length; ++i) {
				if (heroes[i] != null && !heroes[i].IsOffBattle() && heroes[i].Data.Conf.position_in_team.EqualsEx(teamPos)) {
					list.Add(i);
				}
			}
		}

		/// <summary>
		/// Moves every present hero by the same vector, from the current mean position to pos, with
		/// each move resolved through GetReachablePosition.
		/// </summary>
		private void _MoveCentralPointTo(FFVector3 pos)
		{
			FFVector3 cur = FFVector3.zero;
			int heroNum = 0;
			for (int i=0; i<heroes.Length; ++i)
			{
				if (heroes[i] != null)
				{
					cur += heroes[i].Position;
					heroNum += 1;
				}
			}
			cur/= heroNum;

			FFVector3 v = pos - cur;

			for (int i=0; i<heroes.Length; ++i)
			{
				if (heroes[i] != null) {
					heroes[i].Position = StageManager.GetReachablePosition(heroes[i].Position, v, heroes[i].Radius, heroes[i].SkinWidth);
				}
			}
		}

		public void SetRotationOfAllHero(FFRotation1 r)
		{
			for (int i=0; i<heroes.Length; ++i)
			{
				if (heroes[i] != null)
				{
					heroes[i].Rotation = r;
				}
			}
		}

		/// <summary>
		/// Checks every slot after the on-battle group, so a summoned hero in slots 5–9 also makes
		/// this true.
		/// </summary>
		public bool HasOffBattleHero()
		{
			for (int i = PartnerNum + 1; i < HeroNum; ++i) {
				if (GetHero(i) != null)
					return true;
			}
			return false;
		}

		/// <summary>
		/// Runs only in battle, after the cooldown has elapsed, and unless _WillDieIfSwitchPartner
		/// says so. Each on-battle partner goes off battle and its waiting pair comes on, casting
		/// its SwitchSkill only when its HP is not zero. The slot references are swapped in either
		/// case.
		/// </summary>
		public void SwitchPartner()
		{
			if (!Singleton<FightExteranlAPI>.Instance.IsBattle())
				return;
			if(!SwitchPartnerCounter.IsExceed() || _WillDieIfSwitchPartner())
				return;
			
			// Reset before any swap so the cooldown restarts even though positions and avatar are
			// updated afterwards.
			SwitchPartnerCounter.Reset();
			for (int i = 0; i < PartnerNum; ++i)
			{
				Hero heroOnBattle = heroes[i+1];
				Hero heroOffBattle = heroes[i+1+PartnerNum];
				if (heroOnBattle != null) heroOnBattle.GoOffBattle(true);
				if (heroOffBattle != null && !heroOffBattle.HPIsZero())
				{
					heroOffBattle.AppearOnBattle();
					heroOffBattle.CastSkill(heroOffBattle.SwitchSkill, heroOffBattle);
				}
				//直接交换heroes中指针，减少后续逻辑带来的不确定性
				heroes[i+1] = heroOffBattle;
				heroes[i+1+PartnerNum] = heroOnBattle;
			}
			SetTeamPositionOfHeros();
			for (int i = 0; i < PartnerNum; ++i)
			{
				Hero heroOnBattle = heroes[i+1];
				Hero heroOffBattle = heroes[i+1+PartnerNum];
				if (heroOnBattle != null) {
					// Here heroOnBattle is the incoming hero: it takes the outgoing hero's spot
					// when that hero exists with HP left, otherwise its own team position.
					if (heroOffBattle != null && !heroOffBattle.HPIsZero()) heroOnBattle.Position = heroOffBattle.Position;
					else heroOnBattle.Position = heroOnBattle.GetPositionInTeam(true);
				}
			}
			// After the swap, _FindNextAvatar takes the first living hero in slots 0–2, so a dead
			// slot 0 hands control to a newly arrived partner.
			_ChangeAvatar(_FindNextAvatar());
            Singleton<StageEventManager>.Instance.FireEvent(new CALTAVIA.Fight.SwithPartnerEvnet(this.PlayerID), StageEventManager.Usage.Immediate);
		}

		public void SetEidolonPower(int power)
		{
			eidolonPower = power;
		}
		
		public bool CanCastEidolonSkill()
		{
			return eidolonPower >= MaxEidolonPower;
		}
		
		public void EidolonSkillCasted()
		{
			eidolonPower = 0;
		}

		/// <summary>
		/// Each ultimate adds one eidolon point, subject to the clamp in AddEidolonPower.
		/// </summary>
		public void UltiSkillCasted()
		{
			AddEidolonPower(1);
		}

		/// <summary>
		/// Clamps to [0, MaxEidolonPower]: with a maximum of 5 and power 4, adding 3 gives 5, and
		/// adding -7 gives 0.
		/// </summary>
		public void AddEidolonPower(int value)
		{
            eidolonPower += value;
			if (eidolonPower > MaxEidolonPower)
				eidolonPower = MaxEidolonPower;
			if (eidolonPower < 0)
				eidolonPower = 0;
		}

		public void SetFightStatus(FightStatus status)
		{
			_fightStatus = status;
		}

		public FightStatus GetFightStatus()
		{
			return _fightStatus;
		}

		/// <summary>
		/// Fills the first empty slot below TroopNum and returns null for null data or a full
		/// troop. If slot 0 was empty, the new hero becomes the avatar inside CreateHero, so
		/// CurrentLeader is set before Camp is copied.
		/// </summary>
		public Hero AddTroopHero( DataHero dataHero, FFVector3 pos, FFRotation1 rot, bool isRemoteHeros, bool isRobot )
		{
			if (dataHero == null)
			{
				LogMan.Warning("@关卡策划,队伍中没有足够的英雄!");
				return null;
			}
			
			int i = 0;
			for (; i < TroopNum; i++)
			{
				if (GetHero(i) == null)
				{
					break;
				}
			}
			// Reached only when every troop slot is occupied.
			if (!(i < TroopNum))
				return null;//该槽位已经有英雄了
			Hero hero = CreateHero(i, dataHero, dataHero.IsMainHero, false, isRemoteHeros, isRobot);
			// Slots PartnerNum+1 to 2*PartnerNum (3 and 4) start waiting off battle; all others
			// appear on battle.
			if(i > PartnerNum && i <= 2*PartnerNum)
				hero.GoOffBattle(true);
			else 
				hero.AppearOnBattle();
			hero.Position = pos;
			hero.Rotation = rot;
			hero.Camp = CurrentLeader.Camp;
			SetTeamPositionOfHeros();
			ActiveHeroDestiny();
			return hero;
		}

		/// <summary>
		/// The list index is the slot, up to HeroNum entries. Null entries leave their slot empty,
		/// except a null leader, which aborts before anything more is created. Slot 0 then becomes
		/// the avatar and every other hero an assistant.
		/// </summary>
		public void CreateTroops(IList<DataHero> troops, bool isRemoteHeros, bool isRobot)
		{
            if (troops == null || troops.Count == 0)
			{
				LogMan.Error("小伙伴都跑光了！你是不是点了清空队伍！！从实招来！！！");
				return;				
			}
            for (int i = 0; i < troops.Count && i < HeroNum; ++i)
            {
                if (troops[i] == null)
                {
                    if (i == 0)
                    {
                        LogMan.Error("队长消失啦！你是不是点了清空队伍！！从实招来！！！");
                        return;
                    }
                }
                else
                    CreateHero(i, troops[i], troops[i].IsMainHero, false, isRemoteHeros, isRobot);
            }
			// Slot 0 is non-null here, because a null or missing first entry returns before this
			// point.
			GetHero (0).ChangeToAvatar ();
			//只挂载英雄们，先不设置行为，不(改走神经)
			for (int i=1; i<HeroNum; ++i)
			{
				Hero h = GetHero(i);
				if (h != null)
				{
					h.ChangeToAssistant();
					if(i > PartnerNum && i <= 2*PartnerNum)
						h.GoOffBattle(true);
					else h.AppearOnBattle();
				}
			}
			SetTeamPositionOfHeros();
			ActiveHeroDestiny();
		}

		/// <summary>
		/// The list comes from TempList.Alloc, which other methods here release with using, so the
		/// caller should dispose it the same way.
		/// </summary>
		public TempList<Hero> GetSummonHeroes()
		{
			TempList<Hero> result = TempList<Hero>.Alloc();
			for (int i = TroopNum; i < heroes.Length; ++i)
			{
				Hero h = GetHero(i);
				// Only heroes whose stage unit is a SummonedHero are returned, even within the
				// summon slots.
				if (h != null && h.stageUnit is Client.StageUnits.SummonedHero)
				{
					result.Add(h);
				}
			}
			return result;
		}

		/// <summary>
		/// Uses the first empty slot at or after TroopNum and returns null when all are taken.
		/// </summary>
		public Hero CreateSummonedHero(DataHero data)
		{
			// 找个空节点来放召唤的英雄。
			int i = TroopNum;
			for (; i < heroes.Length; i++)
			{
				if (GetHero(i) == null)
				{
					break;
				}
			}
			if (!(i<heroes.Length))
			{
				LogMan.Warning("队伍位置满了，放不下英雄啦");
				return null;
			}
			// Passing isRobot true has no effect on the behavior here, because a hero outside slot
			// 0 gets an AssistantHeroBehaviour in _CreateHeroBehavior.
			Hero hero = CreateHero(i, data, false, false, false, true);
			SetTeamPositionOfHeros();
			return hero;
		}

		/// <summary>
		/// Replaces any hero already in the slot. It picks a skin for the slot, creates the hero,
		/// and records it in heroes and originalHeroIndex. Slot 0 becomes currentAvatar, then the
		/// hero's data is rebuilt before its behavior and the _OnCreateHero hook run.
		/// </summary>
		public Hero CreateHero( int index, DataHero data, bool isMainHero, bool isInTown, bool isRemote = false, bool isRobot = false )
		{
			if (index >= heroes.Length)
				return null;
			// Destroying the old occupant first also destroys its behavior, unless that behavior
			// is the shared avatar behavior.
			_DestroyHero(index);

			bool isAvatar = index == 0;
			//【人物部分】人物表现（id只用于其他系统确保从战斗结束后可以找到回来）
			//【view key仅和我有关】战斗开始前并不会在队伍中等待的，而是采用施放技能的方式来登场
			DataCharacterSkin view = Singleton<CharacterSkinManager>.Instance.SetSkinForScene(info, data, index);
			//【英雄对象】
			Hero hero = Singleton<HeroManager>.Instance.CreateHero(data, isMainHero, PlayerID, view,  isInTown, isAvatar);
			heroes[index] = hero;
            // originalHeroIndex records each hero at the slot it was created in, and Relive uses
            // a hero's position in this list as its slot.
            while (originalHeroIndex.Count < heroes.Length) originalHeroIndex.Add(null);
            originalHeroIndex[index] = hero;
			if (isAvatar)
				currentAvatar = hero;
			// IsShadow must be set before _CreateHeroBehavior, which picks remote behaviors from
			// it.
			hero.IsShadow = isRemote;
			// The character data is rebuilt and ticked with zero time so attributes exist before a
			// behavior starts reading them.
			hero.RebuildCharacterData(true);
			hero.TickCharacterData(0);
			//【技能】
			hero.SetBehavior(_CreateHeroBehavior(hero,isRobot));
			_OnCreateHero(index);
			return hero;
		}

		/// <summary>
		/// Identical to the overload above, except that a non-zero overrideViewId picks the skin by
		/// that id; 0 falls back to the per-slot skin.
		/// </summary>
		public Hero CreateHero( int index, DataHero data, bool isMainHero, bool isInTown, bool isRemote, bool isRobot, int overrideViewId )
		{
			if (index >= heroes.Length)
				return null;
			_DestroyHero(index);

			bool isAvatar = index == 0;
			//【人物部分】人物表现（id只用于其他系统确保从战斗结束后可以找到回来）
			//【view key仅和我有关】战斗开始前并不会在队伍中等待的，而是采用施放技能的方式来登场
			DataCharacterSkin view;
            if (overrideViewId != 0)
            {
                view = Singleton<CharacterSkinManager>.Instance.SetSkinForScene(overrideViewId);
            }
            else
            {
                view = Singleton<CharacterSkinManager>.Instance.SetSkinForScene(info, data, index);
            }
			//【英雄对象】
			Hero hero = Singleton<HeroManager>.Instance.CreateHero(data, isMainHero, PlayerID, view,  isInTown, isAvatar);
			heroes[index] = hero;
            while (originalHeroIndex.Count < heroes.Length) originalHeroIndex.Add(null);
            originalHeroIndex[index] = hero;
			if (isAvatar)
				currentAvatar = hero;
			hero.IsShadow = isRemote;
			hero.RebuildCharacterData(true);
			hero.TickCharacterData(0);
			//【技能】
			hero.SetBehavior(_CreateHeroBehavior(hero,isRobot));
			_OnCreateHero(index);
			return hero;
		}

		/// <summary>
		/// A hero reporting IsAvatar gets the shared _behavior, which is created once on first
		/// need. Its kind (remote, robot or normal) is fixed by that first call and reused
		/// afterwards. Other heroes get a new remote or assistant behavior each time.
		/// </summary>
		private HeroBehavior _CreateHeroBehavior(Hero hero, bool isRobot)
		{
			if (hero.IsShadow)
			{
				if (hero.IsAvatar())
				{
					if (_behavior == null) _behavior = new RemoteHeroBehavior(hero);
					return _behavior;
				}
				else return new RemoteHeroBehavior(hero);
			}
			else
			{
				if (hero.IsAvatar())
				{
					if (_behavior == null)
					{
						if (isRobot)
							_behavior = new RobotAvatarHeroBehaviour(hero);
						else
							_behavior = new AvatarHeroBehaviour(hero);
					}
					return _behavior;
				}
				else return new AssistantHeroBehaviour(hero);
			}
		}

		//指定位置找角色（含Avatar)
		public Hero GetHero(int index)
		{
			return heroes.GetItemEx(index);
		}
		public Hero GetHero(HeroIndex index)
		{
			return GetHero((int)index);
		}
		/// <summary>
		/// Linear search over the troop and summon slots; heroes without Data are skipped, and null
		/// is returned when nothing matches.
		/// </summary>
		public Hero GetHeroByUUID(long uuid)
		{
			for (int index = 0; index < HeroNum; ++index)
			{
				Hero hero = heroes[index];
				if (hero != null && hero.Data != null)
				{
                    if (hero.Data.uuid == uuid)
						return hero;
                }
			}
			return null;
		}
		public void ForEachHero(Action<Hero> action) {
			heroes.ForEachNotNullEx(hero => action(hero));
		}

		/// <summary>
		/// The shared avatar behavior survives this call, since _DestroyHero only resets its
		/// target; Destroy disposes of it afterwards.
		/// </summary>
		public void DestroyAllHeros()
		{
			for (int i = 0; i < heroes.Length; i++)
			{
				_DestroyHero(i);
			}
			if (substituteLeader != null)
			{
				NPCManager.Instance.DestroyNPC(substituteLeader);
				substituteLeader = null;
			}
		}
		
		/// <summary>
		/// Heroes go first so the shared behavior is only reset during their destruction and then
		/// destroyed once here.
		/// </summary>
		public virtual void Destroy()
		{
			DestroyAllHeros();
			if (_behavior != null) _behavior.Destroy();
		}

		//根据队长的军神技，以后可以添加其他的判断条件，但目前直接是根据军神技
		//	Player的军神技应该只会有一个，从军神技中找到第一个可用的
		public Int32 GetEquipedEidolonSkillId()
		{
			// Read from the current leader, so the answer follows avatar changes.
			return CurrentLeader.GetEidolonSkill();
		}

        /// <summary>
        /// 释放军神技，
        ///     如果目标是敌对的，那么让替身队长对其释放，
        ///     否则让替身队长对队长释放
        /// </summary>
		public Boolean CastEidolonSkill(Character target)
		{
			if (!CanCastEidolonSkill())
				return false; //还不能释放军神技
            _WarmUpSubstituteLeader();
            Int32 eidolonSkillId = CurrentLeader.GetEidolonSkill();
            if (eidolonSkillId <= 0)
                return false;
            Skill eidolonSkill = substituteLeader.GetSkill(eidolonSkillId);
            if (eidolonSkill == null)
            {
                substituteLeader.CreateSkill(eidolonSkillId);
                eidolonSkill = substituteLeader.GetSkill(eidolonSkillId);
            }
            if (eidolonSkill == null)
                return false;
            FFResult castResult = FFResult.None;
            if (eidolonSkill.TargetType != (int)EffectTargetType.Self && target != null)
			{
				castResult = substituteLeader.CastSkill(eidolonSkill.ID, target);
			}
			if (castResult != FFResult.Success)
				castResult = substituteLeader.CastSkill(eidolonSkill.ID, CurrentLeader);
			if (castResult == FFResult.Success)
				EidolonSkillCasted();
			else
				LogMan.Warning("释放军神技失败，{0}", ErrorMan.FormatResult(castResult));
			return castResult == FFResult.Success;
		}
		public void SetCamp(EffectCampType camp)
		{
			for (int i = 0; i < heroes.Length; i++)
			{
				if(heroes[i] != null) heroes[i].Camp = camp;
			}
		}
		/// <summary>
		/// Dead-hero handling comes before the heroes tick, so a replacement or switch takes effect
		/// in the same frame; the substitute leader follows the leader after all heroes have moved.
		/// </summary>
		public virtual void Tick(float deltaTime)
		{
			if (_ForceReplaceDeadHero())
			{
				_ReplaceDeadHero();
			}
			else
			{
				// The switch cooldown only advances outside forced-replacement mode, so in PVP,
				// except for the host player in a tower, Tick never moves it.
				SwitchPartnerCounter.Increase(deltaTime);
				if (StageManager.Instance.IsTower())
				{
					_SwitchHeroIfNoAliveHeroOnBattle();
				}
				else
				{
					_ChangeAvatarIfAvatarDead();
				}
			}
			for (int i = 0; i < heroes.Length; i++)
			{
				Hero hero = heroes[i];
				if (hero != null) {
					hero.Tick(deltaTime);
				}
			}
			if (substituteLeader != null)
			{
				if (CurrentLeader != null)
				{
					substituteLeader.Position = CurrentLeader.Position;
					substituteLeader.Rotation = CurrentLeader.Rotation;
				}
			}
		}
		
		public void CheckDeath()
		{
			for (int i = 0; i < heroes.Length; i++)
			{
				Hero hero = heroes[i];
				if (hero != null) {
					hero.CheckDeath();
				}
			}
		}

		/// <summary>
		/// Both checks must pass: HP at zero alone does not count as dead here.
		/// </summary>
		private Boolean _IsDead(Hero hero)
		{
			return hero.HPIsZero() && hero.IsDead();
		}

		/// <summary>
		/// False while slot 0 has HP. Otherwise it is true unless some hero from slot 3 upward,
		/// summons included, still has HP, since switching would bring no living hero forward.
		/// </summary>
		private Boolean _WillDieIfSwitchPartner()
		{
			Hero hero = heroes[0];
			Global.Assert(hero != null);
			if (hero.HPIsZero())
			{
				//如果场上的角色都HP为零了，还交换角色，那站上去还是0
				Boolean foundHeroWithPositiveHP = false;
				for (int i = PartnerNum + 1; i < HeroNum; ++i)
				{
					Hero theHero = GetHero(i);
					if (theHero != null && !theHero.HPIsZero())
					{
						foundHeroWithPositiveHP = true;
						break;
					}
				}
				return !foundHeroWithPositiveHP;
			}
			//队长活着呢
			return false;
		}
        
        public bool IsEnabled()
        {
            return disableControlLocks == 0;
        }
        private int disableControlLocks = 0;
        /// <summary>
        /// Disabling adds a lock and enabling removes one, never below zero; AI is toggled only
        /// when the enabled state actually flips. Example: two disables give 2 locks, the first
        /// enable leaves 1 and changes nothing, and the second reactivates the AI.
        /// </summary>
        public void EnableControl(bool enable)
        {
            bool cur = IsEnabled();

            if (enable)
                --disableControlLocks;
            else
                ++disableControlLocks;
            if (disableControlLocks < 0)
                disableControlLocks = 0;

            bool x = IsEnabled();
            if (cur != x)
            {
                for (int i = 0; i < heroes.Length; ++i)
                {
                    if (heroes[i] != null && heroes[i].Behavior != null)
                    {
                        if (heroes[i].stageUnit != null)
                        {
                            // When the state flips, enable equals the new state, so passing it is
                            // consistent with IsEnabled.
                            heroes[i].stageUnit.SetAIActive(enable);
                        }
                    }
                }
            }
            if (this is HostPlayer)
            {
                LogMan.StackDebugLog("Set HostPlayer AI enable = {0}, locks = {1}", enable, disableControlLocks);
            }
        }
        /// <summary>
        /// Counts every slot, waiting and summoned heroes included, and gives true when no hero
        /// exists at all.
        /// </summary>
        public Boolean IsDead()
    	{
    		for (int i = 0; i < heroes.Length; i++)
    		{
    			if (heroes[i] != null && !heroes[i].HPIsZero())
                {
                    return false;
                }
    		}
            return true;
    	}
        
        /// <summary>
        /// Average attack is computed once and copied to every hero and to the substitute leader.
        /// The dungeon rage rate and initial rage apply only when the current dungeon's config is
        /// found.
        /// </summary>
        public virtual void StartFight()
        {
            ClearBattleState();

            ConfDungeon curDungeon = Config.Get<ConfDungeon>(StageManager.Instance.CurrentDungeonID);
			
            double avgAttack = GetAverageAttack();
            
            if (curDungeon != null)
            {
                damageRageGainRate = curDungeon.damage_gain_rage_rate;
                ForEachHero(hero => {
                    hero.AddRage(curDungeon.init_rage);
                    hero.GetCharacterBaseData().AvgAttack = avgAttack;
                });
            }
            if (substituteLeader != null)
            {
                substituteLeader.GetCharacterBaseData().AvgAttack = avgAttack;
            }
            SetFightStatus(StageManager.Instance.GetStageInitialFightStatus());
            ResetUltiSkillCoolTime();
			var dict = Config.fight.assistantHero;
			SwitchPartnerCounter.Redefine(dict.switchPartnerCoolTime);
			// Advancing by the cool time minus the initial cool time leaves only the initial cool
			// time to wait: with 10 and 3 the counter starts 7 in, so the first switch opens after
			// 3 more seconds of Tick.
			SwitchPartnerCounter.Increase(dict.switchPartnerCoolTime - dict.switchPartnerInitCoolTime);
        }

		/// <summary>
		/// Heroes at zero HP keep their old ultimate cooldown.
		/// </summary>
		public void ResetUltiSkillCoolTime()
		{
			ForEachHero(hero => {
				if (!hero.HPIsZero()) hero.UltiSkillCoolTime.Redefine(Config.fight.hero.ultiSkillCommonCoolTime);
			});
		}
        
        /// <summary>
        /// Zeroes the rage rate and resets every hero behavior, clearing move-to input by default.
        /// </summary>
        public void ClearBattleState()
        {
            damageRageGainRate = 0;
            ResetBehavior();
        }

        public void ResetBehavior(bool clearMoveToInput = true)
        {
            for (int i = 0; i < heroes.Length; ++i)
            {
                if (heroes[i] != null && heroes[i].Behavior != null)
                {
                    heroes[i].Behavior.Reset(clearMoveToInput);
                }
            }
        }

        public void SetStageNotDamageable(bool notDamageable)
        {
            for (int i = 0; i < heroes.Length; ++i)
            {
                if (heroes[i] != null)
                {
                    heroes[i].StageNotDamagable = notDamageable;
                }
            }
        }
		
		/// <summary>
		/// Returns the player to manual fight status after clearing battle state.
		/// </summary>
		public virtual void EndFight()
		{
			ClearBattleState();
			SetFightStatus(FightStatus.Manual);
		}

		/// <summary>
		/// The condition groups as (host player and tutorial unfinished) or peak fight, so leader
		/// skills are skipped for every player in a peak fight. Couple skills apply only in PVP
		/// outside peak fights, and the host-only buffs and head text come before pet and dungeon
		/// skills.
		/// </summary>
		public void FightRealStart()
		{
			if (this == PlayerManager.Instance.GetHostPlayer() &&
                !Bean<TutorialMan>.Instance.IsTutorialFinished(Config.tutorialconst.exchange_leader_tutorial_id) ||
                StageManager.Instance.IsPeakFight())
			{
				//代码需要知道玩家是否完成这个引导，用于显示对应的立绘
				//在这个引导完成后才装备被动技，引导一进来的时候显示的立绘和身份都是队长
				//如果玩家不做这个引导，可能一开始就看到导师被动技的效果了。
			}
			else
			{
				EquipLeaderSkill();
			}

            if (StageManager.Instance.IsPVP() && !StageManager.Instance.IsPeakFight()) {
                //PVP的话初始化灵魂伴侣
                EquipEidolonCoupleSkill();
            }

			if (this == PlayerManager.Instance.GetHostPlayer()) {
				EquipEndlessChallengeBuffs();
				EquipTopTournamentBuffs();
				ShowHeadMessage();
			}

			if (!StageManager.Instance.IsStripped())
			{
				EquipPetSkill();
			}
			AddDungeonBuffs();
		}

		/// <summary>
		/// An id with level-1 skill data becomes an active skill on the avatar. Otherwise a
		/// configured leader skill goes to the substitute leader as a passive, and any other
		/// configured skill to the avatar. Unknown ids and 0 are ignored.
		/// </summary>
		private void EquipPetSkill(int id)
		{
			if (id == 0) return;
			SkillData skillData = SkillDataManager.Instance.GetSkillData(id, 1);
			if (skillData != null)
			{
				Avatar.CreateSkill(id);
				return;
			}
			ConfSkill cfg = Config.Get<ConfSkill>(id, false);
			if (cfg != null)
			{
				if (cfg.skill_type == SkillType.LeaderSkill)
				{
					substituteLeader.CreatePassiveSkill(id);
				}
				else
				{
					Avatar.CreatePassiveSkill(id);
				}
			}
		}

		/// <summary>
		/// Does nothing unless a substitute leader already exists, as when FightRealStart skipped
		/// EquipLeaderSkill and nothing else created one.
		/// </summary>
		private void EquipPetSkill()
		{
			if (substituteLeader != null && Avatar != null && info != null && info.PetId > 0)
			{
				ConfPet petCfg = Config.Get<ConfPet>(info.PetId);
				if (petCfg != null)
				{
					EquipPetSkill(petCfg.default_skill_id);
					if (info.PetStar > 0 && petCfg.stars != null)
					{
						// One star skill per reached star, limited by the configured stars:
						// PetStar 3 with two configured stars adds two star skills after the
						// default.
						for (int i = 0; i < info.PetStar; ++i)
						{
							if (petCfg.stars.Length > i)
							{
								int cfgId = petCfg.stars[i];
                                ConfPetStar starCfg = Config.Get<ConfPetStar>(cfgId);
								if (starCfg != null)
								{
									EquipPetSkill(starCfg.skill_id);
								}
							}
						}
					}
				}
			}
		}

        /// <summary>
        /// Only in coop boss battles: each on-battle hero with a positive world-boss damage bonus
        /// shows it as a percent rounded up, so 0.123 shows as 13%.
        /// </summary>
        private void	ShowHeadMessage()
		{
			if (StageManager.Instance.IsCoopBossBattle())
			{
                for (int i = 0; i < HeroNum; i ++)
				{
                    var hero = GetHero(i);
					if (hero == null || hero.IsOffBattle())
						continue;
					//伤害加成
					float worldBossDamageAddRate = hero.GetCharacterBaseData().WorldBossDamageAddRate.Value32;
					if (worldBossDamageAddRate > 0)
					{
						string value = string.Format("{0:D}%", FFMathf.CeilToInt((float)worldBossDamageAddRate * 100));
                        Singleton<FightUIManager>.Instance.ShowHeadText(Locale.L("ui.world.boss.buff.damage", value), hero.ID);
					}
				}
			}
		}

		//是否必须优先更换死掉的英雄
        private Boolean _ForceReplaceDeadHero()
		{
			// PVP forces replacement, except for the host player in a tower, who falls through to
			// the tower switch logic in Tick.
			if (StageManager.Instance.IsTower() && this is HostPlayer)
				return false;
			return StageManager.Instance.IsPVP();
		}

		/// <summary>
		/// For each slot 0–2 that is empty or at zero HP, it takes the first living waiting hero
		/// from slot 3 or 4. That hero moves to a birth position and appears, and the slot
		/// references swap. Processing stops at the first slot for which no replacement is left.
		/// </summary>
		private void _ReplaceDeadHero()
		{
			for (int i = 0; i < PartnerNum + 1; ++i)
			{
				Hero hero = heroes[i];
				if(hero == null || hero.HPIsZero())
				{
					int heroIndex = _GetActiveOffBattleHeroIndex();
					if (heroIndex < 0) return;
					if(hero != null)
						hero.GoOffBattle(false);
                    StageManager.Instance.CurrentStage.SetHeroBirthPosition(heroes[heroIndex]);
                    heroes[heroIndex].AppearOnBattle();
					heroes [i] = heroes [heroIndex];
					heroes [heroIndex] = hero;
					// The avatar check runs after the swap, so _FindNextAvatar already sees the
					// replacement in the on-battle group.
					if(hero != null && hero.IsAvatar()) {
						_ChangeAvatar(_FindNextAvatar());
					}
				}
			}
		}

		/// <summary>
		/// A switch is forced only when slots 0–2 hold at least one hero and none has HP; an empty
		/// on-battle group triggers nothing.
		/// </summary>
		private void _SwitchHeroIfNoAliveHeroOnBattle()
		{
			bool foundAlive = false;
            bool foundHero = false;
			for (int i = 0; i < PartnerNum + 1; ++i)
			{
				Hero hero = heroes[i];
                if (hero != null)
                {
                    foundHero = true;
                    if (!hero.HPIsZero())
                    {
                        foundAlive = true;
                        break;
                    }
                }
			}
			if (foundHero && !foundAlive)
			{
				if (!_WillDieIfSwitchPartner())
				{
					// Marking the cooldown as elapsed lets SwitchPartner pass its cooldown check,
					// so deaths override the timer.
					SwitchPartnerCounter.Exceed();
					SwitchPartner();
				}
			}
		}

		/// <summary>
		/// When _FindNextAvatar finds no living hero in slots 0–2, it returns the same avatar, so
		/// hero still equals Avatar and a partner switch is tried instead.
		/// </summary>
		private void _ChangeAvatarIfAvatarDead()
		{
			for (int i = 0; i < HeroNum; ++i)
			{
				Hero hero = heroes[i];
				if(hero != null && hero.IsAvatar() && _IsDead(hero)) {
					_ChangeAvatar(_FindNextAvatar());
					if (hero == Avatar && !_WillDieIfSwitchPartner())
					{
						SwitchPartnerCounter.Exceed();
						SwitchPartner();
					}
				}
			}
		}
		
		//从非出战位找到一个可用的位置
		private int _GetActiveOffBattleHeroIndex()
		{
			// Tries slot 3 then slot 4 and returns the first with HP left, or -1.
			for (int i = 0; i < PartnerNum; ++i) {
				int index = i+1+PartnerNum;
				if(heroes[index] != null && !heroes[index].HPIsZero())
				{
					return index;
				}
			}
            return -1;
		}

		/// <summary>
		/// The old avatar becomes an assistant and takes the new avatar's previous behavior, while
		/// the new avatar gets the shared _behavior, so the two swap behaviors. A null avatar
		/// leaves the old one with no behavior.
		/// </summary>
		protected virtual void _ChangeAvatar(Hero avatar)
		{
			if (Avatar != avatar)
			{
				Hero oldAvatar = Avatar;
				currentAvatar = avatar;
				if (oldAvatar != null)
				{
					oldAvatar.ChangeToAssistant();
					oldAvatar.SetBehavior(avatar == null ? null : avatar.Behavior);
				}
				if(avatar != null)
				{
					avatar.ChangeToAvatar();
					avatar.SetBehavior(_behavior);
				}
			}
		}

		/// <summary>
		/// Falls back to the current Avatar, which may be dead or null, when no hero in slots 0–2
		/// has HP.
		/// </summary>
		protected Hero _FindNextAvatar()
		{
			for (int i = 0; i < PartnerNum + 1; ++i)
			{
				if (heroes[i] != null && !heroes[i].HPIsZero())
				{
					return heroes[i];
				}
			}
			return Avatar;
		}

		protected virtual void _OnClearBattleState()
		{}
		
		/// <summary>
		/// Called at the end of each CreateHero with the slot just filled.
		/// </summary>
		protected virtual void _OnCreateHero(int index)
		{}
		
		/// <summary>
		/// Clears the hero from originalHeroIndex and from currentAvatar so neither Relive nor the
		/// avatar keeps a destroyed hero. The shared avatar behavior is only reset, and every other
		/// behavior is destroyed.
		/// </summary>
		private void _DestroyHero(int index)
		{
			Hero hero = heroes.GetItemEx(index);
			if (hero != null)
			{
                int k = originalHeroIndex.IndexOf(hero); if (k >= 0) originalHeroIndex[k] = null;
                if (hero == currentAvatar)
					currentAvatar = null;
				
				if (hero.Behavior != _behavior) hero.Behavior.Destroy();
				else hero.Behavior.ResetTarget();
				Singleton<HeroManager>.Instance.DestroyHero(hero.ID);
				heroes[index] = null;
			}
		}

		/// <summary>
		/// The stored pet is what RefreshScenePet compares against before rebuilding.
		/// </summary>
		public void SetPet(Pet pet)
		{
			this.pet = pet;
		}
		/// <summary>
		/// Sets each hero's sector around the leader: the near radius for the leader's attack type
		/// and the far radius otherwise. Melee heroes are in front unless the leader is a tank, and
		/// everyone else is behind. Missing config leaves all data cleared.
		/// </summary>
		private void SetTeamPositionOfHeros()
		{
			ForEachHero(hero => hero.TeamPosData.Clear());
			Hero avatar = this.CurrentLeader;
			var conf = Config.fight.assistantHero;
				
			if (conf.nearSectorRadius == null || conf.farSectorRadius == null || conf.sectorAngel == null)
				return;
				
			for (int i = 1; (i < 1 + Player.PartnerNum) ; i ++)
			{
				var hero = this.GetHero(i);
				if (hero == null)
					continue;
				var teamPosData = hero.TeamPosData;
				//去当前距离
				var distance = (hero.AttackType == avatar.AttackType) ? conf.nearSectorRadius : conf.farSectorRadius;
				teamPosData.SetDistance(distance.min, distance.max);
				//计算正方向
				int director = 0;	// 1 => 队长前方   -1 => 队长后方
				if (hero.AttackType == HeroAttackType.Near && avatar.Data.Conf.feature != HeroFeatureType.HERO_FEATURE_TANK)
					director = 1;
				else
					director = -1;
					
				float minAngel = conf.sectorAngel.min;
				float maxAngel = conf.sectorAngel.max;
				// With a configured sector of 30–60: an even slot in front gets 30–60, an even
				// slot behind 120–150, an odd slot in front 300–330, and an odd slot behind
				// 210–240.
				if (i % 2 == 0)
				{
					if (director < 0)
					{
						minAngel = 180f - conf.sectorAngel.max;
						maxAngel = 180f -conf.sectorAngel.min;
					}
				}
				else
				{
					if (director > 0)
					{
						minAngel = 360f - conf.sectorAngel.max;
						maxAngel = 360f -conf.sectorAngel.min;
					}
					else
					{
						minAngel += 180f;
						maxAngel += 180f;
					}
				}
				teamPosData.SetAngel(minAngel, maxAngel);
			}
				
			// Waiting and summoned slots get sectors by the same rule as slots 1–2, with the side
			// again chosen by slot parity.
			for (int i = 1 + Player.PartnerNum; i < this.heroes.Length; i++)
			{
				var hero = this.GetHero(i);
				if (hero == null)
					continue;
				var teamPosData = hero.TeamPosData;
				//去当前距离
				var distance = (hero.AttackType == avatar.AttackType) ? conf.nearSectorRadius : conf.farSectorRadius;
				teamPosData.SetDistance(distance.min, distance.max);
				//计算正方向
				int director = 0;	// 1 => 队长前方   -1 => 队长后方
				if (hero.AttackType == HeroAttackType.Near && avatar.Data.Conf.feature != HeroFeatureType.HERO_FEATURE_TANK)
					director = 1;
				else
					director = -1;
					
				float minAngel = conf.sectorAngel.min;
				float maxAngel = conf.sectorAngel.max;
				if (i % 2 == 0)
				{
					if (director < 0)
					{
						minAngel = 180f - conf.sectorAngel.max;
						maxAngel = 180f -conf.sectorAngel.min;
					}
				}
				else
				{
					if (director > 0)
					{
						minAngel = 360f - conf.sectorAngel.max;
						maxAngel = 360f -conf.sectorAngel.min;
					}
					else
					{
						minAngel += 180f;
						maxAngel += 180f;
					}
				}
				teamPosData.SetAngel(minAngel, maxAngel);
			}
		}
        /// <summary>
        /// Needs a substitute leader, an EidolonMan instance and a non-zero stored eidolon id; a
        /// non-zero couple skill is added as a passive at level 1 on the substitute.
        /// </summary>
        public void EquipEidolonCoupleSkill()
        {
            //如果s_npc没创建，不装备技能，其他PVP玩家数据到位前戏份全装备
            if (substituteLeader != null && Bean<EidolonMan>.Instance != null && eidolonID != 0)
            {
                int cp_skill_id = Bean<EidolonMan>.Instance.GetCoupleSkill(eidolonID, eidolonCoupleLevel);
                if (cp_skill_id != 0)
                {
                    substituteLeader.CreatePassiveSkill(cp_skill_id, 1);
                }
            }
        }
		//装备队长技能
		public void EquipLeaderSkill()
		{
			//装备队长技能
			Global.Assert(CurrentLeader != null);
            //确保s_npc有对应属性
            _WarmUpSubstituteLeader();

			// The first leader skill takes the leader's own level for that skill, while the
			// remaining and extra leader skills are created without a level argument.
			Int32[] ls = CurrentLeader.Data.LeaderSkills;
			if (ls != null && ls.Length >= 1)
			{
				int main_skill_level = CurrentLeader.GetSkillLevelBySkillId(ls[0]);
				substituteLeader.CreatePassiveSkill(ls[0], main_skill_level);
				for (int i = 1; i < ls.Length; i++)
					substituteLeader.CreatePassiveSkill(ls[i]);
			}
			Int32[] extra_ls = CurrentLeader.GetExtraLeaderSkill();
			if (extra_ls != null && extra_ls.Length > 0)
			{
				for (int i = 0; i < extra_ls.Length; ++i)
				{
					substituteLeader.CreatePassiveSkill(extra_ls[i]);
				}
			}
		}
		
		/// <summary>
		/// Destroying the substitute removes every passive it carried, including leader, pet and
		/// couple skills; the next warm-up builds a new one from the current leader.
		/// </summary>
		public void ClearLeaderSkill()
		{
			if (substituteLeader != null)
            {
				NPCManager.Instance.DestroyNPC(substituteLeader);
                substituteLeader = null;
            }
		}

		void EquipTopTournamentBuffs()
		{
			if (StageManager.Instance.IsTopTournamet())
			{
				// The buff id and element index come from Lua calls and are narrowed from Int64 to
				// int; only heroes whose element matches get the buff.
				int buff_id = (int)Singleton<VirtualLuaMan>.Instance.CallStaticLuaFuncAndReturnInt64("FF.TopTournamentMan", "GetBuffId");
                int elementIndex = (int)Singleton<VirtualLuaMan>.Instance.CallStaticLuaFuncAndReturnInt64("FF.TopTournamentMan", "GetSelectHeroElementIndex");
                for (int i = 0; i < HeroNum; ++i)
                {
                    Hero h = GetHero(i);
                    if (h != null && h.GetBuffProcessor() != null)
                    {
						if (h.Data.Conf.hero_element == (int)HeroElementExtension.ToElement(elementIndex))
						{
							h.GetBuffProcessor().AddBuff(h, buff_id);
						}
                    }
                }
			}
		}

		/// <summary>
		/// Each buff id is added once per count, so an id with count 3 is applied three times to
		/// every hero with a buff processor.
		/// </summary>
		void EquipEndlessChallengeBuffs()
		{
			if (StageManager.Instance.GetPlayType() == DungeonPlayType.EndlessChallenge)
			{
                using (var l = TempList<int>.Alloc())
                {
                    var _usingBuffIdsAndCount = Bean<EndlessChallengeMan>.Instance.GetUsingBuffIdsAndCount();
                    var it = _usingBuffIdsAndCount.GetEnumerator();
                    while (it.MoveNext())
                    {
                        for (var index = 0; index < it.Current.Value; ++index)
                        {
                            l.Add(it.Current.Key);
                        }
                    }
                    for (int i = 0; i < HeroNum; ++i)
                    {
                        Hero h = GetHero(i);
                        if (h != null && h.GetBuffProcessor() != null)
                        {
                            for (var j = 0; j < l.Count; ++j)
                                h.GetBuffProcessor().AddBuff(h, l[j]);
                        }
                    }
                }
			}
		}

		/// <summary>
		/// Each dungeon skill id goes to every hero with a buff processor, as an active skill when
		/// level-1 skill data exists and as a passive otherwise.
		/// </summary>
		void AddDungeonBuffs()
		{
			int[] passiveSkills = null;
			var dungeon = StageManager.Instance.CurrentDungeonTemplate;
			if (dungeon != null)
			{
				passiveSkills = dungeon.dungeonPassiveSkills;
			}
			if (passiveSkills != null)
			{
				for (int i = 0; i < HeroNum; ++i)
				{
					Hero h = GetHero(i);
					if (h != null && h.GetBuffProcessor() != null)
					{
						for (int j = 0; j < passiveSkills.Length; ++j)
						{
							var _data = CALTAVIA.Fight.SkillDataManager.Instance.GetSkillData(passiveSkills[j], 1);
							if (_data != null)
							{
								h.GetSkillProcessor().CreateSkill(passiveSkills[j], 1);
							}
							else
							{
								h.GetSkillProcessor().CreatePassiveSkill(passiveSkills[j], 1);
							}
						}
					}
				}
			}
		}
		
		/// <summary>
		/// Builds the NPC once, copying the current leader's attributes, camp and transform at that
		/// moment; later leader changes are not recopied, though Tick keeps position and rotation
		/// in step. It is made untargetable, undamageable and immune to push, float, taunt and
		/// control effects.
		/// </summary>
		private void _WarmUpSubstituteLeader()
		{
            if (substituteLeader == null)
            {
                NPCTemplate npc_template = Config.Get<NPCTemplate>(Config.fight.hero.substitute_leader_npc_id);
                // The NPC id is the negated leader id; CurrentLeader must exist here, as must
                // Avatar further down.
                substituteLeader = NPCManager.Instance.CreateNPC(-CurrentLeader.ID, "substituteLeader", npc_template, false, true);
                substituteLeader.Position = CurrentLeader.Position;
                substituteLeader.Rotation = CurrentLeader.Rotation;
                //用于被动技选择施放目标优先级（走神经判定）以及属性同步
                substituteLeader.GetCharacterBaseData().CopyAttributeFrom(CurrentLeader.GetCharacterBaseData());
                substituteLeader.GetCharacterData().CopyAttributeFrom(CurrentLeader.GetCharacterData());
                substituteLeader.Camp = CurrentLeader.Camp;
                substituteLeader.HitWithOthers = false;
                //外界（队长英雄，怪物）技能无法直接命中S_NPC
                substituteLeader.SetStatus(StatusType.STAGE_NOT_TARGETABLE, true);
                substituteLeader.StageNotDamagable = true;                              //确保无法受击
                substituteLeader.GetCharacterData().CanPush = false;                    //确保不受击飞
                substituteLeader.GetCharacterData().CanBeFly = false;                   //确保不可浮空
                substituteLeader.GetCharacterData().CanBeTaunt = false;                 //确保不可拉人（防止插我技能打断）
                substituteLeader.ResetStatus(StatusType.RESIST_FREEZE, true);           //确保不会被冰冻
                substituteLeader.ResetStatus(StatusType.RESIST_DIZZY, true);            //确保不会被眩晕
                substituteLeader.ResetStatus(StatusType.RESIST_FEAR, true);             //确保不会被恐惧
                substituteLeader.ResetStatus(StatusType.RESIST_ATTRACT, true);          //确保不会被吸附                
                substituteLeader.Disable(CharacterViewFlag.SelectCollider);                //禁用视图逻辑
                substituteLeader.IsShadow = Avatar.IsShadow;
				// The event is fired immediately and disposed by the using block once handlers
				// have run.
				using (var _event = CALTAVIA.Fight.WarmUpSubstituteLeaderEvent.Create(substituteLeader))
				{
					Singleton<StageEventManager>.Instance.FireEvent(_event, StageEventManager.Usage.Immediate);
				}
            }
		}

        /// <summary>
        /// Copies entries into the existing list, so later changes to the caller's list do not
        /// affect it.
        /// </summary>
        public void SetAssistHeroes(List<DataHero> assists)
        {
            this.assistHeroes.Clear();
            for (var i = 0; i < assists.Count; ++i)
                this.assistHeroes.Add(assists[i]);
        }
        public bool HasHeroDestinyActiveInTroop()
        {
            for (int i = 0; i < heroes.Length; i++)
            {
                var hero = heroes[i];
                if (hero != null)
                {
                    if (IsHeroDestinyActive(hero))
                        return true;
                }
            }
            return false;
        }
        /// <summary>
        /// In peak fights every hero reloads its destiny passives whether or not its destiny
        /// partner is present.
        /// </summary>
        public void ActiveHeroDestiny()
        {
            for (int i = 0; i < heroes.Length; i++)
            {
                var hero = heroes[i];
                if (hero != null)
                {
                    if (StageManager.Instance.IsPeakFight() || IsHeroDestinyActive(hero))
                        hero.ReloadDestinyPassiveSkill();
                }
            }
        }
        /// <summary>
        /// Destiny is active when the hero's destiny_hero_id is found in the troop or assist data;
        /// a hero without destiny data looks up the id -1 instead.
        /// </summary>
        public bool IsHeroDestinyActive(Hero hero)
        {
            if (hero != null)
            {
                var _data = hero.Data;
                var cfg_hero_id = _data != null && _data.HasDestiny ? _data.Conf.destiny_hero_id : -1;
                return this.HasHeroInTroopAndAssistByCfgId(cfg_hero_id);
            }
            return false;
        }
        /// <summary>
        /// Scans every slot, summons included, by config id.
        /// </summary>
        public bool HasHeroInTroopByCfgId(int cfgID)
        {
			HeroMan.CheckAugiteHero(cfgID, false);
            for (int i = 0; i < heroes.Length; i++)
            {
                var hero = heroes[i];
                if (hero != null && hero.Data.cfgId == cfgID)
                {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// When the info carries a current fight role, as in the tower, its cached hero list
        /// replaces the slot scan; the assist list is checked in both cases.
        /// </summary>
        public bool HasHeroInTroopAndAssistByCfgId(int cfgID)
        {
			HeroMan.CheckAugiteHero(cfgID, false);
			if (info != null && info.currentFightRoleInfo != null)// 闯塔，假借的队伍当中的英雄数据是保存在 currentFightRoleInfo当中的

			{
                for (int i = 0; i < info.currentFightRoleInfo.cacheDataHeros.Count; ++i)
                {
                    var _data = info.currentFightRoleInfo.cacheDataHeros[i];
                    if (_data != null && _data.cfgId == cfgID)
                    {
                        return true;
                    }
                }
			}
            else
            {
                for (int i = 0; i < heroes.Length; i++)
                {
                    var _hero = heroes[i];
                    if (_hero != null && _hero.Data != null && _hero.Data.cfgId == cfgID)
                    {
                        return true;
                    }
                }
            }
            for (int i = 0; i < assistHeroes.Count; ++i)
            {
                var _data = assistHeroes[i];
                if (_data != null && _data.cfgId == cfgID)
                {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// An AND condition starts true and needs every pair to hold, while an OR condition starts
        /// false and needs any one. Example: AND with (fire, 2) and (water, 1) on a team with two
        /// fire heroes and no water heroes gives false.
        /// </summary>
        public bool CheckTroopCondition(TroopElementCondition condition)
        {
            if (condition == null)
                return true;
            bool _expr = condition.and_opreation;
            if (condition.pairs == null)
                return _expr;
            foreach (var p in condition.pairs)
            {
                int total_element_heros = 0;
				for (int i = 0; i < heroes.Length; i++)
				{
					var h = heroes[i];
					if (h != null &&
                        CALTAVIA.Fight.EffectData.IsElementMatch(h.GetElementType(), p.element))
					{
                        total_element_heros += 1;
                    }
                }
                if (condition.and_opreation)
                {// 相乘只需要有一个为false 那么结果就为false
                    _expr = _expr && (total_element_heros >= p.count);
                }
                else
                {// 相加其中一个为true 结果就为true
                    _expr = _expr || (total_element_heros >= p.count);
                }
            }
            return _expr;
        }
        /// <summary>
        /// Same AND/OR folding over required hero ids; an OR condition with an empty list gives
        /// false.
        /// </summary>
        public bool CheckTroopCondition(TroopHeroCondition condition)
        {
            if (condition == null)
                return true;
            bool _expr = condition.and_opreation;
            if (condition.hero_ids == null)
                return _expr;
            foreach (var h_id in condition.hero_ids)
            {
                if (condition.and_opreation)
                {// 相乘只需要有一个为false 那么结果就为false
                    _expr = _expr && this.HasHeroInTroopByCfgId(h_id);
                }
                else
                {// 相加其中一个为true 结果就为true
                    _expr = _expr || this.HasHeroInTroopByCfgId(h_id);
                }
            }
            return _expr;
        }
        /// <summary>
        /// Puts every recorded hero back in the slot it was created in, with waiting slots off
        /// battle and the rest on battle. It sends each a revive event and gives slot 0 the avatar
        /// again. Slots whose recorded hero is gone are emptied, then formation and the cached
        /// birth point are applied.
        /// </summary>
        public void Relive()
        {
            for (int i = 0; i < originalHeroIndex.Count; i++)
            {
                Hero hero = originalHeroIndex[i];
                if (hero != null)
                {
                    // The list index is used as the slot; it is the slot the hero was created in.
                    if (i > PartnerNum && i <= 2 * PartnerNum)
                        hero.GoOffBattle(true);
                    else
                        hero.AppearOnBattle();
                    if (heroes.Length > i - 1)
                    {
                        heroes[i] = hero;
                    }
                    hero.InputFSMEvent(new ReviveEvent(0.5f));
                    if (i == 0)
                    {
                        _ChangeAvatar(hero);
                    }
                }
                else if (heroes.Length > i)
                    heroes[i] = null;
            }
            SetTeamPositionOfHeros();
            if (_cacheBirthPoint != null)
            {
                this.SetRotationOfAllHero(FFRotation1.Euler(_cacheBirthPoint.orientation));
                this.SetPositionOfAllHero_PVP(_cacheBirthPoint.position);
            }
        }

        /// <summary>
        /// Warming up first ensures the substitute leader exists, so it receives the same
        /// suppression data as the heroes.
        /// </summary>
        public void ApplyFightPowerSuppressData(FightPowerSuppressData suppressData, bool isPositive)
        {
            ForEachHero(hero => {
                if (hero != null)
                {
                    hero.ApplyFightPowerSuppressData(suppressData, isPositive);
                }
            });
            _WarmUpSubstituteLeader();
            substituteLeader.ApplyFightPowerSuppressData(suppressData, isPositive);
        }

        /// <summary>
        /// Averages the positions of every non-null slot, waiting and summoned heroes included.
        /// </summary>
        public FFVector3 GetMidPosition()
        {
            FFVector3 p = FFVector3.zero;
            int heroCount = 0;
            for (int i = 0; i < HeroNum; ++i)
            {
                var hero = GetHero(i);
                if (hero != null)
                {
                    p += hero.Position;
                    ++heroCount;
                }
            }
            // Divides by the number of heroes present; with no heroes heroCount is zero.
            return p / heroCount;
        }
        
        /// <summary>
        /// Set through SetBirthPoint and read only by Relive to re-place the team.
        /// </summary>
        private PlayerBirthPointMetadata _cacheBirthPoint;
        public void SetBirthPoint(PlayerBirthPointMetadata meta)
        {
            this._cacheBirthPoint = meta;
        }

		/// <summary>
		/// Square root of the sum of squared hero fight powers: heroes with 3000 and 4000 give
		/// 5000, truncated to an integer.
		/// </summary>
		public Int64 GetNormOfFightPower()
		{
			float ret = 0;
			for (int i = 0; i < heroes.Length; ++i)
			{
				if (heroes[i] != null)
				{
					float power = heroes[i].Data.FightPower;
					ret += power * power;
				}
			}
			return (Int64)System.Math.Sqrt(ret);
		}

		/// <summary>
		/// 获得队伍英雄平均物理攻击力
		/// </summary>
		public double GetAverageAttack()
		{
			double sum = 0.0;
			int count = 0;
			for (int i = 0; i < heroes.Length; ++i)
			{
				if (heroes[i] != null)
				{
					count++;
					double attack = heroes[i].GetAttributeValue(RealAttributeType.REAL_PHYSIC_ATTACK);
					sum += attack;
				}
			}
			if (count > 0)
			{
				return sum / count;
			}
			return 0.0;
		}

		/// <summary>
		/// Reads info without a null check, so info must be set.
		/// </summary>
		public DataPetIconView GetPetCaptainIconView()
		{
			DataPetIconView data = new DataPetIconView();
			data.cfgid = info.PetId;
			data.level = info.PetLevel;
			data.name = info.PetName;
			data.star = info.PetStar;
			return data;
		}

        private Pet pet;
		/// <summary>
		/// Does nothing without an avatar or a pet id, and an existing pet is then kept. A pet with
		/// the same template, star and name is reused; otherwise the old one is destroyed and a new
		/// one is attached to the avatar's stage unit.
		/// </summary>
		public virtual void RefreshScenePet()
		{
			if (Avatar == null)
				return;
		
			int templateId = info.PetId;

			if (templateId > 0)
			{
				int star = info.PetStar;
				if (pet != null && !pet.destroyed)
				{
					if (pet.TemplateId == templateId && pet.Star == star && pet.Name == info.PetName)
					{
						//同一只宠物不需要销毁后重新创建
						return;
					}
					Singleton<PetManager>.Instance.DestroyPet(pet);
				}
				var petUnit = Singleton<StageUnitManager>.Instance.AddPetUnit(Avatar.stageUnit as BattleStageUnit, templateId, star, info.PetName, false);
				this.SetPet(petUnit.pet);
			}
		}
    }
}
