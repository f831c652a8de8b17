/*
 * Pops a surprised or stunned emote above monsters as they enter a fight, with the kind chosen by
 * the monster's template. Each emote is a pooled object paired with a pooled NoticeData, whose
 * follower keeps it positioned over the character. Tick moves every emote and counts down its
 * lifetime, and Disappear returns both objects to their pools. Init creates the two pools and
 * subscribes to the event, and Destroy undoes both.
 */
using UnityEngine;
using System.Collections.Generic;
using Client;
using Client.StageUnits;
using CALTAVIA.Unity;
using CALTAVIA.Fight;
using Metadata;
using Unique.StageUnits;
using Unique;

namespace CALTAVIA.Game
{
	public class GUIFightMainNPCNotice : MonoBehaviour
	{
		public class NoticeData : IPoolItem
		{
			public GameObject go;
			public TransformFollower2D follower = new TransformFollower2D();
			public float leftTime = 0;
			public MonsterNoticeType type;

			public void OnPreRecycle()
			{
			}

			public void Dispose()
			{
			}
		}
		public GameObject amazedNotice;			// 惊讶表情
		public GameObject bigAmazedNotice;		// 惊呆了表情

		/// <summary>
		/// A field initializer, so the config value is read once when the component is constructed.
		/// </summary>
		private float _DEFAULT_LEFT_TIME = Config.fight.ui.battleNoticeTime;
		private List<NoticeData> _dataList = new List<NoticeData>();

		private GameObjectPool _goAmazedNoticePool;
		private GameObjectPool _goBigAmazedNoticePool;

		private Pool<NoticeData> _Follower = new Pool<NoticeData>(() => new NoticeData());

		public void Init()
		{
			amazedNotice.SetActive(false);
			_goAmazedNoticePool = new GameObjectPool(amazedNotice);
			_goAmazedNoticePool.OnClone += _OnClone;
			bigAmazedNotice.SetActive(false);
			_goBigAmazedNoticePool = new GameObjectPool(bigAmazedNotice);
			_goBigAmazedNoticePool.OnClone += _OnClone;
			Singleton<StageEventManager>.Instance.SubscribeEvent(StageEventType.MonsterEnterFight, _OnMonsterEnterFight);
		}

		public void Destroy()
		{
			_Follower.Clear();
			if (_goAmazedNoticePool != null)
			{
				_goAmazedNoticePool.DeallocAll();
				_goAmazedNoticePool.Release();
				_goAmazedNoticePool.OnClone -= _OnClone;
			}
			_goAmazedNoticePool = null;

			if (_goBigAmazedNoticePool != null)
			{
				_goBigAmazedNoticePool.DeallocAll();
				_goBigAmazedNoticePool.Release();
				_goBigAmazedNoticePool.OnClone -= _OnClone;
			}
			_goBigAmazedNoticePool = null;

			Singleton<StageEventManager>.Instance.UnsubscribeEvent(StageEventType.MonsterEnterFight, _OnMonsterEnterFight);
		}

		public void ShowNotice(MonsterNoticeType type, UnitType unitType, int unitId)
		{
			var unit = Singleton<StageUnitManager>.Instance.GetStageUnit(unitType, unitId) as BattleStageUnit;
			if (unit == null || unit.Character == null)
				return;

			GameObject go = null;
			// Only Amazed and BigAmazed have pools; any other type leaves go null, and no notice
			// is shown.
			switch (type) {
				case MonsterNoticeType.Amazed:
					go = _goAmazedNoticePool.Alloc();
					break;
				case MonsterNoticeType.BigAmazed:
					go = _goBigAmazedNoticePool.Alloc();
					break;
			}

			if (go != null) {
				var noticeData = _Follower.Spawn();
				noticeData.go = go;
				// The emote follows the character's simple transform, raised along Vector3.up by
				// the character's damage number height. A height of 2 places it two units up.
				noticeData.follower.Init(go.transform, 
					Singleton<UnityStageModelViewSystem>.Instance.GetView(unit.Character).GetSimpleTransform(),
					unit.Character.GetCharacterData().DamageNumShowHeight * Vector3.up, true);
				noticeData.leftTime = _DEFAULT_LEFT_TIME;
				noticeData.type = type;
				_dataList.Add(noticeData);
			}
		}

		public void Tick(float dt)
		{
			var list = _dataList;
			var listLength = list.Count;
			for (var i = 0; i < listLength; ++i)
			{
				NoticeData data = list[i];
				TransformFollower2D follower = data.follower;
				// The follower is moved before the lifetime check, so an expiring emote is still
				// positioned on its last frame.
				follower.LateTick();
				data.leftTime -= dt;
				// Disappear removes the entry from _dataList and shifts later entries down. The
				// index and the length both step back so the loop visits the entry that moved into
				// this slot.
				if (data.leftTime < 0)
				{
					Disappear(data);
					--i;
					--listLength;
				}
			}
		}

		public void Disappear(NoticeData nd)
		{
			// The object must go back to the pool it came from, which is chosen again by the
			// stored type.
			switch (nd.type) {
				case MonsterNoticeType.Amazed:
					_goAmazedNoticePool.Dealloc(nd.go);
					break;
				case MonsterNoticeType.BigAmazed:
					_goBigAmazedNoticePool.Dealloc(nd.go);
					break;
			}

			nd.follower.Clear();
			_Follower.Recycle(nd);
			_dataList.Remove(nd);
		}

		private void _OnMonsterEnterFight(StageEvent args) {
			var monsterEnterFightEvent = (MonsterEnterFightEvent) args;
			MonsterTemplate monsterTemplate = Config.Get<MonsterTemplate>(monsterEnterFightEvent.Info.NPCTemplateID);
			if (monsterTemplate != null) {
				var konf  = monsterTemplate;
				// Monsters with no template, or with showEnterFightNotice off, get no emote.
				if (konf.showEnterFightNotice)
					ShowNotice(konf.noticeType, UnitType.UnitTypeMonster, monsterEnterFightEvent.Info.UnitId);
            }
		}

		private void _OnClone(GameObject go) {
			go.transform.SetParent(gameObject.transform, false);
		}

	}


}
