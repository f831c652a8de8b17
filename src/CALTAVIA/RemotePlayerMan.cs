/*
 * Caches three kinds of data about other players: simple, extended and top-arena troop info. Each
 * kind is fetched from the server by its own network task and kept in an expiring, size-capped
 * collection. Callers use the Request methods with an optional callback. Callbacks are queued per
 * player id and run once data for that id is in the cache, either during the request or when the
 * server reply reaches Receiver. A per-second tick sweeps expired entries from all three caches.
 * Each extended-data reply also rebuilds the simple entry for that player, so
 * UpdatedSimplePlayerData fires after both kinds of fetch.
 */
using System;
using System.Collections.Generic;

using LANRAREL;

namespace CALTAVIA
{
  public class RemotePlayerMan : Bean<RemotePlayerMan>
  {
    #region Subclasses

    [NoToLua]
    public class PlayerDataEventArgs<T> : EventArgs
    {
      public T Player { get; set; }
    }

    #region Caches

    /// <summary>
    /// Generic cache keyed by player id. Subclasses supply the network task to build, how to pull
    /// the id and data out of its reply, and the event-args type. Fetching, storing, callback
    /// queues and the update event are shared here.
    /// </summary>
    private abstract class PlayerDataCache<TK, TD>
    {
      public event Action<Object, PlayerDataEventArgs<TD>> UpdatedPlayerData;

      protected TimedDataCollection<TK, TD> Collection { get; private set; }
      protected Dictionary<TK, List<Action<TD>>> Callbacks { get; private set; }

      /// <summary>
      /// Each cache holds at most 80 entries. Expired entries are handled by the expiration policy,
      /// and the Updater is invoked for refreshes.
      /// </summary>
      public PlayerDataCache()
      {
        var policy = new ValidForExpirationPolicy(TimeUtil.TimePeriod(0, 12, 0));
        Collection = new TimedDataCollection<TK, TD>();
        Collection.Updater = Updater;
        Collection.MaximumCachedItemCount = 80;
        Collection.AutoUpdateOnExpiration = true;
        Collection.AutoRemoveExpiriationPolicy = policy;

        Callbacks = new Dictionary<TK, List<Action<TD>>>();
      }

      /// <summary>
      /// Auto-update is switched off only around this indexer read and switched back on afterwards,
      /// so later accesses keep the default behaviour.
      /// </summary>
      public virtual TD GetData(TK playerId)
      {
        playerId = PreprocessId(playerId);
        Collection.AutoUpdateOnExpiration = false;
        var encalpsulatedData = Collection[playerId];
        Collection.AutoUpdateOnExpiration = true;

        return encalpsulatedData;
      }

      /// <summary>
      /// The callback is queued under the preprocessed id even when data is not yet cached. It
      /// stays queued until a later call finds cached data or a reply reaches Receiver.
      /// </summary>
      public virtual void RequestData(TK playerId, Action<TD> callback)
      {
        playerId = PreprocessId(playerId);

        if (null != callback)
        {
          List<Action<TD>> callbacks = null;

          if (Callbacks.TryGetValue(playerId, out callbacks))
          {
            callbacks.Add(callback);
          }
          else
          {
            callbacks = new List<Action<TD>>();
            callbacks.Add(callback);
            Callbacks[playerId] = callbacks;
          }
        }

        TD data;

        if (Collection.TryGet(playerId, out data))
        {
          InvokeCallbacks(playerId, data);
        }
      }

      /// <summary>
      /// Stores data directly without running callbacks or raising UpdatedPlayerData.
      /// </summary>
      public void ForceUseExternalData(TK playerId, TD data)
      {
        Collection.Set(playerId, data);
      }

      public void CheckForExpiration()
      {
        Collection.CheckDeleteExpired();
      }

      /// <summary>
      /// Sends the subclass's fetch task; its reply is routed to Receiver.
      /// </summary>
      protected virtual void Updater(TK playerId)
      {
        NetCommitTaskTools.CommitTask(BuildNetworkTask(playerId), Receiver);
      }

