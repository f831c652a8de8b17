/*
 * Draws screen-edge arrows pointing toward off-screen monsters. Enemy arrows appear only when no
 * enemy is visible, for up to three of the nearest unseen targetable enemies; ally arrows appear
 * for every unseen guard ally. Two pools hold the arrows, and their alloc and dealloc callbacks
 * keep _enemyArrowList and _allyArrowList matching the arrows in use. The show methods depend on
 * that when they index and trim the lists. Tick does nothing until Init has found the UI camera.
 */
using UnityEngine;
using System.Collections.Generic;
using Metadata;
using Client.StageUnits;
using CALTAVIA.Fight;
using CALTAVIA.Unity;
using Unique.Cameras;
using Unique.StageUnits;
using System;
using Unique;

namespace CALTAVIA.Game
{
	public class GUIFightMainNPCPositionPrompt : MonoBehaviour
	{
		public GameObject EnemyArrow;
		public GameObject AllyArrow;
		private List<GameObject> _enemyArrowList = new List<GameObject>();//箭头列表
		private List<GameObject> _allyArrowList = new List<GameObject>();

		public const int MAX_SHOW_NUM = 3;		// 最多显示的箭头数量
		private const int CACHE_NUM = 3;		// 查找算法所需的临时数组长度
		private GameObjectPool _enemyArrowPool;//对象池
		private GameObjectPool _allyArrowPool;
		private Camera _uiCamera;
		private List<Monster> _cacheList = new List<Monster>();
		private List<Monster> _cacheAllList = new List<Monster>();

		/// <summary>
		/// distances[j] holds the distance of _cacheList[j], kept in ascending order.
		/// </summary>
		private float[] distances = new float[MAX_SHOW_NUM];

		public void Init()
		{
			_uiCamera = UICamera.FindCameraForLayer(gameObject.layer).GetComponent<Camera>();
			_enemyArrowPool = new GameObjectPool(EnemyArrow);
			_enemyArrowPool.OnClone += _cloneCallback;
			_enemyArrowPool.OnAlloc += _allocCallback;
			_enemyArrowPool.OnDelloc += _deallocCallback;
			EnemyArrow.SetActiveEx(false);
			_allyArrowPool = new GameObjectPool(AllyArrow);
			_allyArrowPool.OnClone += _cloneCallback;
			_allyArrowPool.OnAlloc += _allocAllyCallback;
			_allyArrowPool.OnDelloc += _deallocAllyCallback;
			AllyArrow.SetActiveEx(false);
			// Pre-allocates the enemy arrows. The alloc callback puts them in _enemyArrowList, and
			// they stay hidden until a Tick places or trims them.
			for (int i = 0; i < MAX_SHOW_NUM; ++i) {
				var arrow = _enemyArrowPool.Alloc();
				arrow.SetActiveEx(false);
			}
		}

		public void Destroy()
		{
			if (_enemyArrowPool != null) {
				_enemyArrowPool.DeallocAll();
				_enemyArrowPool.Release();
				_enemyArrowPool.OnClone -= _cloneCallback;
				_enemyArrowPool.OnAlloc -= _allocCallback;
				_enemyArrowPool.OnDelloc -= _deallocCallback;
				_enemyArrowPool = null;
			}
			_enemyArrowList.Clear();

			if (_allyArrowPool != null) {
				_allyArrowPool.DeallocAll();
				_allyArrowPool.Release();
				_allyArrowPool.OnClone -= _cloneCallback;
				_allyArrowPool.OnAlloc -= _allocAllyCallback;
				_allyArrowPool.OnDelloc -= _deallocAllyCallback;
				_allyArrowPool = null;
			}
			_allyArrowList.Clear();

			_uiCamera = null;
		}

		public void Tick()
		{
			if (_uiCamera == null)//屏幕相机 == null
				return;

			_showEnemyArrow();
			_showAllyArrow(); // 己方怪物的提示
		}

		private void _cloneCallback(GameObject go)
		{
			go.transform.SetParent(gameObject.transform, false);
		}

		private void _allocCallback(GameObject go)
		{
			_enemyArrowList.Add(go);
		}

		private void _deallocCallback(GameObject go)
		{
			_enemyArrowList.Remove(go);
		}

		private void _allocAllyCallback(GameObject go)
		{
			_allyArrowList.Add(go);
		}

		private void _deallocAllyCallback(GameObject go)
		{
			_allyArrowList.Remove(go);
		}

