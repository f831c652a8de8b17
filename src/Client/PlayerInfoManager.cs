/*
 * Keeps a table of PlayerInfo objects by PlayerId, plus a separate host reference.
 * SetHostPlayerInfo does not add the host to the table, so callers also add it with AddPlayerInfo.
 */
using System.Collections.Generic;
using CALTAVIA;
using Unique;
using LANRAREL.Realm;
using Unique.Collections;

namespace Client
{
	public class PlayerInfoManager
	{
		public static readonly PlayerInfoManager Instance = new PlayerInfoManager();

		private readonly SortedTable<PlayerId, PlayerInfo> _playerInfos = new SortedTable<PlayerId, PlayerInfo>();
		private HostPlayerInfo _hostPlayerInfo;

		public PlayerInfoManager(){
		}
		
		/// <summary>
		/// A null info is ignored and returned as null. On a duplicate id, the old info is disposed
		/// and replaced, with a crash log unless logError is false.
		/// </summary>
		public PlayerInfo AddPlayerInfo(PlayerId idRole, PlayerInfo playerInfo, bool logError = true)
		{
			if (playerInfo != null) {
				if (!_playerInfos.ContainsKey(idRole)) {
					_playerInfos.Add(idRole, playerInfo);
				} else {
					if (logError)
						LogMan.Crash("Error: PlayerInfos Contains the same Key: {0}", idRole);

					_playerInfos[idRole].Dispose();
					_playerInfos[idRole] = playerInfo;
				}
			} 
			return playerInfo;
		}

		public void Clear()
		{
			// Entries are dropped without Dispose, and the host reference is kept.
			if (_playerInfos != null && _playerInfos.Count > 0) {
				_playerInfos.Clear ();
			}

		}
				
		public PlayerInfo GetPlayerInfo(PlayerId idRole)
		{
			return _playerInfos.GetEx(idRole);
		}
		
		public bool RemovePlayerInfo(PlayerId idRole)
		{
			PlayerInfo playerInfo = GetPlayerInfo(idRole);
			if (playerInfo != null) {
				playerInfo.Dispose();
				_playerInfos.Remove(idRole);
				return true;
			} else {
				return false;
			}
		}

		public void SetHostPlayerInfo(HostPlayerInfo hostPlayerInfo){
			_hostPlayerInfo = hostPlayerInfo;
			// The host's HeroId is always reset to the career config's hero, so the career id
			// needs a config entry.
			_hostPlayerInfo.HeroId = Config.Get<ConfRoleCareer>(hostPlayerInfo.CareerId).hero_id;
		}

		public HostPlayerInfo GetHostPlayerInfo(){
			return _hostPlayerInfo;
		}
	}
}
