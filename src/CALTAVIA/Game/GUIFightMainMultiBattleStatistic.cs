/*
 * Shows a damage ranking for multiplayer fights, rebuilt on each Tick from the fight statistics.
 * The first max player entries become display data through GetDamageInfo. Rows from a pool are
 * reused, added or returned so the row count matches the data. In coop boss battles a separate
 * self row shows the host's own rank, and the layout is redone only when the row count changes.
 */
using UnityEngine;
using System.Collections.Generic;
using Client.Character;
using CALTAVIA.Fight;
using CALTAVIA.Unity;

namespace CALTAVIA.Game {
	/// <summary>
	/// 多人战斗伤害统计UI
	/// </summary>
	public class GUIFightMainMultiBattleStatistic : MonoBehaviour
	{
		public GameObject goOthersItem;
		public GameObject goOthers;
		public GUIFightMainStatisticItem selfStatisticItem;
		public VerticalLayout vLayout;
		public int max = 5;		// 显示最前面max名的伤害统计玩家
		
		private List<DamageStatisticForUI> _statisticList = new List<DamageStatisticForUI>();
		private List<GUIFightMainStatisticItem> _showItems = new List<GUIFightMainStatisticItem>();
		private GameObjectPool pool;
		private int lastCount = 0;

		public void Init()
		{
			pool = new GameObjectPool(goOthersItem);
			pool.OnClone = OnCloneItem;
			goOthersItem.SetActiveEx(false);
			gameObject.SetActive(StageManager.Instance.IsShowStatistic());
			lastCount = 0;
			
			// 隐藏自己的显示
			selfStatisticItem.SetActiveEx(false);
		}

		public void Tick()
		{
			if (!StageManager.Instance.IsShowStatistic())
				return;
			
			List<PlayerFightStatistic> playerStatisticList = null;
			if (!FightStatisticMan.Instance.GetAllStatistic(out playerStatisticList) || null == playerStatisticList)
				return;

			// 计算ui显示数据
			_statisticList.Clear();
			// Ranks are list positions plus one, so the order GetAllStatistic returns decides the
			// ranking. With 8 players and max 5, only rows 1 to 5 are built.
			var count = Mathf.Min(playerStatisticList.Count, max);
			for (var i = 0; i < count; ++i)
				_statisticList.Add(GetDamageInfo(playerStatisticList[i]));

			// 更新显示
			for (var i = 0; i < _statisticList.Count; ++i) {
				GUIFightMainStatisticItem item = null;
				// Existing rows are reused by position; a new pooled row is taken only when the
				// data outgrows them.
				if (_showItems.Count > i) {
					item = _showItems[i];
				} else {
					var go = pool.Alloc();
					item = go.GetComponent<GUIFightMainStatisticItem>();
					_showItems.AddIfNotNull(item);
				}

				if (null != item) {
					item.SetData(i + 1, _statisticList[i]);
				}
			}
			// 隐藏多余的
			while (_showItems.Count > _statisticList.Count) {
				var showItem = _showItems[_showItems.Count - 1];
				showItem.gameObject.SetActiveEx(false);
				pool.Dealloc(showItem.gameObject);
				_showItems.RemoveAt(_showItems.Count - 1);
			}

			// 更新自己的显示
			if (StageManager.Instance.IsCoopBossBattle()) {
				var mainHeroStatistic = FightStatisticMan.Instance.GetSelfPlayerStatistic();
				var mainHeroRank = FightStatisticMan.Instance.GetCoopBossSelfPlayerRank(FightStatisticsType.Damage, max);
				// Passing false keeps isSelf off for this row, so the self flag only marks the
				// host's entry among the ranked rows.
				selfStatisticItem.SetData(mainHeroRank, GetDamageInfo(mainHeroStatistic, false));
				if (!selfStatisticItem.gameObject.activeSelf)
					selfStatisticItem.SetActiveEx(true);
			}

			// Relayout runs only on a change in row count; updates to existing rows alone do not
			// trigger it.
			if (lastCount != _showItems.Count) {
				lastCount = _showItems.Count;
				vLayout.Relayout();
			}
		}

		public void Destroy()
		{
			_showItems.Clear();
			_statisticList.Clear();
			pool.DeallocAll();
			pool.Release();
		}

		/// <summary>
		/// 获得ui显示数据
		/// </summary>
		private DamageStatisticForUI GetDamageInfo(PlayerFightStatistic playerStatistic, bool showMainHero = true)
		{
			var statisticInfo =  new DamageStatisticForUI();
			string name = playerStatistic.RoleName;
			bool isDead = false;
			bool isOffline = false;
			
			// Outside coop boss battles, a player PlayerManager no longer has counts as offline,
			// and only present players are checked for death. Coop boss battles ask CoopBattleMan
			// for both flags instead.
			if (!StageManager.Instance.IsCoopBossBattle())
			{
				isOffline = !PlayerManager.Instance.HasPlayer(playerStatistic.RoldId);
				if (!isOffline)
					isDead = PlayerManager.Instance.GetPlayer(playerStatistic.RoldId).IsDead();
			}
			else
			{
				isOffline = CoopBattleMan.Instance.IsCoopBossPlayerOffline(playerStatistic.RoldId);
				isDead = CoopBattleMan.Instance.IsCoopBossPlayerDead(playerStatistic.RoldId);
			}
			
			// The total damage figure is fetched again for every entry, so each row carries it
			// alongside its own damage.
			statisticInfo.total = FightStatisticMan.Instance.GetTotalStatistic(FightStatisticsType.Damage);
			statisticInfo.damage = playerStatistic.GetStatistic(FightStatisticsType.Damage, false);
			statisticInfo.name = name;
			statisticInfo.isDead = isDead;
			statisticInfo.isOffline = isOffline;
			// isSelf needs both the host's id and showMainHero.
			statisticInfo.isSelf = playerStatistic.RoldId == PlayerManager.Instance.GetHostPlayer().PlayerID && showMainHero;
			statisticInfo.isShowRatio = StageManager.Instance.IsCoopBattle();
			return statisticInfo;
        }

		private void OnCloneItem(GameObject go)
		{
			go.transform.SetParent(goOthers.transform, false);
		}
	}
}
