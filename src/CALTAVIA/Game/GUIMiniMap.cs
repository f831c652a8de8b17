/*
 * Draws a minimap window with two tabs: a map of one stage and a world map of the main city
 * stages. The Cmd object holds the stage being viewed and the selected tab. _Refresh reads it,
 * reloads the stage template and the world-to-map mapping, and rebuilds pooled NPC and wormhole
 * markers. Each late update on the stage tab, while the viewed stage is the one the player is in,
 * moves the host and other-player markers and lays step markers along the leader's navigation
 * path. A click inside the map places a signal, and a configured delay later the leader is sent to
 * that spot. A tree view lists wormholes, NPCs and other players, and shows the player list in
 * batches.
 */
using System.Collections.Generic;
using UnityEngine;
using Client;
using Client.StageUnits;
using Client.Character;
using Metadata;
using Unique;
using Unique.StageUnits;
using CALTAVIA.Fight;
using CALTAVIA.Unity;
using CALTAVIA.FFFight;

namespace CALTAVIA.Game
{
  /// <summary>
  /// Window whose state lives in the Cmd returned by Command; tab and stage changes write into that
  /// object and then call _Refresh.
  /// </summary>
  public class GUIMiniMap : GUIWindow
  {
    /// <summary>
    /// Selects which of goCurrentMap and goWorldMap is active in _RefreshTab.
    /// </summary>
    public enum MapTab
    {
      CURRENT_MAP = 0,
      GLOBAL_MAP = 1
    }

    /// <summary>
    /// Carries the stage to show and the starting tab; _OnClickTab and _SetCurrentScene change its
    /// fields in place, so the selection stays with the command.
    /// </summary>
    public class Cmd : CmdBase
    {
      public int StageID = 0;
      public MapTab Tab = MapTab.CURRENT_MAP;
      public Cmd(int stageID, MapTab tab = MapTab.CURRENT_MAP) : base(CmdID.CmdMiniMap) { StageID = stageID; Tab = tab; }
    }

    //current map
    public GameObject goCurrentMap = null;
    public GameObject goWorldMap = null;
    public Collider btnClose = null;
    public UILabel lbMapTitle = null;

    public Collider btnWorldMap = null;
    public Collider btnCurrentMap = null;
    /// <summary>
    /// Collider over the map; its click is turned into a point local to goCurrentMapCenter by
    /// _OnClickMap.
    /// </summary>
    public Collider btnMapClick = null;

    public UILabel lbCurrentMapName = null;
    public UITexture spCurrentMap = null;
    /// <summary>
    /// Clicks are converted into this object's local space and checked against half the texture
    /// size, so the bounds check treats its origin as the texture centre.
    /// </summary>
    public GameObject goCurrentMapCenter = null;
    public GameObject goHostPlayer = null;
    public GameObject goOtherPlayer = null;
    public GameObject goNPC = null;
    public GameObject goStep = null;
    public GameObject goDestination = null;
    public GameObject goWormhole = null;
    /// <summary>
    /// Its local position is passed to _InTransformPosition, the inverse of the mapping used to
    /// place the other markers.
    /// </summary>
    public GameObject goClickSignal = null;
    public GUITreeView treeView = null;

    /// <summary>
    /// These three lists are indexed in step with Config.fight.minimap.mainCityStageIDs.
    /// </summary>
    public List<Collider> btnWorldMapStage = null;
    public List<UILabel> btnWorldMapStageNames = null;
    public List<UISprite> btnWorldMapStageIcon = null;
    public GameObject goWorldMapHostPlayer = null;

    /// <summary>
    /// World units per map-local unit: x scales world X, y scales world Z.
    /// </summary>
    private Vector2 _Scale = Vector2.zero;
    /// <summary>
    /// World point drawn at the map's local origin: the midpoint of the configured mapping corners.
    /// </summary>
    private Vector3 _MapCenter = Vector3.zero;
    /// <summary>
    /// Set when the configured top-right corner has a smaller coordinate than the bottom-left one,
    /// so that axis runs the other way on screen.
    /// </summary>
    private bool _XFlip = false;
    private bool _YFlip = false;
    private StageTemplate _Template = null;
    /// <summary>
    /// Each pool clones its template object, and the OnClone handlers reparent the clones next to
    /// that template.
    /// </summary>
    private GameObjectPool _NPCPool = null;
    private GameObjectPool _WormHolePool = null;
    private GameObjectPool _PlayerPool = null;
    private GameObjectPool _StepPool = null;
    private Camera _UICamera = null;

