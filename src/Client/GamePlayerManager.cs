/*
 * Builds and tears down the local host player. Construction makes this object
 * PlayerManager.Instance and hooks battle completion and logout. Init or InitByFightRoleInfo
 * creates a HostPlayerInfo, registers it with PlayerInfoManager as the host and adds the host
 * player to the player table. On logout, the host's heroes are destroyed and its entries are
 * removed from both tables.
 */
using System.Collections.Generic;
using CALTAVIA;
using CALTAVIA.Fight;
using Unique.Collections;
using Client.Character;

namespace Client
{
	public class GamePlayerManager : PlayerManager
	{
		public GamePlayerManager() : base()
		{
			PlayerManager.Instance = this;

			CALTAVIA.Fight.StageManager StageManager = CALTAVIA.Fight.StageManager.Instance;
			StageManager.OnBattleComplete += new System.Action<bool, bool>(_SetPlayerNotDamagable);
			UserMan userMan = Bean<UserMan>.Instance;
			userMan.OnUserLogout += _OnUserLogout;
		}

		public override void Init()
		{
			_InitHostPlayer();
		}
	
		public void InitByFightRoleInfo(FightRoleInfo info)
		{	
			_SetHostPlayer(new HostPlayerInfo(info));
			DataHero dataHero = null;
			// If several heroes are marked main, the last one wins; if none is, CreateHero
			// receives null.
			for (int i = 0; i < info.dataHeros.Count; i++)
			{
				if (info.dataHeros[i] != null && info.dataHeros[i].IsMainHero)
					dataHero = info.dataHeros[i];
			}
			Hero heor = _hostPlayer.CreateHero(0, dataHero, true, true);
			heor.ChangeToAvatar();
		}

		private void _OnUserLogout()
		{
			PlayerId tempPlayerId = _hostPlayer.PlayerID;
			_hostPlayer.DestroyAllHeros();
			if (_players.ContainsKey(tempPlayerId))
			{
				_players.Remove(tempPlayerId);
				PlayerInfoManager.Instance.RemovePlayerInfo(tempPlayerId);
			}
		}

		private void _InitHostPlayer()
		{
			DataRoleRun role = Bean<RoleMan>.Instance.GetRole();
			DataHero mainHero = Bean<HeroMan>.Instance.GetMain();
			_SetHostPlayer(new HostPlayerInfo(role, mainHero.cfgId, mainHero.upStar));
		}

		private void _SetHostPlayer(HostPlayerInfo info)
		{
			// Passing false replaces an entry with the same id without logging and disposes the
			// old one. SetHostPlayerInfo then overwrites HeroId from the career config.
			PlayerInfoManager.Instance.AddPlayerInfo(info.playerId, info, false);
			PlayerInfoManager.Instance.SetHostPlayerInfo(info);

			_hostPlayer.info = PlayerInfoManager.Instance.GetHostPlayerInfo();
			this._players[_hostPlayer.PlayerID] = _hostPlayer;
			_hostPlayer.Init();
		}
		
		/// <summary>
		/// Both arguments are ignored; every player becomes not damageable whenever a battle
		/// completes.
		/// </summary>
		private void _SetPlayerNotDamagable(bool finished,bool win)
		{
			SortedTable<PlayerId, Player>.Enumerator e = this._players.GetEnumerator();
			while (e.MoveNext())
			{
				e.Current.Value.SetStageNotDamageable(true);
			}
		}
	}
}
