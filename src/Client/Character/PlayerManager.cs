/*
 * Abstract base that owns the players of a stage, keyed by PlayerId in a sorted table, with the
 * host player registered under PlayerId(0, 0) by Init. Other code reaches it through the static
 * Instance, which subclasses assign. Creating or destroying a player also adds or removes that
 * player's info in PlayerInfoManager. The manager fans out ticks, death checks, control toggles
 * and fight start and end to every stored player, including the host once Init has run. The
 * constructor subscribes to the stage's real fight start event, which is forwarded the same way.
 */
using System;
using System.Collections.Generic;
using Unique;
using LuaInterface;
using Unique.Collections;
using CALTAVIA;
using Metadata;
using FFFight = CALTAVIA.Fight;

namespace Client.Character
{
    public abstract class PlayerManager : ITickable, IDisposable
    {
        [NoToLua]
        public PlayerManager()
        {
            Singleton<StageEventManager>.Instance.SubscribeEvent(StageEventType.FightRealStart, _OnFightRealStart);
        }

        public int PlayerCount
        {
            get { return _players.Count; }
        }

        public static PlayerManager Instance { get; protected set; }

        protected readonly SortedTable<PlayerId, Player> _players = new SortedTable<PlayerId, Player>();
        protected readonly HostPlayer _hostPlayer = new HostPlayer();

        /// <summary>
        /// Init must run before the host player takes part in ticks, Dispose or fight calls,
        /// because those only walk _players and the host is added here.
        /// </summary>
        public virtual void Init()
        {
            PlayerId currentPlayerId = new PlayerId(0, 0);
            _players[currentPlayerId] = _hostPlayer;
            _hostPlayer.Init();
        }

        /// <summary>
        /// Destroys every stored player, the host included if Init ran, then empties the table; the
        /// host object itself stays referenced by _hostPlayer.
        /// </summary>
        public virtual void Dispose()
        {
            SortedTable<PlayerId, Player>.Enumerator e = _players.GetEnumerator();
            while (e.MoveNext())
            {
                Player player = e.Current.Value;
                player.Destroy();
            }
            _players.Clear();
        }

        public bool IsHostPlayer(PlayerId id)
        {
            if (_hostPlayer == null)
            {
                return false;
            }
            // Compares against the host's own PlayerID, which need not be the (0, 0) key it is
            // stored under.
            return _hostPlayer.PlayerID == id;
        }

        public bool HasPlayerEx(PlayerId id)
        {
            // Also true for the host id when that id differs from its table key.
            return _players.ContainsKey(id) || IsHostPlayer(id);
        }

        public HostPlayer GetHostPlayer()
        {
            return _hostPlayer;
        }

        public Player CreatePlayer(PlayerInfo info)
        {
            Player player = new Player();
            PlayerInfoManager.Instance.AddPlayerInfo(info.playerId, info, true);
            player.info = info;
            _players.Add(info.playerId, player);
            return player;
        }

        /// <summary>
        /// Unknown ids are ignored. With destroyStageUnit set, each hero's stage unit is destroyed
        /// before the player info is removed and the player is destroyed.
        /// </summary>
        public void DestroyPlayer(PlayerId id, bool destroyStageUnit = false)
        {
            if (!HasPlayer(id))
                return;
            if (destroyStageUnit)
            {
                var player = _players[id];
                player.ForEachHero(hero=>Singleton<Unique.StageUnits.StageUnitManager>.Instance.DestroyStageUnit(hero.stageUnit));
            }
            PlayerInfoManager.Instance.RemovePlayerInfo(id);
            _players[id].Destroy();
            _players.Remove(id);
        }

        public bool HasPlayer(PlayerId id)
        {
            return _players.ContainsKey(id);
        }

        public Player GetPlayer(PlayerId id)
        {
            if (HasPlayer(id))
            {
                return _players[id];
            }
            return null;
        }

        public int GetPlayerCount()
        {
            return _players.Count;
        }

        /// <summary>
        /// Checks the host first, so the host id resolves to _hostPlayer even if no table entry
        /// uses that id.
        /// </summary>
        public Player GetRemoteOrHost(PlayerId id)
        {
            if (IsHostPlayer(id))
            {
                return _hostPlayer;
            }
            else if (HasPlayer(id))
            {
                return _players[id];
            }
            return null;
        }

        public void Tick(float deltaTime)
        {
            SortedTable<PlayerId, Player>.Enumerator e = _players.GetEnumerator();
            while (e.MoveNext())
            {
                Player p = e.Current.Value;
                p.Tick(deltaTime);
            }
        }

        public void CheckDeath()
        {
            var e = _players.GetEnumerator();
            while (e.MoveNext())
            {
                Player p = e.Current.Value;
                p.CheckDeath();
            }
        }
        public SortedTable<PlayerId, Player>.Enumerator GetEnumerator()
        {
            return _players.GetEnumerator();
        }

        /// <summary>
        /// 控制角色
        /// </summary>
        public void EnableControl(bool state = true, bool clearMoveEvent = false, bool isAllPlayer = true)
        {
            // With isAllPlayer set and an empty table, this falls back to the host-only branch so
            // the host is still toggled, for example before Init. Each affected player with an
            // avatar also has its behaviour reset, optionally clearing pending move events.
            if (isAllPlayer)
            {
                if (_players.Count == 0)
                {
                    EnableControl(state, clearMoveEvent, false);
                    return;
                }

                SortedTable<PlayerId, Player>.Enumerator e = _players.GetEnumerator();
                while (e.MoveNext())
                {
                    e.Current.Value.EnableControl(state);
                    if (e.Current.Value.Avatar != null) e.Current.Value.Avatar.Behavior.Reset(clearMoveEvent);
                }
            }
            else
            {
                _hostPlayer.EnableControl(state);
                if (_hostPlayer.Avatar != null) _hostPlayer.Avatar.Behavior.Reset(clearMoveEvent);
            }
        }

        public void StartFight()
        {
            var e = _players.GetEnumerator();
            while (e.MoveNext())
            {
                e.Current.Value.StartFight();
            }
        }

        public void EndFight()
        {
            var e = _players.GetEnumerator();
            while (e.MoveNext())
            {
                e.Current.Value.EndFight();
            }
        }

        /// <summary>
        /// Runs on the stage event subscribed in the constructor and forwards it to every stored
        /// player.
        /// </summary>
        private void _OnFightRealStart(StageEvent stageEvent)
        {
            var e = _players.GetEnumerator();
            while (e.MoveNext())
            {
                e.Current.Value.FightRealStart();
            }
        }

        public PlayerId GetHostPlayerId()
        {
            if (_hostPlayer != null)
            {
                return _hostPlayer.PlayerID;
            }

            if (Bean<RoleMan>.Instance != null)
            {
                return new PlayerId(Bean<RoleMan>.Instance.RoleId);
            }

            return new PlayerId(0);
        }
    }
}