    /// <summary>
    /// Counts seconds since the last map click. A click resets it. _Refresh marks it exceeded. The
    /// move order is issued once, on the frame it crosses the threshold.
    /// </summary>
    private Counter _ClickEscape = new Counter(Config.fight.minimap.clickEscape);

    /// <summary>
    /// May return null, which _ResetTemplate checks before reading StageID.
    /// </summary>
    private Cmd Command { get { return GetCmd<Cmd>(); } }

    /**
     * @override
     */
    protected override void OnInit()
    {
      btnClose.OnClick(_OnClose);

      btnCurrentMap.OnClick(() => { _OnClickTab(MapTab.CURRENT_MAP); });
      btnWorldMap.OnClick(() => { _OnClickTab(MapTab.GLOBAL_MAP); });
      btnMapClick.OnClick(_OnClickMap);

      // Only as many stage buttons as both the config list and the button list provide get a
      // handler; any extra buttons do nothing.
      int count = Mathf.Min(Config.fight.minimap.mainCityStageIDs.Count, btnWorldMapStage.Count);
      for (int i = 0; i < count; ++i)
      {
        // Copies the loop index so each lambda captures its own value instead of the shared loop
        // variable.
        int index = i;
        btnWorldMapStage[i].OnClick(() =>
        {
          _SetCurrentScene(Config.fight.minimap.mainCityStageIDs[index]);
        });
      }

      // Leaving for another main-city stage hides this window; the matching unsubscribe is in
      // OnBeforeDestroy.
      Singleton<StageEventManager>.Instance.SubscribeEvent(StageEventType.MainCityChangeStage, _StageChange);

      //npc
      _NPCPool = new GameObjectPool(goNPC);
      // The template is hidden once the pool wraps it, so only allocated clones appear on the map.
      goNPC.SetActiveEx(false);
      _NPCPool.OnClone += _CloneNPC;

      //worm hole
      _WormHolePool = new GameObjectPool(goWormhole);
      goWormhole.SetActiveEx(false);
      _WormHolePool.OnClone += _CloneWormhole;

      //other player
      _PlayerPool = new GameObjectPool(goOtherPlayer);
      goOtherPlayer.SetActiveEx(false);
      _PlayerPool.OnClone += _ClonePlayer;

      //step
      _StepPool = new GameObjectPool(goStep);
      goStep.SetActiveEx(false);
      _StepPool.OnClone += _CloneStep;

      // Used by _OnClickMap to turn screen clicks into world points on this window's layer.
      _UICamera = UICamera.FindCameraForLayer(gameObject.layer).GetComponent<Camera>();

      // Loads the template and mapping at startup; _Refresh(true) on show rebuilds them again
      // anyway.
      _ResetTemplate();
      _InitTreeView();
      _InitWorldMap();
    }

    private void _StageChange(Client.StageEvent e)
    {
      Bean<UIMan>.Instance.NavigateHide(CmdID.CmdMiniMap, null, false);
    }

    /**
     * @override
     */
    protected override void OnShow()
    {
      // Forcing the refresh reloads the template and rebuilds the markers even when the stage is
      // unchanged.
      _Refresh(true);
    }

    /**
     * @override
     */
    protected override void OnHide()
    {
    }

    /**
     * @override
     */
    protected override void OnBeforeDestroy()
    {
      // Unsubscribes first, then returns every clone, releases each pool and detaches its clone
      // handler before dropping it.
      Singleton<StageEventManager>.Instance.UnsubscribeEvent(StageEventType.MainCityChangeStage, _StageChange);

      _NPCPool.DeallocAll();
      _NPCPool.Release();
      _NPCPool.OnClone -= _CloneNPC;
      _NPCPool = null;
      _WormHolePool.DeallocAll();
      _WormHolePool.Release();
      _WormHolePool.OnClone -= _CloneWormhole;
      _WormHolePool = null;
      _PlayerPool.DeallocAll();
      _PlayerPool.Release();
      _PlayerPool.OnClone -= _ClonePlayer;
      _PlayerPool = null;
      _StepPool.DeallocAll();
      _StepPool.Release();
      _StepPool.OnClone -= _CloneStep;
      _StepPool = null;

      treeView.Destroy();
    }

    /**
     * @override
     */
    protected override void OnRefresh()
    {
    }

    /**
     * @override
     */
    protected override void _OnLateUpdate()
    {
      // Only the stage tab has moving markers; the world tab is updated only in _Refresh.
      if (Command.Tab == MapTab.CURRENT_MAP)
      {
        _UpdateCurrentMap();
      }
    }