      protected virtual TK PreprocessId(TK playerId)
      {
        return playerId;
      }

      protected abstract NetworkCommitTask BuildNetworkTask(TK playerId);

      /// <summary>
      /// Order matters here: the data is stored first, then queued callbacks run, then the update
      /// event is raised. A reply that ExtractResult rejects changes nothing.
      /// </summary>
      protected virtual void Receiver(NetworkTask t)
      {
        TK playerId;
        TD data;

        if (!ExtractResult(t, out playerId, out data))
          return;

        Collection.Set(playerId, data);
        InvokeCallbacks(playerId, data);
        var e = NewEventArgs();
        e.Player = data;
        OnUpdatedPlayerData(e);
      }

      protected abstract bool ExtractResult(NetworkTask t, out TK playerId, out TD data);

      /// <summary>
      /// With null data it returns before touching the queue, so callbacks stay waiting. Otherwise
      /// every non-null callback runs once, in the order added, and the id's queue is removed so
      /// each callback fires only once.
      /// </summary>
      protected virtual void InvokeCallbacks(TK playerId, TD data)
      {
        if (null == data)
          return;

        List<Action<TD>> callbacks = null;

        if (!Callbacks.TryGetValue(playerId, out callbacks))
        {
          return;
        }

        int callbackCount = 0;

        if (null != callbacks)
          callbackCount = callbacks.Count;

        for (var i = 0; i < callbackCount; ++i)
        {
          var callback = callbacks[i];

          if (null == callback)
            continue;

          callback(data);
        }

        callbacks.Clear();
        Callbacks.Remove(playerId);
      }

      protected abstract PlayerDataEventArgs<TD> NewEventArgs();

      protected void OnUpdatedPlayerData(PlayerDataEventArgs<TD> e)
      {
        if (null != UpdatedPlayerData)
        {
          UpdatedPlayerData(this, e);
        }
      }
    }

    private abstract class MonoServerPlayerDataCache<T> : PlayerDataCache<long, T>
    {
    }

    /// <summary>
    /// Cache whose keys carry a server id as well as a role id.
    /// </summary>
    private abstract class CrossServerPlayerDataCache<T> : PlayerDataCache<PlayerId, T>
    {
      /// <summary>
      /// A server id of 0 is replaced with the current server's id. For example, {serverId 0,
      /// roleId 7} becomes {current server, roleId 7}, so both forms map to the same cache key.
      /// </summary>
      protected override PlayerId PreprocessId(PlayerId playerId)
      {
        if (0 == playerId.serverId)
        {
          playerId.serverId = Bean<ServerMan>.Instance.GetCurrentServerId();
        }

        return playerId;
      }

      protected bool IsCurrentServer(PlayerId playerId)
      {
        return Bean<ServerMan>.Instance.IsSameServer(playerId);
      }
    }

    private class SimplePlayerDataCache : CrossServerPlayerDataCache<DataRemotePlayerTroop>
    {
      /// <summary>
      /// Builds a simple entry from extended data. EidolonId, PetId and HasXedServer are carried
      /// over from any existing entry, expired or not, so the conversion does not replace those
      /// three fields. The update event is raised, but queued callbacks are not run.
      /// </summary>
      public void ManualUpdate(DataRemotePlayerExtendedTroop extended)
      {
        if (null == extended)
          return;

        var converted = NetDataUtil.ToDataRemotePlayerTroop(extended.ExtractGSimpleRoleInfo());
        var cache = Collection.GetDispiteExpiration(extended.PlayerId);

        if (null != cache)
        {
          converted.EidolonId = cache.EidolonId;
          converted.PetId = cache.PetId;
          converted.HasXedServer = cache.HasXedServer;
        }

        Collection.Set(converted.PlayerId, converted);
        var e = new PlayerDataEventArgs<DataRemotePlayerTroop>();
        e.Player = converted;
        OnUpdatedPlayerData(e);
      }

