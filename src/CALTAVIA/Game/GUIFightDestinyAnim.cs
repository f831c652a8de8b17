/*
 * Plays a timed overlay of the heroes whose destiny pairing is active, then closes itself. OnShow
 * gathers partner pairs, from the host player's heroes in a battle stage or from the troop heroes
 * elsewhere, fills one icon slot per collected id and arms a counter. _OnLateUpdate advances that
 * counter each frame and hides the window when it runs out. OnHide then fires the real fight start
 * event while the game state is Battle.
 */
namespace CALTAVIA.Game
{
	using System.Collections.Generic;
    using Client;
    using Client.Character;
    using Fight;
    using UnityEngine;
    using Unique;
    using Unity;

    // 龙之舞动画
    public class GUIFightDestinyAnim : GUIWindow
    {
    	public List<GameObject> goHeros = new List<GameObject>();
    	public List<UISprite> spHeroes = new List<UISprite>();

		/// <summary>
		/// Starts with a limit of 0; OnShow redefines it to _animationLength just before the window
		/// is made visible.
		/// </summary>
		Counter _animCounter = new Counter(0);
        /// <summary>
        /// Flat list of hero config ids in pairs, where entry 2k is a hero and entry 2k+1 its
        /// destiny partner.
        /// </summary>
        List<int> _activeCfgIds = new List<int>();

        float _animationLength = Config.fight.ui.battleDestinyAnimationLength;

        public class Cmd : CmdBase
        {
            public enum EventType
            {
                None,
            }

            public Cmd() : base(CmdID.CmdFightDestinyAnim)
            {

            }

            public Cmd(CmdID cmdId) : base(cmdId)
            {

            }

            public void Clear()
            {
                Type = EventType.None;
            }

            public EventType Type { get; private set; }
        }

        protected override void OnShow()
        {
            //  飘字窗口放到下方提升层级
            Bean<UIMan>.Instance.UpdateCmd<GUIFightDynamicInfo.Cmd>((cmd) => { cmd.HideForAnimation(); });
			// Kept inactive while the slots are filled; it is activated again only at the end of
			// OnShow.
			gameObject.SetActiveEx(false);
            _CheckActiveCfgIds();
			// With no active pair there is nothing to play, so the window closes at once and the
			// counter is never armed.
			if (_activeCfgIds.Count % 2 != 0 || _activeCfgIds.Count == 0)
			{
				Bean<UIMan>.Instance.NavigateHide(CmdID.CmdFightDestinyAnim);
				return;
			}

			// Every slot is hidden first, so slots used by an earlier showing stay off when fewer
			// ids are found now.
			for (var i = 0; i < goHeros.Count; i++)
			{
				goHeros[i].SetActiveEx(false);
			}

			// Slot i shows id i, so goHeros and spHeroes need at least as many entries as there
			// are ids; ids [a, pa, b, pb] fill slots 0 to 3, and an id with no hero found leaves
			// its slot hidden.
			for (var i = 0; i < _activeCfgIds.Count; i++)
			{
				var cfgId = _activeCfgIds[i];
				var heroData = Bean<HeroMan>.Instance.GetHeroByCfgId(cfgId, true);
				if (heroData != null)
				{
					spHeroes[i].SetSpriteEx(heroData.Conf.MainIcon);
					goHeros[i].SetActiveEx(true);
				}
			}

			_animCounter.Redefine(_animationLength);
			gameObject.SetActiveEx(true);
        }

        void _CheckActiveCfgIds()
        {
            _activeCfgIds.Clear();
            if (StageManager.Instance.IsBattleStage())
            {
                CheckInBattle();
            }
            else
            {
                CheckInMainCity();
            }
        }

        private void CheckInBattle()
        {
			var hostPlayer = PlayerManager.Instance.GetHostPlayer();
			if (hostPlayer == null)
				return;

			for (var i = 0; i < Player.HeroNum; i++)
			{
				var hero = hostPlayer.GetHero(i);
				if (hero != null)
				{
					if (hostPlayer.IsHeroDestinyActive(hero))
					{
						var heroData = hero.Data;
						var duplicate = false;
						// Steps over whole pairs and matches either order, so hero 101 with
						// partner 202 followed by hero 202 with partner 101 gives only [101, 202].
						for (var j = 0 ; j < _activeCfgIds.Count ; j += 2)
						{
							if((_activeCfgIds[j] == heroData.cfgId &&
							    _activeCfgIds[j + 1] == heroData.Conf.destiny_hero_id) ||
							   (_activeCfgIds[j + 1] == heroData.cfgId &&
							    _activeCfgIds[j] == heroData.Conf.destiny_hero_id))
							{
								// 重复
								duplicate = true;
								break;
							}
						}
						if (!duplicate)
						{
							_activeCfgIds.Add(heroData.cfgId);
							_activeCfgIds.Add(heroData.Conf.destiny_hero_id);
						}
					}
				}
			}
        }

        private void CheckInMainCity()
        {
            var heroUUIDs = Bean<HeroMan>.Instance.GetTroopHeroUUIDs();

			for (var i = 0; i < heroUUIDs.Count; i++)
			{
				var uuid = heroUUIDs[i];
				if (Bean<HeroMan>.Instance.IsHeroDestinyActive(uuid))
				{
					var heroData = Bean<HeroMan>.Instance.GetHeroFromUUID(uuid);
					var duplicate = false;
					for (var j = 0 ; j < _activeCfgIds.Count ; j += 2)
					{
						if((_activeCfgIds[j] == heroData.cfgId &&
							_activeCfgIds[j + 1] == heroData.Conf.destiny_hero_id) ||
						   (_activeCfgIds[j + 1] == heroData.cfgId &&
							_activeCfgIds[j] == heroData.Conf.destiny_hero_id))
						{
							// 重复
							duplicate = true;
							break;
						}
					}
					if (!duplicate)
					{
						_activeCfgIds.Add(heroData.cfgId);
						_activeCfgIds.Add(heroData.Conf.destiny_hero_id);
					}
				}

			}
        }

        protected override void OnHide()
        {
            if (Singleton<Game>.Instance.GetFSMState() == GameFSMStateType.Battle)
            {
                Singleton<StageEventManager>.Instance.FireEvent(Metadata.StageEventType.FightRealStart, StageEventManager.Usage.Immediate);
            }
        }

		protected override void _OnLateUpdate()
		{
			// Counts only while the limit is not reached, so the hide request goes out once per
			// showing.
			if (_animCounter.IsNotExceed())
			{
				_animCounter.Increase(Time.deltaTime);
				if (_animCounter.IsExceed())
				{
					Bean<UIMan>.Instance.NavigateHide(GetCmd<Cmd>().ID);
				}
			}
		}

		protected override void OnBeforeDestroy()
		{
		    base.OnBeforeDestroy();
		}

		protected override void OnRefresh()
        {
            base.OnRefresh();
            var cmd = GetCmd<GUIFightDestinyAnim.Cmd>();
            switch (cmd.Type)
            {

            }
            // Resetting Type to None keeps the same command from being acted on again at the next
            // refresh.
            cmd.Clear();
        }
    }
}
