/*
 * Window that plays captain level-up fly icons. A caller puts a request into the command with
 * ShowLevelUpFlyIcon and refreshes the window. OnRefresh then takes an icon from a pool built on
 * the hidden template, starts it and clears the request. Each late update ticks the active icons
 * and returns finished ones to the pool, and hiding the window returns all of them.
 */
using System.Collections.Generic;
using UnityEngine;
using CALTAVIA.Unity;

namespace CALTAVIA.Game
{
	public class GUICaptainDynamicInfo : GUIWindow
	{

		public class Cmd : CmdBase
		{
			public Cmd() : base(CmdID.CmdCaptainDynamicInfo)
			{
			}

			public enum EventType
			{
				None,
				ShowLevelUpFlyIcon
			}

			public EventType Type { get; private set; }

		    public Vector3 StartPos { get; private set; }
			public Vector3 EndPos { get; private set; }
			public float Duration { get; private set; }
		    public ConfItem Icon { get; private set; }
            public string FlyText { get; private set; }

		    public void ShowLevelUpFlyIcon(Vector3 startPos, Vector3 endPos, float duration,
		        ConfItem icon, string flyText)
			{
			    StartPos = startPos;
			    EndPos = endPos;
				Duration = duration;
				Type = EventType.ShowLevelUpFlyIcon;
                Icon = icon;
			    FlyText = flyText;
			}

			/// <summary>
			/// Resetting only Type is enough to stop the same request from spawning another icon on
			/// the next refresh.
			/// </summary>
			public void Clear()
			{
				Type = EventType.None;
			}
		}

        public GameObject goLevelUpFlyIcon;

        private LinkedList<GUICaptainDynamicFlyIcon> _activeLevelUpFlyIcons = new LinkedList<GUICaptainDynamicFlyIcon>();

		private CALTAVIA.Unity.GameObjectPool _levelUpFlyIconPool;

        private void _RefreshLevelUpFlyIcons()
		{
			if (Command.Type == Cmd.EventType.ShowLevelUpFlyIcon)
			{
				GUICaptainDynamicFlyIcon icon = _SpawnLevelUpFlyIcon();
			    icon.SetIconFly(Command.StartPos, Command.EndPos, Command.Duration, Command.Icon, Command.FlyText);
				Command.Clear();
			}
		}

		private void _ClearLevelUpFlyIcons()
		{
			var enumerator = _activeLevelUpFlyIcons.GetEnumerator();
			while (enumerator.MoveNext())
			{
				 _levelUpFlyIconPool.Dealloc(enumerator.Current.gameObject);
			}
			
			_activeLevelUpFlyIcons.Clear();
		}

		private void _LateUpdateLevelUpFlyIcons(float deltaTime)
		{
			if (_activeLevelUpFlyIcons.Count < 0) return;

			var enumerator = _activeLevelUpFlyIcons.GetEnumerator();
			while (enumerator.MoveNext())
			{
				enumerator.Current.LateTick(deltaTime);
			}

			// Only dead icons at the front are removed, so an icon still flying keeps the dead
			// icons behind it until it finishes. Next is read before RemoveFirst because removal
			// detaches the node.
			LinkedListNode<GUICaptainDynamicFlyIcon> first = _activeLevelUpFlyIcons.First;
			while (first != null && first.Value.IsDead)
			{
				_levelUpFlyIconPool.Dealloc(first.Value.gameObject);
				first = first.Next;
				_activeLevelUpFlyIcons.RemoveFirst();
			}
		}

		/// <summary>
		/// Copies take the template's parent, rotation and scale, and are tracked in spawn order
		/// for the front-only removal.
		/// </summary>
		private GUICaptainDynamicFlyIcon _SpawnLevelUpFlyIcon()
		{
			GameObject go = _levelUpFlyIconPool.Alloc();
			go.transform.parent = goLevelUpFlyIcon.transform.parent;
			go.transform.localEulerAngles = goLevelUpFlyIcon.transform.localEulerAngles;
			go.transform.localScale = goLevelUpFlyIcon.transform.localScale;
			var icon = go.GetComponent<GUICaptainDynamicFlyIcon>();
			_activeLevelUpFlyIcons.AddLast(icon);

			return icon;
		}

		private Cmd Command
		{
			get
			{
				return GetCmd<Cmd>();
			}
		}

		protected override AnimationBase PlayAnimation(UIViewAnimation anim, Vector3 startPos)
		{
			return null;
		}

        protected override void OnShow()
		{
			// The template itself stays hidden; only pooled copies are shown.
			goLevelUpFlyIcon.SetActiveEx(false);
		}

		protected override void OnHide()
		{
			_ClearLevelUpFlyIcons();
		}
			
        protected override void OnRefresh()
		{
			if (Command != null)
			{
				_RefreshLevelUpFlyIcons();
			}
		}

		protected override void OnInit()
		{
			_levelUpFlyIconPool = new GameObjectPool(goLevelUpFlyIcon);
		}

	    protected override void _OnLateUpdate()
	    {
	        float deltaTime = Time.deltaTime;

			_LateUpdateLevelUpFlyIcons(deltaTime);
	    }
    }
}