    protected void _Refresh(bool force = false)
    {
      // Any refresh hides a pending click marker.
      goClickSignal.SetActiveEx(false);

      _RefreshTab();

      if (Command.Tab == MapTab.CURRENT_MAP)
      {
        // Marks the click counter finished, so a click made before a tab or stage switch never
        // triggers a move afterwards.
        _ClickEscape.Exceed();

        _RefreshCurrentMapTitle();

        // Rebuilds only when the viewed stage differs from the loaded template or the caller
        // forces it.
        if ((_Template == null || Command.StageID != _Template.id) || force)
        {
          _ResetTemplate();

          // Runs after _ResetTemplate because the tree callbacks read _Template.
          treeView.Refresh();

          _RefreshCurrentTabName();

          _RefreshCurrentMap();
        }
      }
      else if (Command.Tab == MapTab.GLOBAL_MAP)
      {
        _RefreshWorldMap();
      }
    }

    private void _RefreshTab()
    {
      if (Command.Tab == MapTab.CURRENT_MAP)
      {
        goWorldMap.SetActiveEx(false);
        goCurrentMap.SetActiveEx(true);
      }
      else if (Command.Tab == MapTab.GLOBAL_MAP)
      {
        goWorldMap.SetActiveEx(true);
        goCurrentMap.SetActiveEx(false);
      }
    }

    private void _RefreshCurrentTabName()
    {
      lbCurrentMapName.SetLocalTextEx(_Template.name);
    }

    private void _OnClose()
    {
      Bean<UIMan>.Instance.NavigateHide(Command, null);
    }

    /// <summary>
    /// Clicking the tab that is already active does nothing.
    /// </summary>
    private void _OnClickTab(MapTab tab)
    {
      if (Command.Tab != tab)
      {
        Command.Tab = tab;
        _Refresh();
      }
    }

    protected void _SetCurrentScene(int stageID)
    {
      // Because of this early return, clicking a world-map stage that is already the viewed stage
      // leaves the world tab showing.
      if (stageID == Command.StageID)
        return;

      Command.StageID = stageID;
      Command.Tab = MapTab.CURRENT_MAP;

      _Refresh();
    }

    /// <summary>
    /// Clones go under the template's parent so their localPosition values share the map's
    /// coordinate space.
    /// </summary>
    private void _CloneNPC(GameObject go)
    {
      go.transform.SetParentEx(goNPC.transform.parent);
    }

    private void _CloneWormhole(GameObject go)
    {
      go.transform.SetParentEx(goWormhole.transform.parent);
    }

    private void _ClonePlayer(GameObject go)
    {
      go.transform.SetParentEx(goOtherPlayer.transform.parent);
    }

    private void _CloneStep(GameObject go)
    {
      go.transform.SetParentEx(goStep.transform.parent);
    }

    /// <summary>
    /// Example: corners (0,0,0) and (100,0,50) on a 200x100 texture at scale 1 give centre
    /// (50,0,25) and scale (0.5,0.5). World (75,h,25) becomes (25,0), then (50,0) after scaling.
    /// World Z becomes map Y and height h is dropped.
    /// </summary>
    private Vector3 _TransformPosition(Vector3 worldPosition)
    {
      Vector3 position = worldPosition - _MapCenter;
      position.x /= _Scale.x;
      position.z /= _Scale.y;
      position.y = position.z;
      position.z = 0.0f;

      if (_XFlip)
        position.x = -position.x;

      if (_YFlip)
        position.y = -position.y;

      return position;
    }

    /// <summary>
    /// Undoes _TransformPosition. The flips come first here but last there; since they are sign
    /// changes, the order does not matter. With the example mapping, map (50,0) goes back to world
    /// (75,·,25). Height is then set to 0.2 and snapped to the ground.
    /// </summary>
    private Vector3 _InTransformPosition(Vector3 mapPosition)
    {
      Vector3 position = mapPosition;

      if (_XFlip)
        position.x = -position.x;

      if (_YFlip)
        position.y = -position.y;

      position.x *= _Scale.x;
      position.y *= _Scale.y;

      position.z = position.y;

      position += _MapCenter;
      position.y = 0.2f;

      position = StageManager.GetCharacterPositionOnGround(position, 0f);

      return position;
    }
    
    /// <summary>
    /// With no command, the previously loaded template and mapping stay in place.
    /// </summary>
    private void _ResetTemplate()
    {
      if (Command == null)
        return;

      // The mapping below is read from the viewed stage's scene; the stage the player is in keeps
      // the scene its weather chose.
      _Template = Config.Get<StageTemplate>(Command.StageID, true);
      _RecalculateMapping();
    }

