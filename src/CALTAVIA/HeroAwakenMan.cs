/*
 * Tracks which hero-awakening joints the player has awakened and derives area, page, cost and
 * attribute summaries from config. Joints form areas and areas form pages: an area counts as
 * awakened once all its joints are, and a page once all its areas are. The awakened joint list is
 * loaded on login. CollectAttrs then totals joint attributes into mainHeroAttrsDict and
 * awakened-area attributes into allAttrsDict. Awakening a joint is sent to the server, and the
 * reply appends the joint and fires the joint, area and page callbacks in that order.
 */
using System.Collections.Generic;

namespace CALTAVIA
{
	public class HeroAwakenMan : Bean<HeroAwakenMan>
	{
		public enum JointAwakenState
		{
			NotAwakable = 0,
			Awakable = 1,
			Awaken = 2,
		}
		/// <summary>
		/// Zero-based page index; the matching config page ids are one higher.
		/// </summary>
		public int CurPageIndex
		{
			get;
			set;
		}

		public List<string> curAttrsOnPage = new List<string>();

		private Dictionary<string,attrDesc> allAttrsDict = new Dictionary<string,attrDesc>();

		private Dictionary<string, attrDesc> mainHeroAttrsDict = new Dictionary<string,attrDesc>();

		/// <summary>
		/// Null until login assigns the list from DataRun. IsJointAwaken tolerates null, but the
		/// other methods that read it need login to have run first.
		/// </summary>
		private List<int> awakenJoints;

		//for refresh
		public FFAction AreaAwaken;
		public FFAction PageAwaken;
		public FFAction<LANRAREL.Realm.GCostOrBonusResult> OnJointInfoAwaken;
		public FFAction<int> JointAwaken;
		/// <summary>
		/// Running total for one attribute set name, together with the prefix and postfix text used
		/// when formatting it.
		/// </summary>
		private class attrDesc
		{
			public int count;
			public string prefix;
			public string postfix;
			public attrDesc(string prefix, string postfix)
			{
				this.prefix = prefix;
				this.postfix = postfix;
			}
		}

		public override void OnInit()
		{
			base.OnInit();
			Bean<UserMan>.Instance.OnRoleBasicLoginSuccess += RecvRoleBasicLoginSuccess;
			Bean<UserMan>.Instance.OnUserLogout += RecvRoleLogout;
		}

		/// <summary>
		/// Adds the joint to the awakened list, then notifies the joint, area and page listeners in
		/// that order.
		/// </summary>
		public void UpdateAwakenAttr(int id)
		{
			awakenJoints.Add(id);
			OnJointAwaken(id);
			OnAreaAwaken();
			OnPageAwaken();
		}

		/// <summary>
		/// 当前可唤醒页上是否有可负担消耗的未唤醒节点
		/// </summary>
		/// <returns><c>true</c>, if any unawakened joint on the current page can be afforded, <c>false</c> otherwise.</returns>
		public bool CanAffordAwakeningOnCurPage()
		{
			bool canAffordAny = false;
			// As a side effect, sets CurPageIndex to the first page that is not fully awakened.
			CurPageIndex = GetCurAwakablePageIndex();
			var targetPageConf = Config.Get<ConfHeroAwakenPage>(CurPageIndex + 1);
			// Both loops stop at the first unawakened joint whose costs the main pack can cover.
			for(int i = 0; i < targetPageConf.areaIDs.Length && !canAffordAny; ++i)
			{
				var areaConf = Config.Get<ConfHeroAwakenArea>(targetPageConf.areaIDs[i]);
				for(int j = 0; j < areaConf.jointIDs.Length && !canAffordAny; ++j)
				{
					if (!IsJointAwaken(areaConf.jointIDs [j]))
					{
						canAffordAny = CanAffordAwakeningJoint (areaConf.jointIDs [j]);
					}
				}
			}
			return canAffordAny;
		}

		private bool CanAffordAwakeningJoint(int jointId)
		{
			bool canAfford = true;
			var jointConf = Config.Get<ConfHeroAwakenJoint>(jointId);
			// Every cost must be covered, and the loop stops at the first shortfall; a joint with
			// no costs counts as affordable.
			for(int k = 0; k < jointConf.costs.Length && canAfford; ++k)
			{
				int existCount = Bean<ItemMan> .Instance.GetCount (BagType.MAIN_PACK, jointConf.costs [k].cost_id);
				canAfford = existCount >= jointConf.costs [k].cost_count ;
			}
			return canAfford;
		}

