/*
 * Hosts two main-town overlays: a flag that follows the host leader hero and a task item icon
 * flown on request. OnInit finds the leader among existing hero units and subscribes to hero spawn
 * and dispose events, so the flag moves to a newly spawned leader and stops when the followed hero
 * is disposed; OnBeforeDestroy removes those subscriptions. A ShowTaskItemFly command starts the
 * icon on refresh, and each late update ticks the flag and the active icon and keeps the window on
 * the scene layer.
 */
using UnityEngine;
using CALTAVIA.Unity;
using Client;
using Client.Character;
using Unique.StageUnits;
using Client.StageUnits;
using CALTAVIA.Fight;

namespace CALTAVIA.Game
{
public class GUIMainTownTaskDynamicInfo : GUIWindow
{
	public class Cmd : CALTAVIA.Unity.CmdBase
	{
		public enum EventType
		{
			None,
			ShowTaskItemFly,
		}
		
		public EventType Type { get; private set;}
		public string ItemIcon { get; private set; } 
		public Vector3 StartPos { get; private set; }    
		public Vector3 EndPos { get; private set; }    
		public float Duration { get; private set;} //left in second
		
		public Cmd()
			: base(CmdID.CmdMainTownTaskDynamicInfo) { }
		
		public void ShowTaskIconFly(string icon, Vector3 startPos, Vector3 endPos, float duration)
		{
			ItemIcon = icon;
			StartPos = startPos;
			EndPos = endPos;
			Duration = duration;		
			Type = EventType.ShowTaskItemFly;
		}

		/// <summary>
		/// Only Type is reset; the icon, positions and duration of the last request stay set.
		/// </summary>
		public void Clear()
		{
			Type = EventType.None;
		}
	}

	public GameObject goAutoPathFindFlag;
	public GameObject goTaskItemIcon;
	private bool _show = false;
	/// <summary>
	/// ID of the hero the flag follows, or -1 when it follows none.
	/// </summary>
	int heroId = -1; 
	
	private GUIMainTownTaskDynamicIcon uiTaskItemIcon;
	private GUIMainTownTaskDynamicAutoPathFlag uiAutoPathFlag;
	
	void _RefreshTaskItemIcon()
	{
		if (Command.Type == Cmd.EventType.ShowTaskItemFly)
		{	
			if (uiTaskItemIcon != null)
			{	
				// The command is cleared only when the icon component exists, so without it the
				// request stays pending.
				uiTaskItemIcon.SetTaskIconFly(Command.ItemIcon, Command.StartPos, Command.EndPos, Command.Duration);
                Command.Clear();
			}			
		}
	}

	void _LateUpdateTaskItemIcon(float deltaTime)
	{
		// The icon is ticked only while its GameObject is active, so its lifetime stops counting
		// once a tween finish hides it.
		if (goTaskItemIcon != null && uiTaskItemIcon != null && goTaskItemIcon.activeSelf)
		{
			uiTaskItemIcon.LateTick(deltaTime);
		}
	}

	Cmd Command { get { return GetCmd<Cmd>(); } }
	
	protected override AnimationBase PlayAnimation(UIViewAnimation anim, Vector3 startPos)
	{
		return null;
	}
	
	protected override void OnShow()
	{
		//Please don't call _OnShow for skip animation play.		
		if (!_show)
		{
			// _show makes ChangeRenderQueue(2500) run only on the first show after a hide.
			_show = true;
			ChangeRenderQueue(2500);
		}
		if (uiTaskItemIcon != null) uiTaskItemIcon.SetActiveEx(false);
	}

	protected override void OnHide()
	{
		if (_show)
		{
			_show = false;
		}
		if (uiTaskItemIcon != null) uiTaskItemIcon.SetActiveEx(false);
	}
	
	protected override void OnBeforeDestroy()
	{
		Singleton<StageEventManager>.Instance.UnsubscribeEvent(Metadata.StageEventType.HeroSpawn, _OnHeroSpawn);
		Singleton<StageEventManager>.Instance.UnsubscribeEvent(Metadata.StageEventType.HeroDispose, _OnHeroDispose);
	}
	
	protected override void OnInit()
	{		
        if (goAutoPathFindFlag != null)
        {
			uiAutoPathFlag = goAutoPathFindFlag.GetComponentEx<GUIMainTownTaskDynamicAutoPathFlag>(ErrorBehaviour.LogError);		
			goAutoPathFindFlag.SetActiveEx(false);
		}       
        
        if (goTaskItemIcon != null)
        {
        	uiTaskItemIcon = goTaskItemIcon.GetComponentEx<GUIMainTownTaskDynamicIcon>(ErrorBehaviour.LogError);        	
			goTaskItemIcon.SetActiveEx(false);
        }
        
		// Heroes spawned before the subscription raise no spawn event here, so existing units are
		// checked first.
		var heroStageUnitDict = Singleton<StageUnitManager>.Instance.GetStageUnits(UnitType.UnitTypeHero);
        foreach (var tStageUnitPair in heroStageUnitDict)
        {
        	_TrySetAutoFindFlagToMainHero(tStageUnitPair.Value as HeroUnit);
        }

		Singleton<StageEventManager>.Instance.SubscribeEvent(Metadata.StageEventType.HeroSpawn, _OnHeroSpawn);
		Singleton<StageEventManager>.Instance.SubscribeEvent(Metadata.StageEventType.HeroDispose, _OnHeroDispose);
	}

	private void _OnHeroSpawn(StageEvent args)
	{
		var heroSpawnEvent = args as HeroSpawnEvent;
		_TrySetAutoFindFlagToMainHero(heroSpawnEvent.hero);
	}
	
	private void _OnHeroDispose(StageEvent args)
	{
		var evnt = args as HeroDisposeEvent;
		_TryForbidAutoFindFlag(evnt.HeroID);
	}
	
	private void _TrySetAutoFindFlagToMainHero(HeroUnit unit)
	{
		// Only the host leader gets the flag, placed 0.13 units below its title height; a later
		// leader spawn replaces heroId and restarts the follow.
		if (unit != null && unit.hero != null && unit.hero == Singleton<HeroManager>.Instance.GetHostLeader())
		{
			heroId = unit.hero.ID;
			if (uiAutoPathFlag)
			{
				uiAutoPathFlag.SetActiveEx(true);				
			 	uiAutoPathFlag.StartFollow(unit.hero, Vector3.up * (unit.hero.GetTitleHeight() - 0.13f));
			}
		}
	}
	
	private void _TryForbidAutoFindFlag(int id)
	{
		// Disposal of any other hero is ignored.
		if (id == heroId)
		{
			heroId = -1;
			if (uiAutoPathFlag)
			{
                uiAutoPathFlag.StopFollow();
				uiAutoPathFlag.SetActiveEx(false);		
			}
		}
	}

	protected override void OnRefresh()
	{
		if (Command != null)
		{
			_RefreshTaskItemIcon();
		}			
	}
	
	protected override void _OnLateUpdate()
	{
        float deltaTime = Time.deltaTime;     
        
        uiAutoPathFlag.LateTick(deltaTime);
		_LateUpdateTaskItemIcon(deltaTime);
		
		// Resets the window to the scene layer whenever its layer differs, checked every frame.
		if (gameObject.layer != LayerConstants.SceneLayer)
        {		
			GameObjectUtil.ChangeLayer(gameObject, LayerConstants.SceneLayer);
		}
	}	
}

}