    private void _RecalculateMapping()
    {
      if (_Template != null)
      {
        SceneDataTemplate data = Config.Get<SceneDataTemplate>(_Template.id == StageManager.Instance.CurrentStageID ? StageManager.Instance.CurrentStage.sceneId : _Template.sceneDataId, true);
        if (data != null)
        {
          MiniMapTemplate miniMap = Config.Get<MiniMapTemplate>(data.mini_map, true);
          if (miniMap != null)
          {
            // Both flips and the centre come from the two corners alone, so a mirrored scene is
            // handled by swapping the corner values in config.
            _XFlip = miniMap.mapping_top_right.x < miniMap.mapping_bottom_left.x;
            _YFlip = miniMap.mapping_top_right.z < miniMap.mapping_bottom_left.z;
            _MapCenter = (miniMap.mapping_bottom_left + miniMap.mapping_top_right) / 2;
            // Divides the world extent by the displayed texture size (pixels times local scale);
            // Abs is used because direction is carried by the flips. When the scene or minimap
            // template is missing, the previous mapping values remain.
            _Scale.x = Mathf.Abs((miniMap.mapping_top_right.x - miniMap.mapping_bottom_left.x) / (spCurrentMap.width * spCurrentMap.gameObject.transform.localScale.x));
            _Scale.y = Mathf.Abs((miniMap.mapping_top_right.z - miniMap.mapping_bottom_left.z) / (spCurrentMap.height * spCurrentMap.gameObject.transform.localScale.y));
          }
        }
      }
    }

    //current map
    protected void _RefreshCurrentMap()
    {
      // Empties every pool so markers from the previous stage don't linger; the late update adds
      // the player and step markers back.
      _ClearCurrentMap();

      _RefreshCurrentMapTexture();

      _RefreshTalkingNPC();

      _RefreshWormhole();
    }

    private void _RefreshCurrentMapTexture()
    {
    }

    protected void _RefreshCurrentMapTitle()
    {
      if (_Template != null)
        lbMapTitle.SetLocalTextEx(_Template.name);
    }

    protected void _RefreshTalkingNPC()
    {
      // Markers come from the stage metadata, but only for entries whose live talking-NPC unit
      // exists and is visible and whose NPC template is of the TalkingNPC type.
      List<StageUnitMetadata> metas = _Template.GetList(StageUnitMetadataType.NormalMonster);
      if (metas == null)
        return;

      for (int i = 0; i < metas.Count; ++i)
      {
        StageUnit unit = StageUnitManager.Instance.GetStageUnit(UnitType.UnitTypeTalkingNPC, metas[i].id);
        if (unit == null || !unit.Visible)
          continue;

        NormalMonsterMetadata normalMonster = metas[i] as NormalMonsterMetadata;
        if (normalMonster == null)
          continue;

        NPCTemplate npcTemplate = Config.Get<NPCTemplate>(normalMonster.monsterTemplateID, true);
        if (npcTemplate == null || npcTemplate.monsterType != MonsterType.TalkingNPC)
          continue;

        GameObject npc = _NPCPool.Alloc();

        UILabel name = npc.GetComponentInChildren<UILabel>();
        if (name != null)
        {
          name.SetTextEx(Locale.L(npcTemplate.name));
        }

        // Uses the metadata position, so the marker is placed once per refresh and does not follow
        // the live unit.
        Vector3 position = _TransformPosition(metas[i].position);
        npc.transform.localPosition = position;
      }
    }

    protected void _RefreshWormhole()
    {
      // Filtered like the NPC list. A label is hidden when the metadata isn't wormhole metadata or
      // its isShowName is false.
      List<StageUnitMetadata> metas = _Template.GetList(StageUnitMetadataType.WormholeUnit);
      if (metas == null)
        return;

      for (int i = 0; i < metas.Count; ++i)
      {
        StageUnit unit = StageUnitManager.Instance.GetStageUnit(UnitType.UnitTypeWormhole, metas[i].id);
        if (unit == null || !unit.Visible)
          continue;

        GameObject wormhole = _WormHolePool.Alloc();

        UILabel name = wormhole.GetComponentInChildren<UILabel>();
        if (name != null)
        {
          WormholeUnitMetadata wormholeMeta = metas[i] as WormholeUnitMetadata;
          if (wormholeMeta != null && wormholeMeta.isShowName)
          {
            name.SetTextEx(Locale.L(wormholeMeta.showName));
          }
          else
          {
            name.gameObject.SetActiveEx(false);
          }
        }

        Vector3 position = _TransformPosition(metas[i].position);
        wormhole.transform.localPosition = position;
      }
    }