      protected override NetworkCommitTask BuildNetworkTask(PlayerId playerId)
      {
        return new TaskRoleSimpleRoleInfoGet(playerId);
      }

      /// <summary>
      /// Fails when the reply is missing or has no player. On success the key comes from the
      /// returned player, not from the id that was requested.
      /// </summary>
      protected override bool ExtractResult(NetworkTask t, out PlayerId playerId, out DataRemotePlayerTroop data)
      {
        playerId = default(PlayerId);
        data = null;
        var result = NetCommitTaskTools.Recv<TaskRoleSimpleRoleInfoGet, TaskRoleSimpleRoleInfoGet.Result>(t);

        if (null == result || null == result.Player)
        {
          return false;
        }

        playerId = result.Player.PlayerId;
        data = result.Player;
        return true;
      }

      protected override PlayerDataEventArgs<DataRemotePlayerTroop> NewEventArgs()
      {
        return new PlayerDataEventArgs<DataRemotePlayerTroop>();
      }
    }

    private class ExtendedPlayerDataCache : CrossServerPlayerDataCache<DataRemotePlayerExtendedTroop>
    {
      protected override NetworkCommitTask BuildNetworkTask(PlayerId playerId)
      {
        return new TaskRoleRoleInfoGet(playerId);
      }

      protected override bool ExtractResult(NetworkTask t, out PlayerId playerId, out DataRemotePlayerExtendedTroop data)
      {
        playerId = default(PlayerId);
        data = null;
        var result = NetCommitTaskTools.Recv<TaskRoleRoleInfoGet, TaskRoleRoleInfoGet.Result>(t);

        if (null == result || null == result.Player)
        {
          return false;
        }

        playerId = result.Player.PlayerId;
        data = result.Player;
        return true;
      }

      protected override PlayerDataEventArgs<DataRemotePlayerExtendedTroop> NewEventArgs()
      {
        return new PlayerDataEventArgs<DataRemotePlayerExtendedTroop>();
      }
    }

    private class TopArenaPlayerDataCache : CrossServerPlayerDataCache<DataRemotePlayerTopArenaTroop>
    {
      protected override NetworkCommitTask BuildNetworkTask(PlayerId playerId)
      {
        return new TaskPeakArenaRoleInfoGet(playerId);
      }

      protected override bool ExtractResult(NetworkTask t, out PlayerId playerId, out DataRemotePlayerTopArenaTroop data)
      {
        playerId = default(PlayerId);
        data = null;
        var result = NetCommitTaskTools.Recv<TaskPeakArenaRoleInfoGet, TaskPeakArenaRoleInfoGet.Result>(t);

        if (null == result || null == result.Player)
        {
          return false;
        }

        playerId = result.Player.PlayerId;
        data = result.Player;
        return true;
      }

      protected override PlayerDataEventArgs<DataRemotePlayerTopArenaTroop> NewEventArgs()
      {
        return new PlayerDataEventArgs<DataRemotePlayerTopArenaTroop>();
      }
    }

    #endregion

    #endregion

    #region Events

    [NoToLua]
    public FFAction<IEnumerable<long>> UpdatePlayersAround;
    [NoToLua]
    public FFAction<Object, PlayerDataEventArgs<DataRemotePlayerTroop>> UpdatedSimplePlayerData;
    [NoToLua]
    public FFAction<Object, PlayerDataEventArgs<DataRemotePlayerTopArenaTroop>> UpdatedTopArenaPlayerData;

    #endregion

    /// <summary>
    /// One cache per data kind. The constructor wires each cache's update event to its handler
    /// below.
    /// </summary>
    private SimplePlayerDataCache simpleCache;
    private ExtendedPlayerDataCache extendedCache;
    private TopArenaPlayerDataCache topArenaCache;