		public int GetCurAwakablePageIndex()
		{
			var pages = Config.ReadFullDict<ConfHeroAwakenPage>();
			// Returns the zero-based index of the first page, in the dictionary's enumeration
			// order, that is not fully awakened. When all pages are awakened, it returns the last
			// index, Count - 1.
			foreach (var page in pages.Values)
			{
				if (!IsPageAwaken(page.id))
				{
					return page.id - 1;
				}
			}
			return pages.Count - 1;
		}
		private void OnAreaAwaken()
		{
			if (AreaAwaken != null) AreaAwaken();
		}
		private void OnJointAwaken(int id)
		{
			if (JointAwaken != null) JointAwaken(id);
		}
		private void OnPageAwaken()
		{
			if (PageAwaken != null) PageAwaken();
		}

		private void RecvRoleBasicLoginSuccess(NetRoleData r)
		{
			// Loads the server data into DataRun first, then reads its joint list and rebuilds the
			// attribute totals from it.
			Singleton<DataRun> .Instance.heroAwaken.SetData (r.heroAwaken);
			awakenJoints = Singleton<DataRun>.Instance.heroAwaken.awakenJoints;
			CollectAttrs ();
		}

		private  void RecvRoleLogout()
		{
			Singleton<DataRun>.Instance.heroAwaken.Clear();
		}

		public bool IsJointAwaken(int id)
		{
			if(awakenJoints == null)
				return false;
			for(int i = 0; i < awakenJoints.Count; ++i)
			{
				if(awakenJoints[i] == id)
				{
					return true;
				}
			}
			return false;
		}

		public JointAwakenState GetJointAwakenState(int id)
		{
			if(IsJointAwaken(id))
			{
				return JointAwakenState.Awaken;
			}
			else
			{
				var jointConfig = Config.Get<ConfHeroAwakenJoint>(id);
				// A joint without prerequisites can always be awakened.
				if(jointConfig.preJointIDS.Length == 0)
				{
					return JointAwakenState.Awakable;
				}
				else
				{
					// Prerequisites are folded left starting from the first: operation true
					// combines with AND, false with OR. For example, with prerequisites 3 and 7
					// combined by OR and only 7 awakened, false | true gives Awakable.
					bool result = IsJointAwaken(jointConfig.preJointIDS[0]);
					for(int i = 1; i < jointConfig.preJointIDS.Length; ++i)
					{
						if(jointConfig.operation)
						{
							result &= IsJointAwaken(jointConfig.preJointIDS[i]);
						}
						else
						{
							result |= IsJointAwaken(jointConfig.preJointIDS[i]);
						}
					}
					if(result)
					{
						return JointAwakenState.Awakable;
					} else {
						return JointAwakenState.NotAwakable;
					}
				}
			}
		}

		/// <summary>
		/// An area with no joints counts as awakened, and likewise a page with no areas.
		/// </summary>
		public bool IsAreaAwaken(int id)
		{
			var areaConfig = Config.Get<ConfHeroAwakenArea>(id);
			for(int i = 0; i < areaConfig.jointIDs.Length; ++i)
			{
				if (!IsJointAwaken(areaConfig.jointIDs[i]))
				{
					return false;
				}
			}
			return true;
		}

		public bool IsPageAwaken(int id)
		{
			var pageConfig = Config.Get<ConfHeroAwakenPage>(id);
			for(int i = 0; i < pageConfig.areaIDs.Length; ++i)
			{
				if (!IsAreaAwaken(pageConfig.areaIDs[i]))
				{
					return false;
				}
			}
			return true;
		}

		public void CollectAttrs()
		{
			// Cleared first because AddAttrCount only adds to existing counts.
			allAttrsDict.Clear();
			mainHeroAttrsDict.Clear();
			CollectJointAwakenAttr();
			CollectAreaAwakenAttr();
		}

		private void CollectJointAwakenAttr()
		{
			for(int i = 0; i < awakenJoints.Count; ++i)
			{
				var jointConfig = Config.Get<ConfHeroAwakenJoint>(awakenJoints[i]);
				// Joint attributes go to the main-hero totals, while area attributes go to the
				// shared totals.
				AddAttrCount(jointConfig.enhance_attr, true);
			}
		}