    /// <summary>
    /// The click delay runs even when another stage is viewed, so clicks on any stage map still
    /// send the leader. Live markers are drawn only for the player's own stage.
    /// </summary>
    protected void _UpdateCurrentMap()
    {
      _UpdateClickIcon();

      if (_Template == null || StageManager.Instance.CurrentStageID != _Template.id)
      {
        goHostPlayer.SetActiveEx(false);
        return;
      }

      _UpdateHostPlayer();
      _UpdateOtherPlayer();
      _UpdateStep();
    }

    protected void _UpdateHostPlayer()
    {
      HeroUnit heroUnit = Singleton<StageUnitManager>.Instance.GetHostPlayerHeroUnit() as Client.StageUnits.HeroUnit;
      if (heroUnit != null)
      {
        goHostPlayer.SetActiveEx(true);
        Vector3 position = _TransformPosition(heroUnit.GetPosition());
        goHostPlayer.transform.localPosition = position;

        // Turns world yaw into a rotation in the map plane: a yaw of 0 gives z = -90, and a yaw of
        // 90 gives z = -180.
        Vector3 euler = heroUnit.GetRotation().ToEuler();
        euler.z = -euler.y - 90;
        euler.y = 0;
        euler.x = 0;
        goHostPlayer.transform.localRotation = Quaternion.Euler(euler);
      }
      else
      {
        goHostPlayer.SetActiveEx(false);
      }
    }

    /// <summary>
    /// Reuses busy clones by position and allocates only when this frame has more heroes than
    /// existing clones.
    /// </summary>
    protected void _UpdateOtherPlayer()
    {
      HeroUnit heroUnit = Singleton<StageUnitManager>.Instance.GetHostPlayerHeroUnit() as Client.StageUnits.HeroUnit;

      Dictionary<int, StageUnit> units = Singleton<StageUnitManager>.Instance.GetStageUnits(UnitType.UnitTypeHero);
      Dictionary<int, StageUnit>.Enumerator iter = units.GetEnumerator();

      List<GameObject> players = _PlayerPool.Busy;
      int index = 0;
      while (iter.MoveNext())
      {
        HeroUnit unit = iter.Current.Value as HeroUnit;

        // The host is skipped because it has its own marker, goHostPlayer.
        if (unit == null || unit == heroUnit)
          continue;
        
        GameObject player = null;
        if (players.Count > index)
          player = players[index];
        else
          player = _PlayerPool.Alloc();

        Vector3 posision = _TransformPosition(unit.GetPosition());
        player.transform.localPosition = posision;

        Vector3 euler = unit.GetRotation().ToEuler();
        euler.z = -euler.y - 90;
        euler.y = 0;
        euler.x = 0;
        player.transform.localRotation = Quaternion.Euler(euler);

        ++index;
      }

      //Dealloc
      for (int i = index; i < players.Count; ++i)
      {
        _PlayerPool.Dealloc(players[i]);
      }
    }