		/// <summary>
		/// Returns true as soon as one valid enemy is seen by any camera, leaving _cacheList empty.
		/// Otherwise it collects the unseen enemies and keeps the nearest CACHE_NUM in _cacheList.
		/// It also returns true when there is no host hero, so no enemy arrows are drawn then.
		/// </summary>
		private bool _hasVisibleMonster()//是否有可见的怪物
		{
			var monsters = Singleton<StageUnitManager>.Instance.GetStageUnits(UnitType.UnitTypeMonster);//得到怪物数据
			var monsterEnumerator = monsters.GetEnumerator();
			_cacheList.Clear();
			_cacheAllList.Clear();
			while (monsterEnumerator.MoveNext()) {
				Monster monster = monsterEnumerator.Current.Value as Monster;
				bool isValidMonster =
					monster != null && monster.Character != null && monster.Character.IsActive() &&
					monster.Visible && monster.IsEnemy();//有效的怪物
				var monsterView = Singleton<UnityStageModelViewSystem>.Instance.GetView(monster.Character);

				bool isVisibleMonster =//可见的怪物
					isValidMonster && monsterView.CurModel != null && monsterView.CurModel.IsVisibleByAnyCamera();
				bool isUnvisibleMonster =//不可见的怪物
					isValidMonster && monsterView.CurModel != null && !monsterView.CurModel.IsVisibleByAnyCamera();
				if (isVisibleMonster) {
					return isVisibleMonster;
				}

				if (isUnvisibleMonster) {
					_cacheAllList.Add(monster);
				}
			}

			// 以下在所有不可见的怪物中找出最近的几个
			var hostUnit = Singleton<StageUnitManager>.Instance.GetHostPlayerHeroUnit() as HeroUnit;//主机得到hero单位
			if (hostUnit == null) return true;//unit 为null则返回

			var playerPos = (Vector3)hostUnit.GetPosition();//人物的位置
			for (int i = 0; i < distances.Length; ++i) {
				distances[i] = float.MaxValue;
			}

			for (int i = 0; i < _cacheAllList.Count; ++i) {
				var monster = _cacheAllList[i];
				if (monster.npc == null || !monster.npc.Targetable) continue;

				var monsterPos = (Vector3)monster.GetPosition();
				float distance = Vector3.Distance(playerPos, monsterPos);
				// 找3个最近的怪
				for (int j = 0; j < _cacheList.Count; ++j) {//找出距离最近的怪物
					if (distances[j] > distance) {//如果比数组中的distance更小，则交换
						var tempUnit = _cacheList[j];
						var tempDistance = distances[j];
						_cacheList[j] = monster;
						distances[j] = distance;
						monster = tempUnit;
						distance = tempDistance;
					}
				}

				// While fewer than CACHE_NUM entries exist, whatever is still carried is appended;
				// it is the largest distance so far.
				if (_cacheList.Count < CACHE_NUM) {//超过CACHE_NUM之后的别统计了
					_cacheList.Add(monster);//将怪物添加到计算的列表
					distances[_cacheList.Count - 1] = distance;
				}
			}

			return false;
		}

		private void _showEnemyArrow()
		{
			int index = 0;
			if (!_hasVisibleMonster()) {//没有可见的怪物
				var hostUnit = Singleton<StageUnitManager>.Instance.GetHostPlayerHeroUnit() as HeroUnit;

				for (int i = 0; i < _cacheList.Count; ++i) {
					var monster = _cacheList[i];

					_showArrow(monster, _enemyArrowPool, _enemyArrowList, index);
					++index;
				}
			}

			// 隐藏多余的箭头
			while (_enemyArrowList.Count > index) {
				int eraseIndex = _enemyArrowList.Count - 1;
				var arrow = _enemyArrowList[eraseIndex];
				_enemyArrowPool.Dealloc(arrow);
			}
		}