		private void CollectAreaAwakenAttr()
		{
			foreach(var areaConfig in Config.ReadFullDict<ConfHeroAwakenArea>().Values)
			{
				if(areaConfig != null && IsAreaAwaken(areaConfig.id))
				{
					AddAreaAttr(areaConfig);
				}
			}
		}

		public void AddAreaAttr(ConfHeroAwakenArea areaConfig, bool isAwaken = false)
		{
			// Passing isAwaken true skips the check, for callers that already know the area is
			// awakened.
			if(isAwaken || IsAreaAwaken(areaConfig.id))
			{
				for(int j = 0; j < areaConfig.enhance_attrs.Length; ++j)
				{
					AddAttrCount(areaConfig.enhance_attrs[j]);
				}
			}
		}

		private void AddAttrCount(ConfCommonAttrSetPack attrSet, bool mainHero = false)
		{
			ConfAttributeSet conf;
			attrDesc desc;
			if(!mainHero)
			{
				// The prefix and postfix are read from ConfAttributeSet only the first time a name
				// appears; later entries only add to count.
				if(!allAttrsDict.ContainsKey(attrSet.AttrSetName))
				{
					conf = Config.Get<ConfAttributeSet>(attrSet.attrset_id);
					allAttrsDict.Add(attrSet.AttrSetName, new attrDesc(conf.prefix, conf.postfix));
				}
				desc = allAttrsDict[attrSet.AttrSetName];
				desc.count += (int)attrSet.attrset_count;

			}
			else
			{
				if(!mainHeroAttrsDict.ContainsKey(attrSet.AttrSetName))
				{
					conf = Config.Get<ConfAttributeSet>(attrSet.attrset_id);
					mainHeroAttrsDict.Add(attrSet.AttrSetName, new attrDesc(conf.prefix, conf.postfix));
				}
				desc = mainHeroAttrsDict[attrSet.AttrSetName];
				desc.count += (int)attrSet.attrset_count;
			}
		}

		public List<string> GetAllAttrs()
		{
			List<string> allAttrs = new System.Collections.Generic.List<string>();
			foreach(var kv in allAttrsDict)
			{
				// Formats the name, a space, then prefix, count and postfix; for example, name
				// Attack with prefix + and count 30 gives Attack +30.
				allAttrs.Add(string.Format("{0} {1}{2}{3}", kv.Key, kv.Value.prefix, kv.Value.count, kv.Value.postfix));
			}
			return allAttrs;
		}

		public List<string> GetMainHeroAttrs()
		{
			List<string> mainHeroAttrs = new System.Collections.Generic.List<string>();
			foreach(var kv in mainHeroAttrsDict)
			{
				mainHeroAttrs.Add(string.Format("{0} {1}{2}{3}", kv.Key, kv.Value.prefix, kv.Value.count, kv.Value.postfix));
			}
			return mainHeroAttrs;
		}

		/// <summary>
		/// Sums, over all awakened joints, the count of each joint's first item-type cost;
		/// GrowAdviceMan uses this as the hero-awakening progress value.
		/// </summary>
		public int GetCurAwakenCost()
		{
			int totalCost = 0;
			for (int i = 0; i < awakenJoints.Count; ++i) 
			{
				var jointConfig = Config.Get<ConfHeroAwakenJoint>(awakenJoints[i]);
				var desireCost = GetAwakenCostConf (jointConfig.costs);
				totalCost += desireCost.cost_count;
			}
			return totalCost;
		}

		/// <summary>
		/// Returns the first cost of type GOODS_ITEM, or null when there is none.
		/// </summary>
		public ConfCost GetAwakenCostConf(ConfCost[] costs)
		{
			for(int i = 0;i < costs.Length; ++i)
			{
				if(costs[i].cost_type == EGoodsType.GOODS_ITEM)
				{
					return costs[i];
				}
			}
			return null;
		}

		public void CommitJointAwaken(int id)
		{
			NetCommitTaskTools.CommitTask<TaskHeroAwaken> (new TaskHeroAwaken(id),RecvJointAwaken);
		}

		private void RecvJointAwaken(NetworkTask t)
		{
			// Only a non-null result updates the awakened list and fires the callbacks.
			TaskHeroAwaken.Result result = NetCommitTaskTools.Recv<TaskHeroAwaken, TaskHeroAwaken.Result>(t);
			if(result != null)
			{
				UpdateAwakenAttr (result.jointId);
				if (OnJointInfoAwaken != null) 
				{
					OnJointInfoAwaken(result.costOrBonus);
				}

			}
		}
	}
}