    /// <summary>
    /// If there is no host leader, the existing step and destination markers are left as they are.
    /// </summary>
    protected void _UpdateStep()
    {
      if (Singleton<HeroManager>.Instance.GetHostLeader() == null)
        return;

      NavigationAgent agent = Singleton<HeroManager>.Instance.GetHostLeader().Behavior.CurrentNavigationAgent;
      if (agent != null && !agent.IsComplete())
      {
        Vector3 currentPos = Singleton<HeroManager>.Instance.GetHostLeader().Position;
        List<FFVector3> path = agent.GetPath();
        List<GameObject> steps = _StepPool.Busy;

        int cnt = 0;
        // 剩余路径长度(不计入当前线段)
        float remLen = 0f;

        // path[0] is drawn as the destination. Each later pass covers the segment from path[i-1]
        // to path[i], and the last one runs to the leader's position, so steps are laid from the
        // destination back toward the leader.
        for (int i = 0; i < path.Count + 1; ++i)
        {
          if (i == 0)
          {
            goDestination.SetActiveEx(true);

            // 终点
            Vector3 destPos = _TransformPosition(path[i]);
            goDestination.transform.localPosition = destPos;
          }
          else
          {
            // 总间隔距离
            float totalLen = Config.fight.minimap.stepSplitDistance;
            Vector3 startPos = path[i-1];
            Vector3 endPos = i == path.Count ? currentPos : path[i];
            Vector3 dir = endPos - startPos;
            // 当前线段的长度
            float segLen = dir.magnitude - remLen;
            // 当前线段共需放置的间隔
            int segSpliteCnt = Mathf.FloorToInt(segLen / totalLen) + 1;

            for (int j = 0; j < segSpliteCnt; ++j)
            {
              // Skips the step that would sit on the destination, where goDestination is already
              // shown.
              if (i == 1 && j == 0) continue;
              
              Vector3 dirNormalized = dir.normalized;
              Vector3 pos = startPos + dirNormalized * (totalLen * j + remLen);
              int sign = dirNormalized.x > 0f ? -1 : 1;

              GameObject step = null;
              if (steps.Count > cnt)
                step = steps[cnt];
              else
                step = _StepPool.Alloc();

              // 计算有向角
              float cos = Vector3.Dot(Vector3.forward, dirNormalized);
              // Angle from world forward (Z) in the range 0 to 180, negated when the segment heads
              // toward +X. Example: a direction along +X gives a cosine of 0, so 90, and then -90.
              float angle = (Mathf.Acos(cos) / Mathf.PI) * 180f * sign;
              var axis = new Vector3(0, 0, 1);
              var t = step.transform;
              t.localRotation = Quaternion.identity;
              t.Rotate(axis, angle, Space.Self);

              step.transform.localPosition = _TransformPosition(pos);
              ++cnt;
            }

            // 重新计算
            if (segLen > 0f)
              remLen = totalLen - (segLen - totalLen * (segSpliteCnt - 1));
            else
              remLen -= dir.magnitude;
          }
        }

        // Dealloc
        for (int i = cnt; i < steps.Count; ++i)
        {
          _StepPool.Dealloc(steps[i]);
        }
      }
      else
      {
        // With no active or unfinished navigation, the destination marker and every step marker
        // are removed.
        goDestination.SetActiveEx(false);

        _StepPool.DeallocAll();
      }
    }
    
    private void _UpdateClickIcon()
    {
      // The counter is advanced only while below its threshold, so the body inside runs once per
      // click.
      if (_ClickEscape.IsNotExceed())
      {
        _ClickEscape.Increase(Time.deltaTime);
        if (_ClickEscape.IsExceed())
        {
          goClickSignal.SetActiveEx(false);

          Vector3 position = goClickSignal.transform.localPosition;
          position = _InTransformPosition(position);

          Client.Character.Hero leader = Singleton<HeroManager>.Instance.GetHostLeader();
          if (leader != null)
          {
            // Clears the path-finding target before issuing the new move.
            Bean<UIPathFindingMan>.Instance.ClearTarget();
            if (_Template.id == StageManager.Instance.CurrentStageID)
            {
              // On the player's own stage the move is sent only if navigation finds the spot
              // reachable. For another stage it is sent with that stage's id and no check.
              if (Singleton<FFFight.NavigationMan>.Instance.IsReachable(leader.Position, position))
              {
                leader.Behavior.MoveToAndNotify(_Template.id, position, Config.roleconst.auto_path_find_effective_distance);
              }
            }
            else
            {
              leader.Behavior.MoveToAndNotify(_Template.id, position, Config.roleconst.auto_path_find_effective_distance);
            }
          }
        }
      }
    }

    protected void _OnClickMap()
    {
      // The screen point's z is zeroed before and after the UI camera conversion, so the point
      // lies in the UI plane.
      Vector3 clickPosition = Unique.VirtualJoystick.GetClickPosition();
      clickPosition.z = 0;
      clickPosition = _UICamera.ScreenToWorldPoint(clickPosition);
      clickPosition.z = 0;

      clickPosition = goCurrentMapCenter.transform.InverseTransformPoint(clickPosition.x, clickPosition.y, clickPosition.z);

      float width = spCurrentMap.width / 2.0f;
      float height = spCurrentMap.height / 2.0f;
      // Accepts only clicks strictly inside the texture's half extents. Example: a 400x300 texture
      // accepts |x| < 200 and |y| < 150.
      if (clickPosition.x > -width && clickPosition.x < width && clickPosition.y > -height && clickPosition.y < height)
      {
        goClickSignal.SetLocalPositionEx(clickPosition);
        goClickSignal.SetActiveEx(true);

        // Restarts the delay that _UpdateClickIcon waits out before moving the leader.
        _ClickEscape.Reset();
      }
    }

    private void _ClearCurrentMap()
    {
      _NPCPool.DeallocAll();
      _WormHolePool.DeallocAll();
      _PlayerPool.DeallocAll();
      _PlayerPool.DeallocAll();
      _StepPool.DeallocAll();
    }

