/*
 * Splits actions into layers, each a SequenceBehaviourManager created on the first DoAction for
 * that layer number and kept in creation order. Tick, StopAllAction and HasRunningAction fan out
 * to every layer, so layers run side by side while the actions within one layer run in turn.
 */
using System.Collections.Generic;
using Metadata;

namespace Unique
{
	public class HierarchicalBehaviourManager : BehaviourManager
	{

		public struct SequenceBehaviourManagerData
		{
			public int layer;
			public SequenceBehaviourManager manager;

			public SequenceBehaviourManagerData(int layer, SequenceBehaviourManager manager)
			{
				this.layer = layer;
				this.manager = manager;
			}
		}

		/// <summary>
		/// Layers are found by linear scan and never removed.
		/// </summary>
		public readonly List<SequenceBehaviourManagerData> groups = new List<SequenceBehaviourManagerData>(1);

		public HierarchicalBehaviourManager(StageUnits.StageUnit owner_) : base(owner_) { }

		public override void Tick(float deltaTime)
		{
			for (int i = 0; i < groups.Count; ++i)
			{
				var manager = groups[i].manager;
				manager.Tick(deltaTime);
			}
		}

		public override void StopAllAction(bool interruptCurrentAction = false)
		{
			for (int i = 0; i < groups.Count; ++i)
			{
				var manager = groups[i].manager;
				manager.StopAllAction(interruptCurrentAction);
			}
		}

		private SequenceBehaviourManager _GetSequenceBehaviourManager(int layer)
		{
			for (int i = 0; i < groups.Count; i++)
			{
				if (groups[i].layer == layer)
					return groups[i].manager;
			}

			return null;
		}

		public override void DoAction(ActionDescriptor desc, BehaviourContext context)
		{
			SequenceBehaviourManager mgr = _GetSequenceBehaviourManager(desc.layer);
			if (mgr == null)
			{
				// The new layer shares this manager's owner.
				mgr = new SequenceBehaviourManager(owner);
				groups.Add(new SequenceBehaviourManagerData(desc.layer, mgr));
			}

			mgr.DoAction(desc, context);
		}

		/// <summary>
		/// 判断是否有任何单位动作正在运行
		/// </summary>
		public override bool HasRunningAction()
		{
			for (int i = 0; i < groups.Count; ++i)
			{
				SequenceBehaviourManager mgr = groups[i].manager;
				// Only a current action counts, so a layer whose actions are queued but not yet
				// created reports nothing running.
				if (mgr.HasRunningAction())
				{
					return true;
				}
			}

			return false;
		}
	}
}
