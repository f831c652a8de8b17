/*
 * Plays the module-open presentation. A caller fills a Cmd with modules, end positions and an icon
 * count. On refresh the window spawns pooled icon objects that fly from fixed slot positions to
 * those ends, or it spawns a pooled unlock effect at a point. A per-frame countdown drives the
 * icon sequence: after an idle phase, or at once on a background click, the active icons are told
 * to fly, and once the countdown passes zero the command's finish callback runs. Icons and effects
 * are ticked each late update and go back to their pools once dead or when the window hides.
 */
using UnityEngine;
using System.Collections.Generic;
using CALTAVIA.Unity;


namespace CALTAVIA.Game
{
public class GUIMainTownModuleInfo : GUIWindow
{
	/// <summary>
	/// Carries one pending request; Type picks the branch OnRefresh takes, and Clear resets it
	/// after handling so a later refresh does nothing until a new request is set.
	/// </summary>
	public class Cmd : CALTAVIA.Unity.CmdBase
	{
		public enum EventType
		{
			None,
			ShowModuleIcons,
			ShowUnlockEffect,
		}
		
		public EventType Type { get; private set;}
		public int IconCount { get; set;} //gt1
		public System.Action OnShowFinished { get; set;} //for service request
		
		//these data is bundles for show module icon
		public List<ModuleName> Modules = new List<ModuleName>();
		/// <summary>
		/// Read in parallel with Modules by index; ShowModuleIcon appends to both, and both keep
		/// growing until Clear.
		/// </summary>
		public List<Vector3> EndPosList = new List<Vector3>();				
		public Vector3 PlayPos { get; private set;}    
		public float Duration { get; private set;} //left in second
		
		public Cmd()
			: base(CmdID.CmdMainTownModuleInfo) {}

		public void SetNewModulesCount(int count)
		{
			IconCount = count;
			Type = EventType.ShowModuleIcons;
		}
		
		public void ShowModuleIcon(ModuleName module, Vector3 endPos)
		{
			Modules.Add(module);
			EndPosList.Add(endPos);
		}
		
		public void SetShowFinished(System.Action action)
		{
			OnShowFinished = action;			
		}
		
		public void ShowModuleUnlockEffect(Vector3 playPos, float duration)
		{
			PlayPos = playPos;
			Duration = duration;			
			Type = EventType.ShowUnlockEffect;			
		}     

		/// <summary>
		/// Does not reset OnShowFinished, PlayPos or Duration, so the finish callback survives
		/// Clear and still runs when the countdown ends.
		/// </summary>
		public void Clear()
		{
			Type = EventType.None;
			IconCount = 1; //0을 피하자.
			Modules.Clear();
			EndPosList.Clear();			
		}
	}

	public GameObject moduleIcon;
	public GameObject bgContents;
	public GameObject iconsRoot;	
	public GameObject[] icons;	
	public GameObject unlockEffect;	
	private CALTAVIA.Unity.GameObjectPool _moduleIconPool;
	private CALTAVIA.Unity.GameObjectPool _unlockEffectPool;		

	/// <summary>
	/// Stays true until the icons have been sent flying, so the automatic flight in _OnLateUpdate
	/// fires once per sequence.
	/// </summary>
	bool natureFly = true;
	bool iconsShowing = false;
	/// <summary>
	/// Seconds left in the icon sequence; float.MaxValue means no countdown is running.
	/// </summary>
	float lifeTime = float.MaxValue;
	
	LinkedList<GUIMainTownModuleIcon> _activeModuleIcons = new LinkedList<GUIMainTownModuleIcon>();
	LinkedList<GUIMainTownModuleUnlockEffect> _activeModuleUnlockEffects = new LinkedList<GUIMainTownModuleUnlockEffect>();

	Cmd Command { get { return GetCmd<Cmd>(); } }		
	
	/// <summary>
	/// A non-positive value turns the countdown off instead of ending it at once: SetLifeTime(0)
	/// yields float.MaxValue.
	/// </summary>
	void SetLifeTime(float lifeTime_)
	{
		lifeTime = (lifeTime_ > 0.0f ? lifeTime_ : float.MaxValue);
	}
	
	protected override AnimationBase PlayAnimation(UIViewAnimation anim, Vector3 startPos)
	{
		return null;
	}
	