    //tree view
    private void _InitTreeView()
    {
      // Each fill callback returns at once for a folded item, so rows are spawned only for
      // expanded groups.
      treeView.Init(_RefreshTreeWormhole, _RefreshTreeNPC, _RefreshTreeOtherPlayer, _OnClickRefreshOtherPlayer);
    }

    private void _RefreshTreeWormhole(GUITreeItem item)
    {
      if (_Template == null || item.IsFold)
        return;

      List<StageUnitMetadata> metas = _Template.GetList(StageUnitMetadataType.WormholeUnit);
      if (metas != null)
      {
        for (int i = 0; i < metas.Count; ++i)
        {
          StageUnit unit = StageUnitManager.Instance.GetStageUnit(UnitType.UnitTypeWormhole, metas[i].id);
          if (unit == null || !unit.Visible)
            continue;

          WormholeUnitMetadata wormhole = metas[i] as WormholeUnitMetadata;
          if (wormhole == null)
            continue;

          GUITreeSubItem sub = item.Spawn(0);

          UILabel name = sub.Get<UILabel>(0);
          if (name != null)
            name.SetLocalTextEx(wormhole.showName);

          // Captures the per-iteration local, so each row moves the leader to its own wormhole.
          sub.btnClick.OnClick(() => { _OnClickWormhole(wormhole); });
        }

      }
    }

    private void _OnClickWormhole(WormholeUnitMetadata meta)
    {
      Client.Character.Hero leader = Singleton<HeroManager>.Instance.GetHostLeader();
      if (leader != null)
      {
        // Moves straight to the metadata position with a stop distance of 0.2, without the
        // reachability check used for map clicks.
        leader.Behavior.MoveTo(meta.position, 0.2f);
      }
    }

    private void _RefreshTreeNPC(GUITreeItem item)
    {
      if (_Template == null || item.IsFold)
        return;

      List<StageUnitMetadata> metas = _Template.GetList(StageUnitMetadataType.NormalMonster);
      if (metas != null)
      {
        for (int i = 0; i < metas.Count; ++i)
        {
          StageUnit unit = StageUnitManager.Instance.GetStageUnit(UnitType.UnitTypeTalkingNPC, metas[i].id);
          if (unit == null || !unit.Visible)
            continue;

          NormalMonsterMetadata meta = metas[i] as NormalMonsterMetadata;
          if (meta == null)
            continue;

          NPCTemplate npcTemplate = Config.Get<NPCTemplate>(meta.monsterTemplateID, true);
          if (npcTemplate == null || npcTemplate.monsterType != MonsterType.TalkingNPC)
            continue;

          TalkingNPCTemplate talkingNPC = npcTemplate as TalkingNPCTemplate;
          if (talkingNPC == null)
            continue;

          GUITreeSubItem sub = item.Spawn(0);

          UISprite sprite = sub.Get<UISprite>(0);
          if (sprite != null)
            sprite.SetSpriteEx(talkingNPC.Present.MainIcon);

          GameObject signal = sub.Get(1);
          if (signal != null)
          {
            bool visible = false;
            // The task marker shows if any of the NPC's tasks can be accepted or is already
            // accepted for it. The loop stops at the first match, and an empty task list leaves
            // the marker hidden.
            for (int j = 0; j < talkingNPC.taskIds.Length; ++j)
            {
              visible = Bean<TaskMan>.Instance.IsTaskAcceptableForNPC(talkingNPC.taskIds[j], talkingNPC.id) ||
                  Bean<TaskMan>.Instance.IsTaskAcceptedForNPC(talkingNPC.taskIds[j], talkingNPC.id);
              if (visible)
              {
                break;
              }
            }
            signal.SetActiveEx(visible);
          }

          UILabel name = sub.Get<UILabel>(2);
          if (name != null)
            name.SetLocalTextEx(talkingNPC.name);

          UILabel moduleText = sub.Get<UILabel>(3);
          if (moduleText != null)
          {
            TalkingNPCPresentTemplate talkingNPCPresent = talkingNPC.Present as TalkingNPCPresentTemplate;
            if (talkingNPCPresent != null)
            {
              moduleText.SetLocalTextEx(talkingNPCPresent.moduleText);
            }
          }

          sub.btnClick.OnClick(() => { _OnClickNPC(meta); });
        }
      }
    }