    public RemotePlayerMan()
    {
      simpleCache = new SimplePlayerDataCache();
      extendedCache = new ExtendedPlayerDataCache();
      topArenaCache = new TopArenaPlayerDataCache();
      simpleCache.UpdatedPlayerData += OnUpdatedSimplePlayerData;
      extendedCache.UpdatedPlayerData += OnUpdatedExtendedPlayerData;
      topArenaCache.UpdatedPlayerData += OnUpdatedTopArenaPlayerData;
    }

    public PlayerId InspectedPlayerId { get; set; }

    public override void OnInit()
    {
      base.OnInit();
      Bean<TimeMan>.Instance.SecondTickEvent += OnSecondTickEvent;
    }

    public bool IsMyself(PlayerId playerId)
    {
      return Bean<ServerMan>.Instance.IsSameServer(playerId) && Bean<RoleMan>.Instance.RoleId == playerId.roleId;
    }

    /// <summary>
    /// Sets the extended entry through ForceUseExternalData, which raises no event, so the simple
    /// cache is not rebuilt from it.
    /// </summary>
    public void SetPlayerData(LANRAREL.Realm.GRoleInfo g)
    {
      if (null == g)
        return;

      var data = NetDataUtil.ToDataRemotePlayerExtendedTroop(g);
      extendedCache.ForceUseExternalData(data.PlayerId, data);
    }

    /// <summary>
    /// Returns only what the extended cache already holds. No fetch is started here.
    /// </summary>
    public DataRemotePlayerExtendedTroop GetPlayer(PlayerId playerId)
    {
      return extendedCache.GetData(playerId);
    }

    /// <summary>
    /// Returns 0 when the player is not cached.
    /// </summary>
    public long GetFightPower(PlayerId playerId)
    {
      var player = GetPlayer(playerId);
      return null == player ? 0 : player.FightPower;
    }

    public void RequestSimplePlayerData(PlayerId playerId, Action<DataRemotePlayerTroop> callback = null)
    {
      simpleCache.RequestData(playerId, callback);
    }

    public void RequestExtendedPlayerData(PlayerId playerId, Action<DataRemotePlayerExtendedTroop> callback = null)
    {
      extendedCache.RequestData(playerId, callback);
    }

    public void RequestTopArenaPlayerData(PlayerId playerId, Action<DataRemotePlayerTopArenaTroop> callback = null)
    {
      topArenaCache.RequestData(playerId, callback);
    }

    #region Event Passing & Handling
    /// <summary>
    /// Forwards simple-cache updates to outside subscribers with this manager as the sender.
    /// </summary>
    protected void OnUpdatedSimplePlayerData(Object sender, PlayerDataEventArgs<DataRemotePlayerTroop> e)
    {
      if (null == e)
        return;

      if (null != UpdatedSimplePlayerData)
      {
        UpdatedSimplePlayerData(this, e);
      }
    }

    /// <summary>
    /// Extended updates are not forwarded directly. They refresh the simple cache, whose own event
    /// then reaches UpdatedSimplePlayerData.
    /// </summary>
    protected void OnUpdatedExtendedPlayerData(Object sender, PlayerDataEventArgs<DataRemotePlayerExtendedTroop> e)
    {
      if (null == e)
        return;

      simpleCache.ManualUpdate(e.Player);
    }

    protected void OnUpdatedTopArenaPlayerData(Object sender, PlayerDataEventArgs<DataRemotePlayerTopArenaTroop> e)
    {
      if (null == e)
        return;

      if (null != UpdatedTopArenaPlayerData)
      {
        UpdatedTopArenaPlayerData(this, e);
      }
    }

    /// <summary>
    /// Runs every second to sweep expired entries from all three caches.
    /// </summary>
    private void OnSecondTickEvent()
    {
      simpleCache.CheckForExpiration();
      extendedCache.CheckForExpiration();
      topArenaCache.CheckForExpiration();
    }
    #endregion
  }
}