		private bool _showAllyArrow()//显示盟友的箭头
		{
			var monsters = Singleton<StageUnitManager>.Instance.GetStageUnits(UnitType.UnitTypeMonster);
			var monsterEnumerator = monsters.GetEnumerator();
			int index = 0;
			var hostUnit = Singleton<StageUnitManager>.Instance.GetHostPlayerHeroUnit() as HeroUnit;
			while (monsterEnumerator.MoveNext()) {
				Monster monster = monsterEnumerator.Current.Value as Monster;
				bool isValidMonster =
					monster != null && monster.Character != null && monster.Character.IsActive() &&
					monster.Visible && monster.IsGuardAlly();
				var monsterView = Singleton<UnityStageModelViewSystem>.Instance.GetView(monster.Character);
				if (monsterView != null) {
					bool isVisibleMonster =
						monsterView.CurModel != null && monsterView.CurModel.IsVisibleByAnyCamera();
					// Unlike enemies, ally arrows have no count limit: every valid unseen guard
					// ally gets one.
					bool isUnvisibleMonster = !isVisibleMonster && isValidMonster;
					if (isUnvisibleMonster && hostUnit != null) {
						_showArrow(monster, _allyArrowPool, _allyArrowList, index);
						++index;
					}
				}
			}

			// 隐藏多余的箭头
			while (_allyArrowList.Count > index) {
				int eraseIndex = _allyArrowList.Count - 1;
				var arrow = _allyArrowList[eraseIndex];
				_allyArrowPool.Dealloc(arrow);
			}

			return false;
		}

		/// <summary>
		/// Places arrow number index of the given list on the screen edge, in the direction from
		/// the host hero to unit. A new arrow is taken from the pool when the list is too short.
		/// </summary>
		private void _showArrow(Monster unit, GameObjectPool pool, List<GameObject> list, int index)
		{
			var hostUnit = Singleton<StageUnitManager>.Instance.GetHostPlayerHeroUnit() as HeroUnit;
			var _smartCamera = SmartCamera.Instance.GetCamera();
			Vector3 unitPos = (Vector3)hostUnit.GetPosition();
			Vector3 planePos = (Vector3)unit.GetPosition();
			Vector3 diff = planePos - unitPos;
			// A point five units toward the monster stands in for the monster, so only the
			// direction matters once both points are projected to the screen.
			planePos = unitPos + diff.normalized * 5f;



			unitPos = _smartCamera.WorldToScreenPoint(unitPos);
			planePos = _smartCamera.WorldToScreenPoint(planePos);


			// xFlag is -1 when the target lies to the right on screen, which turns the arrow the
			// other way for that side.
			int xFlag = planePos.x > unitPos.x ? -1 : 1;
			Vector3 screenDir = planePos - unitPos;
			// 修正方向
			float k1 = 100000.0f;
			float k2 = 100000.0f;
			float targetX = planePos.x;
			float targetY = planePos.y;
			if (screenDir.x > 1e-6)//X 起始点更加靠近左侧
			{
				k1 = (Screen.width - unitPos.x) / (planePos.x - unitPos.x);
				targetX = Screen.width;
			}
			else if (screenDir.x < -1e-6) {
				k1 = (0 - unitPos.x) / (planePos.x - unitPos.x);
				targetX = 0;
			}

			if (screenDir.y > 1e-6)
			{
				k2 = (Screen.height - unitPos.y) / (planePos.y - unitPos.y);
				targetY = Screen.height;
			}
			else if (screenDir.y < -1e-6) {
				k2 = (0 - unitPos.y) / (planePos.y - unitPos.y);
				targetY = 0;
			}

			if (k1 < k2) {
				planePos.x = targetX;
				planePos.y = unitPos.y + screenDir.y * k1;
			}
			else {
				planePos.x = unitPos.x + screenDir.x * k2;
				planePos.y = targetY;
			}

			planePos.z = 0;
			planePos = _uiCamera.ScreenToWorldPoint(planePos);
			// Relies on the pool's alloc callback appending the new arrow to list, so list[index]
			// exists afterward.
			if (list.Count <= index) {
				pool.Alloc();
			}

			GameObject go = list[index];
			Vector3 axsisY = new Vector3(0, 1, 0);//y轴方向
			Vector3 diffN = screenDir.normalized;
			float cosValue = Vector3.Dot(axsisY, diffN);
			// Acos of the cosine with the screen up axis gives 0 to 180 degrees from up.
			// Multiplying by xFlag makes targets on the right rotate negatively about Z; a target
			// straight to the right gives -90.
			float radius = Mathf.Acos(cosValue) / 3.1415926f * 180 * xFlag;//角度
			Vector3 dirFlagZ = new Vector3(0, 0, 1);
			Transform goTransform = go.transform;

			goTransform.localRotation = Quaternion.identity;
			goTransform.Rotate(dirFlagZ, radius, Space.Self);
			goTransform.position = planePos;
			go.SetActiveEx(true);
		}
	}
}