    private void _OnClickNPC(NormalMonsterMetadata meta)
    {
      // Path finding is handed off by stage id and NPC template id rather than by position.
      Bean<UIPathFindingMan>.Instance.TryNPCAutoPathFind(_Template.id, meta.monsterTemplateID);
    }

    /// <summary>
    /// Batch state for the player list; batch 0 lists every hero.
    /// </summary>
    private int _OtherPlayerMaxCount = Config.fight.minimap.playerCount;
    private int _OtherPlayerCurrentBatch = 0;
    private void _RefreshTreeOtherPlayer(GUITreeItem item)
    {
      if (item.IsFold)
        return;

      if (_Template == null || StageManager.Instance.CurrentStageID != _Template.id)
        return;

      HeroUnit heroUnit = Singleton<StageUnitManager>.Instance.GetHostPlayerHeroUnit() as Client.StageUnits.HeroUnit;

      Dictionary<int, StageUnit> units = Singleton<StageUnitManager>.Instance.GetStageUnits(UnitType.UnitTypeHero);
      Dictionary<int, StageUnit>.Enumerator iter = units.GetEnumerator();

      // Resets to batch 0 once the count of other players (units minus host) is no more than the
      // rows the batch would skip. Example: with a batch size of 10 and 24 others, batch 3 wraps
      // back to 0.
      if (units.Count - 1 <= _OtherPlayerMaxCount * _OtherPlayerCurrentBatch)
        _OtherPlayerCurrentBatch = 0;
      int cnt = 0;
      while (iter.MoveNext())
      {
        // Skips heroes whose 1-based count is below size times batch, and lists every hero after
        // that point. Example: size 10 and batch 2 skip the first 19 units.
        if (++cnt < _OtherPlayerMaxCount * _OtherPlayerCurrentBatch)
        {
          continue;
        }


        HeroUnit hero = iter.Current.Value as HeroUnit;

        if (hero == null || hero == heroUnit)
          continue;

        // The Client.Character.Hero cast supplies the data for the icon and the owner id used on
        // click.
        Client.Character.Hero character = hero.Character as Client.Character.Hero;
        if (character == null)
          continue;
        
        GUITreeSubItem sub = item.Spawn(0);

        //name
        UILabel name = sub.Get<UILabel>(0);
        if (name != null)
          name.SetTextEx(hero.Character.GetCharacterData().Name);

        //level
        UILabel level = sub.Get<UILabel>(1);
        if (level != null)
          level.SetLocalTextEx(hero.Character.GetLevel());

        //icon
        UIIconHero iconHero = sub.Get<UIIconHero>(2);
        if (iconHero != null)
          iconHero.ShowData(character.Data);

        sub.btnClick.OnClick(() => { _OnClickOtherPlayer(character.Data.OwnerId); });
      }
    }

    private void _OnClickOtherPlayer(PlayerId playerID)
    {
      RemotePlayerTool.ShowInfo(playerID, CmdID.CmdSimplePlayerInfo);
    }

    private void _OnClickRefreshOtherPlayer(GUITreeItem item)
    {
      // Only advances the batch; the wrap back to 0 happens inside _RefreshTreeOtherPlayer during
      // the refresh.
      ++_OtherPlayerCurrentBatch;

      treeView.Refresh(2);
    }

    //World map
    private void _InitWorldMap()
    {
      // Names are set only for indexes that have both a config stage and a label.
      int count = Mathf.Min(Config.fight.minimap.mainCityStageIDs.Count, btnWorldMapStageNames.Count);
      for (int i = 0; i < count; ++i)
      {
        StageTemplate stageTemplate = Config.Get<StageTemplate>(Config.fight.minimap.mainCityStageIDs[i], true);
        if (stageTemplate != null)
        {
          btnWorldMapStageNames[i].SetLocalTextEx(stageTemplate.name);
        }
      }
    }

    protected void _RefreshWorldMap()
    {
      _RefreshWorldMapTitle();
      _RefreshHostPlayerPosition();
    }

    protected void _RefreshWorldMapTitle()
    {
      lbMapTitle.SetLocalTextEx("ui.minimap.world.title");
    }

    protected void _RefreshHostPlayerPosition()
    {
      // Moves the world-map host marker onto the button of the main city the player is in; if the
      // current stage isn't listed, the marker keeps its previous position.
      for (int i = 0; i < Config.fight.minimap.mainCityStageIDs.Count; ++i)
      {
        if (StageManager.Instance.CurrentStageID == Config.fight.minimap.mainCityStageIDs[i])
        {
          goWorldMapHostPlayer.transform.position = btnWorldMapStage[i].gameObject.transform.position;
        }
      }
    }
  }
}