	protected override void OnShow()
	{ //Please don't call _OnShow for skip animation play.	
		Bean<ModuleMan>.Instance.IsModuleOpenShowing = false;
		moduleIcon.SetActiveEx(false);
		unlockEffect.SetActiveEx(false);
		natureFly = true;
		lifeTime = float.MaxValue;
		bgContents.SetActiveEx(false);
	}
	
	protected override void OnHide()
	{
		Bean<ModuleMan>.Instance.IsModuleOpenShowing = false;
		_ClearModuleIcons();
		_ClearModuleUnlockEffects();
		iconsShowing = false;
	}

	protected override void OnRefresh()
	{
		if (Command != null)
		{
			if (Command.Type == Cmd.EventType.ShowModuleIcons)
			{
				if (Bean<ModuleMan>.Instance.horizontalFold)
				{
					GUIMainTownMenu mainTownMenu = Bean<UIMan>.Instance.GetWindow<GUIMainTownMenu>(WindowID.WinMainTownMenu);				
					if (mainTownMenu != null)
					{
						mainTownMenu.OnClickBottomToggleBtn();
					}
				}
				
				// Example: with an idle time of 2 and a fly time of 1 the countdown starts at 3;
				// after about 1.9 s it drops below 1.1 and _OnLateUpdate sends the icons flying,
				// and about 1.1 s later it passes zero and the sequence ends.
				SetLifeTime(Config.systemconst.module_open_idle_time + Config.systemconst.module_open_fly_time);
				iconsShowing = true;
				natureFly = true;
				int maxCnt = (icons == null ? 1 : icons.Length);				
				int newIconCnt = Command.IconCount;				
				if (iconsRoot != null)
				{
					// The slot status shown is the requested count clamped to the icon slots: 5
					// requested with 3 slots shows "3", and 0 shows "1".
					iconsRoot.SetStatus(MathUtil.Clamp(newIconCnt, 1, maxCnt).ToString());
				}
				
				// Must run before Command.Clear, which resets IconCount to 1 and empties the
				// module and end-position lists this reads.
				_RefreshModuleIcons();				
				Command.Clear();
				bgContents.SetActiveEx(true);
				Bean<ModuleMan>.Instance.IsModuleOpenShowing = true;
			}
			else if (Command.Type == Cmd.EventType.ShowUnlockEffect)
			{
				GUIMainTownModuleUnlockEffect effect = _SpawnModuleUnlockEffect();
				effect.SetInfo(Command.PlayPos, Command.Duration);				
                Command.Clear();
			}	
		}			
	}
	
	protected override void OnInit()
	{
		_moduleIconPool = new CALTAVIA.Unity.GameObjectPool(moduleIcon);
		_unlockEffectPool = new CALTAVIA.Unity.GameObjectPool(unlockEffect);	
		UIEventUtils.OnClick(bgContents, OnClickBg);
	}
			
	protected override void _OnLateUpdate()
	{
		float deltaTime = Time.deltaTime;		
		
		// Unlock effects are ticked before the early return, so they keep counting down while no
		// icon sequence is showing.
		_LateUpdateModuleUnlockEffects(deltaTime);
		
		if (!iconsShowing)
		{
			return;
		}

		lifeTime -= deltaTime;
		// Takes the same path as a background click once only the fly time plus 0.1 s is left; a
		// click before that sets the countdown to that same value and clears natureFly, so this
		// does not fire again.
		if (natureFly && lifeTime < Config.systemconst.module_open_fly_time + 0.1f)
		{
			natureFly = false;
			OnClickBg();
		}
		// Runs on one frame only, because clearing iconsShowing makes later frames return early
		// until another ShowModuleIcons request.
		if (lifeTime < 0)
		{
			Bean<ModuleMan>.Instance.IsModuleOpenShowing = false;
			iconsShowing = false;
			if (Command.OnShowFinished != null)
			{
				Command.OnShowFinished();
			}
		}	
		
		_LateUpdateModuleIcons(deltaTime);				
	}

	/// <summary>
	/// Shared by a background click and the automatic trigger: hides the background, shortens the
	/// countdown to the fly time plus 0.1 s and starts every active icon's flight.
	/// </summary>
	void OnClickBg()
	{						
		bgContents.SetActiveEx(false);
		SetLifeTime(Config.systemconst.module_open_fly_time + 0.1f);
		_FlyImmediately();		
	}
	
	void _RefreshModuleIcons()
	{
		if (Command.Type == Cmd.EventType.ShowModuleIcons)
		{
			int moduleCnt = Command.Modules.Count;
			int endPosCnt = Command.EndPosList.Count;			
			// Spawns min(IconCount, Modules.Count, EndPosList.Count) icons; e.g. IconCount 3 with
			// two modules spawns two.
			for (int i = 0; i < Command.IconCount; ++i)
			{							
				if (i < moduleCnt && i < endPosCnt)
				{
					GUIMainTownModuleIcon icon = _SpawnModuleIcon();
					icon.InitAndSetModuleIconFly(Command.Modules[i], FindStartPos(i), Command.EndPosList[i], Config.systemconst.module_open_idle_time, Config.systemconst.module_open_fly_time);
				}
			}
		}
	}
	
	void _FlyImmediately()
	{
		natureFly = false;

		if (_activeModuleIcons.Count < 0)
		{
			return;
		}
        
		for (var it = _activeModuleIcons.GetEnumerator(); it.MoveNext(); )
		{
			it.Current.FlyImmediately();
		}				
	}
	
	/// <summary>
	/// Slot index's world position is the starting point; an index outside the icons array or an
	/// empty slot falls back to Vector3.zero.
	/// </summary>
	Vector3 FindStartPos(int index)
	{
		if (icons != null && index > -1 && index < icons.Length && icons[index] != null)
		{
			return icons[index].transform.position;	
		}		
		return Vector3.zero;
	}
	
	void _ClearModuleIcons()
	{
		for (var it = _activeModuleIcons.GetEnumerator(); it.MoveNext(); )
		{
			_moduleIconPool.Dealloc(it.Current.gameObject);
		}

		_activeModuleIcons.Clear();
	}
	
	void _ClearModuleUnlockEffects()
	{
		for (var it = _activeModuleUnlockEffects.GetEnumerator(); it.MoveNext(); )
		{
			_unlockEffectPool.Dealloc(it.Current.gameObject);
		}
		
		_activeModuleUnlockEffects.Clear();		
	}

	
	void _LateUpdateModuleIcons(float deltaTime)
	{
		if (_activeModuleIcons.Count < 0)
		{
			return;
		}
        
		for (var it = _activeModuleIcons.GetEnumerator(); it.MoveNext(); )
		{
			it.Current.LateTick(deltaTime);
		}
		
		// Only a leading run of dead entries is removed; a dead entry behind a live one stays in
		// the list, and keeps being ticked, until every entry before it has died.
		var node = _activeModuleIcons.First;		
        while (node != null && node.Value.IsDead)
        {
        	_moduleIconPool.Dealloc(node.Value.gameObject);
        	node = node.Next;
        	_activeModuleIcons.RemoveFirst();
        }
	}
	
	void _LateUpdateModuleUnlockEffects(float deltaTime)
	{
		if (_activeModuleUnlockEffects.Count < 0)
		{
			return;
		}
        
		for (var it = _activeModuleUnlockEffects.GetEnumerator(); it.MoveNext(); )
		{
			it.Current.LateTick(deltaTime);
		}
		
		var node = _activeModuleUnlockEffects.First;		
        while (node != null && node.Value.IsDead)
        {
        	_unlockEffectPool.Dealloc(node.Value.gameObject);
        	node = node.Next;
        	_activeModuleUnlockEffects.RemoveFirst();
        }		
	}
	
	GUIMainTownModuleIcon _SpawnModuleIcon()
	{
		// A pooled copy takes the template's parent, rotation and scale so it lands in the same UI
		// hierarchy and looks like moduleIcon.
		GameObject go = _moduleIconPool.Alloc();
		go.transform.parent = moduleIcon.transform.parent;
		go.transform.localEulerAngles = moduleIcon.transform.localEulerAngles;		
		go.transform.localScale = moduleIcon.transform.localScale;
		
		GUIMainTownModuleIcon icon = go.GetComponent<GUIMainTownModuleIcon>();
		_activeModuleIcons.AddLast(icon);
		return icon;
	}

	GUIMainTownModuleUnlockEffect _SpawnModuleUnlockEffect()
	{
		GameObject go = _unlockEffectPool.Alloc();
		go.transform.parent = unlockEffect.transform.parent;
		go.transform.localEulerAngles = unlockEffect.transform.localEulerAngles;
		go.transform.localScale = unlockEffect.transform.localScale;

		GUIMainTownModuleUnlockEffect icon = go.GetComponent<GUIMainTownModuleUnlockEffect>();
		_activeModuleUnlockEffects.AddLast(icon);
		return icon;
	}
}

}
