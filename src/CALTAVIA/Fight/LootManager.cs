/*
 * Turns loot data into dropped items on the ground and tracks them until they are picked up. Init
 * loads the server's loot entries keyed by client unique ID, reads the pick radius and subscribes
 * to monster death, hero death and battle completion; Clear undoes these. When a unit dies, its
 * entry is split into piles by _DropItem, and each pile becomes a DroppedItem stored under a
 * sequence ID and given a born animation. Tick advances the items, hands those that can be picked
 * to a flying list, and fires PickupLootEvent when one arrives. When the battle completes, items
 * in flight are granted at once and the rest are destroyed.
 */
#pragma warning disable 0649

using System.Collections.Generic;
using UnityEngine;
using CALTAVIA;
using Metadata;
using Client;
using Client.StageUnits;
using Client.Character;
using Unique.StageUnits;
using Unique;

namespace CALTAVIA.Fight
{
public class LootManager : Singleton<LootManager>
{
    /// <summary>
    /// 一条配表数据对应多物掉落
    /// </summary>
    private const int _s_DroppedItemIDsLength = 100; 
    /// <summary>
    /// Holds entries whose client unique ID occurred once; IDs seen more than once move to
    /// _monsterGroupLootDatas.
    /// </summary>
    private readonly Dictionary<int, LootData> _lootDatas = new Dictionary<int, LootData>();
    private readonly Dictionary<int, List<LootData>> _monsterGroupLootDatas = new Dictionary<int, List<LootData>>();
    /// <summary>
    /// Next item ID for drops made through ShowDroppedItem; it goes back to 0 on Clear and on
    /// battle completion.
    /// </summary>
    private int _DropItemSeq = 0;
    private readonly Dictionary<int, DroppedItem> _droppedItems = new Dictionary<int, DroppedItem>();
    private readonly List<DroppedItem> _flyingPickedItems = new List<DroppedItem>();

    /// <summary>
    /// UUIDs of loot entries whose monster has died, reported by GetDeadMonsterWithLoot.
    /// </summary>
    private readonly HashSet<long> _deadMonsterWithLoot = new HashSet<long>();

	/// <summary>
	/// UI target for each view info, used for new items and pushed to live ones by
	/// SetLootFlyToUIPosition.
	/// </summary>
	private readonly Dictionary<Metadata.ConfFight.LootViewInfo, CALTAVIA.FFVector3> _flyToPositions = new Dictionary<Metadata.ConfFight.LootViewInfo, CALTAVIA.FFVector3>();
	private readonly List<int> _temp_picked = new List<int>();
    /// <summary>
    /// Group counter that _ShowDroppedItem increments; each item stores the value current when it
    /// is created.
    /// </summary>
    private int _droppedGroup = 0;

    /// <summary>
    /// the intersection of role capsule and item sphere means that role can pick up item
    /// </summary>
    private float _pickItemRadiusSqr = 2f;

    /// <summary>
    /// Set on battle completion so that later deaths drop nothing; Init clears it.
    /// </summary>
    private bool _battleFinished = false;

    public const string CenterBoneName = "hh_center";

    /// <summary>
    /// 给某个单位显示掉落物
    /// 会找到单位中心位置播放出生动效
    /// </summary>
    /// <param name="unit"></param>
    /// <param name="targetCharacterID"></param>
    /// <param name="info"></param>
    /// <param name="rage"></param>
    /// <param name="scale"></param>
    public void ShowDroppedItem(BattleStageUnit unit, int targetCharacterID, Metadata.ConfFight.LootViewInfo info, long rage, float scale = 1f)
    {
        if (unit != null && unit.Character != null)
        {
            CALTAVIA.FFVector3 bonePosition = GetCharacterCenterBonePosition(unit.Character);
			CALTAVIA.FFVector3 droppedCenterPosition = bonePosition;
			// Height of the centre bone above the character's position, used as the start height
			// of the born animation.
			float initHeight = (bonePosition - unit.Character.Position).y;
		
			var oldSeq = _DropItemSeq;
			int seq = _DropItemSeq;
			// At most one item is created here, and only when the target ID resolves to a hero, so
			// droppedCount is 0 or 1.
			Client.Character.Hero killer=_GetKiller(targetCharacterID);
			if (killer !=null)
			{
				_CreateDroppedItem(0, seq++, killer, info, rage, scale);
			}
			int droppedCount = seq - oldSeq;
			if(droppedCount>0)
			{
				for(int i=0;i<droppedCount;++i)
				{
					int dropIndex = oldSeq + i;
					// Unlike _ShowDroppedItem, these items start with no delay.
					_droppedItems[dropIndex].SetBornAnimation(0, droppedCenterPosition, i, droppedCount, initHeight);
				}
			}
			// 保存数据
			_DropItemSeq = seq;
		}
		else
		{
			// A null unit or character is reported through LogMan.Crash and nothing drops.
			LogMan.Crash("LootManager:unit is null!");
		}
	}

    /// <summary>
    /// 读取战斗掉落物数据
    /// </summary>
    /// <param name="stage"></param>
    public void Init(DataStage stage)
    {
        if (stage != null)
        {
            for (int i = 0; i < stage.loots.Count; ++i)
            {
                // Each entry goes through InitServerLootData, so duplicate IDs are grouped.
                InitServerLootData(stage.loots[i]);
            }
        }

        _battleFinished = false;

        ConfFight.Loot conf = Config.fight.loot;
        _pickItemRadiusSqr = conf.defaultPickItemRadius;
        // The configured radius is stored squared; a radius of 1.5 becomes 2.25.
        _pickItemRadiusSqr *= _pickItemRadiusSqr;

        Singleton<StageEventManager>.Instance.SubscribeEvent(StageEventType.MonsterDead, _OnMonsterDead);
        Singleton<StageEventManager>.Instance.SubscribeEvent(StageEventType.HeroDead, _OnHeroDead);

        // Paired with the unsubscribe in Clear; Init and Clear are expected to run once each per
        // battle.
        Bean<Client.GameStageManager>.Instance.OnBeforeBattleComplete += OnBattleComplete;
    }

    public void Clear()
    {
        Singleton<StageEventManager>.Instance.UnsubscribeEvent(StageEventType.MonsterDead, _OnMonsterDead);
        Singleton<StageEventManager>.Instance.UnsubscribeEvent(StageEventType.HeroDead, _OnHeroDead);

        _lootDatas.Clear();
        _monsterGroupLootDatas.Clear();
        _deadMonsterWithLoot.Clear();

        _droppedGroup = 0;

        foreach (var item in _droppedItems)
        {
            item.Value.Destroy();
        }
        _droppedItems.Clear();
        _DropItemSeq = 0;
        _flyToPositions.Clear();

        Bean<Client.GameStageManager>.Instance.OnBeforeBattleComplete -= OnBattleComplete;
    }

    /// <summary>
    /// Items in flight still fire their pickup event before they are destroyed; items still on the
    /// ground are destroyed without one.
    /// </summary>
    private void OnBattleComplete(bool finish, bool win)
    {
        _battleFinished = true;
        _lootDatas.Clear();
        _monsterGroupLootDatas.Clear();

        foreach (var item in _droppedItems)
        {
            item.Value.Destroy();
        }

        for (int i = 0; i < _flyingPickedItems.Count; ++i)
        {
            DroppedItem item = _flyingPickedItems[i];
            _OnPickupDroppedItem(item);
            item.Destroy();
        }
        _flyingPickedItems.Clear();

        _droppedItems.Clear();
        _DropItemSeq = 0;
        _flyToPositions.Clear();        
    }

    public void Tick(float deltaTime)
    {
        if (_droppedItems.Count > 0)
        {
            // Keys are collected first because AutoPickupDroppedItem removes entries from
            // _droppedItems, which cannot change while it is being enumerated.
            _temp_picked.Clear();

            var enumerator = _droppedItems.GetEnumerator();
            while (enumerator.MoveNext())
            {
                DroppedItem item = enumerator.Current.Value;

                item.Tick(deltaTime);

                // 判断是不是可以拾取了
                if (item.CanPick)
                {
                    _temp_picked.Add(enumerator.Current.Key);
                }
            }

            for (int i = 0; i < _temp_picked.Count; ++i)
            {
                AutoPickupDroppedItem(_temp_picked[i]);
			}
		}
        
        // Walking backwards lets RemoveAt run without skipping the next item.
        for (int i = _flyingPickedItems.Count-1; i >= 0; --i)
        {
            DroppedItem item = _flyingPickedItems[i];
            item.Tick(deltaTime);

            if (item.Arrived)
            {
                _OnPickupDroppedItem(item);
                item.Destroy();
                _flyingPickedItems.RemoveAt(i);
            }
        }
    }
        
    /// <summary>
    /// 一键全拾取功能：因为auto pick up监听了掉落物的集合改变，所以要copy一份集合出来遍历
    /// </summary>
    /// <param name="force"> 无视拾取条件 </param>
    public void PickAllItem(bool force = false)
    {
        var enumerator = _droppedItems.GetEnumerator();
        _temp_picked.Clear();
        while (enumerator.MoveNext())
        {
            var item = enumerator.Current.Value;
            // force collects every item, even those whose CanPick is false.
            if (item.CanPick || force)
            {
                _temp_picked.Add(item.DroppedItemID);
            }
        }
        for (int i = 0; i < _temp_picked.Count; ++i)
        {
            AutoPickupDroppedItem(_temp_picked[i]);
        }
    }

    public void InitServerLootData(CALTAVIA.LootData loot)
    {
        int id = loot.GetClientUniqeID();

        // The first entry for an ID goes to _lootDatas. A second moves both into a list here, and
        // any later ones are appended. For entries A, B and C with the same ID, the list is [A, B,
        // C] and _lootDatas no longer has the ID.
        if (_monsterGroupLootDatas.ContainsKey(id))
        {
            _monsterGroupLootDatas[id].Add(loot);
        }
        else if (_lootDatas.ContainsKey(id))
        {
            List<LootData> list = new List<LootData>();
            list.Add(_lootDatas[id]);
            list.Add(loot);
            _monsterGroupLootDatas.Add(id, list);

            _lootDatas.Remove(id);
        }
        else
        {
            _lootDatas.Add(id, loot);
        }
    }

    /// <summary>
    /// 供insight浏览服务器loot数据
    /// </summary>
    /// <param name="loot"></param>
    public void SetClientLootData(CALTAVIA.LootData loot)
    {
        int id = loot.GetClientUniqeID();
        // Overwrites the single entry without looking at the grouped lists.
        _lootDatas[id] = loot;
    }

    /// <summary>
    /// 供insight浏览服务器loot数据
    /// </summary>
    /// <param name="unitID"></param>
    /// <returns></returns>
    public CALTAVIA.LootData GetLootData(int unitID)
    {
        // The key is built from the current stage and the unit ID. Only single entries are found,
        // so a unit whose entries were grouped returns null.
        int id = LootData.GetClientUniqueID(StageManager.Instance.CurrentStageID, unitID);
        CALTAVIA.LootData data = null;
        _lootDatas.TryGetValue(id, out data);
        return data;
    }

    public List<CALTAVIA.LootData> GetMonsterGroupLootData(int unitID)
    {
        int id = LootData.GetClientUniqueID(StageManager.Instance.CurrentStageID, unitID);
        List<CALTAVIA.LootData> datas = null;
        _monsterGroupLootDatas.TryGetValue(id, out datas);
        return datas;
    }

    public long[] GetDeadMonsterWithLoot()
    {
        // The array order follows the HashSet's enumeration order.
        long[] uuids = new long[_deadMonsterWithLoot.Count];
        int index = 0;
        var enumerator = _deadMonsterWithLoot.GetEnumerator();
        while(enumerator.MoveNext())
        {
            uuids[index] = enumerator.Current;
            ++index;
        }
        return uuids;
    }

	/// <summary>
	///  掉落物的拾取，现在是自动拾取
	/// </summary>
	/// <param name="droppedItemID"></param>
    public void AutoPickupDroppedItem(int droppedItemID)
    {
        var droppedItem = _droppedItems.GetEx(droppedItemID);
        if (droppedItem != null)
        {
            // Removed before it flies, so Tick and PickAllItem will not pick it up again.
            _droppedItems.Remove(droppedItemID);

            // Once more than 20 items are in flight, each new pickup is granted at once with no
            // flight, so at most 21 items fly.
            if (_flyingPickedItems.Count > 20) // 过多的情况下，直接获得，不再飞动效了
            {
                _OnPickupDroppedItem(droppedItem);
                droppedItem.Destroy();
            }
            else
            {
                _flyingPickedItems.Add(droppedItem);

                droppedItem.FlyToOwner();
            }


        }
    }

    private void _ShowDroppedItem(CALTAVIA.LootData data, CALTAVIA.FFVector3 position, float initHeight, int killerID)
    {
        if (_battleFinished)
            return;

        // The group counter advances even when the early return below drops nothing.
        ++_droppedGroup;
        if (data.rage <= 0 && data.bonus == null)
            return;

		// 先根据key恢复数据
		int oldSeq = data.GetClientUniqeID()*_s_DroppedItemIDsLength;
		int nextSeq = oldSeq;
        Client.Character.Hero killer = _GetKiller(killerID);
        // If the killer cannot be resolved, the host leader receives the loot.
        if (killer == null)
        {
            if (Singleton<HeroManager>.Instance.GetHostLeader() != null)
            {
                killer = _GetKiller(Singleton<HeroManager>.Instance.GetHostLeader().ID);
            }
        }

        ConfFight.Loot conf = Config.fight.loot;

        if (killer != null)
        {
            if (data.rage > 0)
            {
                Metadata.ConfFight.LootViewInfo info = conf.GetRageLootInfo();
                if (info != null)
                {
                    // Rage is dropped first and then each bonus, each using consecutive item IDs;
                    // loot with no view info is skipped.
                    nextSeq = _DropItem(data.uuid, info, data.rage, nextSeq, killer);
                }
            }
            if (data.bonus != null)
            {
                for (int i = 0; i < data.bonus.Count; ++i)
                {
                    Metadata.ConfFight.LootViewInfo info = conf.GetGoodsLootInfo(data.bonus[i].bonus_type, data.bonus[i].bonus_id);
                    if (info != null)
                    {
                        nextSeq = _DropItem(data.uuid, info, data.bonus[i].bonus_count, nextSeq, killer);
                    }
                }
            }
        }


		int droppedCount = nextSeq - oldSeq;
        
        bool first = true;
		if (droppedCount > 0)
		{                        
			for (int i = 0; i < droppedCount; ++i)
			{
                int dropIndex = oldSeq + i;
                // The first item appears at once; each later one waits a random fraction of
                // dropRageDelayTime.
                float delayTime = first ? 0 : (Config.fight.loot.dropRageDelayTime * Singleton<FightRandomMan>.Instance.RandomSingle());
                first = false;
                _droppedItems[dropIndex].SetBornAnimation(delayTime, position, i, droppedCount, initHeight);
			}
		}
    }

    /// <summary>
    /// Splits count into piles of numPerPile until the pile count reaches maxPileCount, and the
    /// last pile takes the rest. For count 25, numPerPile 10 and maxPileCount 2, the piles are 10
    /// and 15, and it returns droppedItemID+2. A count of 0 or less creates nothing.
    /// </summary>
    private int _DropItem(long lootId, Metadata.ConfFight.LootViewInfo info, long count, int droppedItemID, Client.Character.Hero owner)
    {
        int maxPileCount = info.maxPileCount;
        long remainCount = count;
        int curPileCount = 0;
        int onePileNum = info.numPerPile;
        int nextDroppedItemID = droppedItemID;
        while (remainCount > 0)
        {
            curPileCount++;
            long pileCount = curPileCount >=maxPileCount ? remainCount : (remainCount > onePileNum ? onePileNum : remainCount);
            remainCount -= pileCount;
            _CreateDroppedItem(lootId, nextDroppedItemID++, owner, info, pileCount);
        }

        return nextDroppedItemID;
    }

    private Client.Character.Hero _GetKiller(int id)
    {
        // Negative IDs are made positive before the lookup.
        if (id < 0)
        {
            id = -id;
        }
        Client.Character.Hero killer = HeroManager.Instance.GetHero(id);
        if (killer == null)
        {
            // If no hero has that ID, it tries a summoned monster. For an eidolon, the loot goes
            // to the current leader of the player who owns the hero with ID -MasterID; otherwise
            // it goes to the hero with ID MasterID, or to nobody.
            SummonedMonster monster = StageUnitManager.Instance.GetStageUnitByCharacterID(id) as SummonedMonster;
            if (monster == null)
                return null;

            if (monster.IsEidolon())
            {
                var bornHero = HeroManager.Instance.GetHero(-monster.MasterID);
                if (bornHero != null && bornHero.GetOwnerPlayer() != null)
                    return bornHero.GetOwnerPlayer().CurrentLeader;
            }

            killer = HeroManager.Instance.GetHero(monster.MasterID);
        }
        return killer;
    }

    private void _OnPickupDroppedItem(DroppedItem item)
    {
        // The event fires immediately and is disposed once the using block ends.
        using (PickupLootEvent evt = PickupLootEvent.Create(item.Info, item.RageCount, item.Owner)) {
            StageEventManager.Instance.FireEvent(evt, StageEventManager.Usage.Immediate);
        }
    }

    private void _OnMonsterDead(StageEvent arg)
    {
        MonsterDeadEvent evt = arg as MonsterDeadEvent;
        BattleStageUnit unit = StageUnitManager.Instance.GetStageUnit(evt.Info.MonsterType, evt.Info.MonsterID) as BattleStageUnit;
        if (unit != null && unit.Character != null)
        {
            var data = GetLootData(unit.ObjectData.id);
            // Monsters with no single loot entry drop nothing here, and that includes units whose
            // entries were grouped.
            if (data == null)
                return;

            _deadMonsterWithLoot.Add(data.uuid);
			CALTAVIA.FFVector3 characterCenterPosition = GetCharacterCenterBonePosition(unit.Character);
			float initHeight = (characterCenterPosition - unit.Character.Position).y;
            _ShowDroppedItem(data, characterCenterPosition, initHeight, evt.Info.Killer);
        }
        else
        {
            LogMan.Crash("something is wrong");
        }
    }

    private void _OnHeroDead(StageEvent arg)
    {
        // 目前显示原模式，死亡掉落只在PVP的时候有意义
        if (!StageManager.Instance.IsPVP())
            return;

        HeroDeadEvent evt = arg as HeroDeadEvent;
        var hero = HeroManager.Instance.GetHero(evt.HeroID);
        if (hero != null && hero.Data != null && hero.Data.Conf.dead_drop_rage > 0)  
        {
			CALTAVIA.FFVector3 characterCenterPosition = GetCharacterCenterBonePosition(hero);
            // A temporary entry is built from the current stage, the hero ID and the hero's
            // dead_drop_rage, with no bonus list, and the hero's last attacker receives it.
            LootData loot = new LootData(0, StageManager.Instance.CurrentStageID, evt.HeroID, 0, hero.Data.Conf.dead_drop_rage, null);
			_ShowDroppedItem(loot, characterCenterPosition, characterCenterPosition.y - hero.Position.y,hero.GetLastAttacker());
        }
    }

    private void _CreateDroppedItem(long uuid, int droppedItemID, Client.Character.Hero owner, ConfFight.LootViewInfo lootInfo, long count, float scale = 1.0f)
    {
        // An item already under this ID is destroyed and replaced by the new one.
        if (_droppedItems.ContainsKey(droppedItemID))
        {
            _droppedItems[droppedItemID].Destroy();
        }
        DroppedItem item = null;
        // A fly-to position set for this view info is used; otherwise the item is built without
        // one.
        if (_flyToPositions.ContainsKey(lootInfo))
            item = new DroppedItem(uuid, droppedItemID, _droppedGroup, lootInfo, count, owner, _flyToPositions[lootInfo],scale);
        else
            item = new DroppedItem(uuid, droppedItemID, _droppedGroup, lootInfo, count, owner, scale);

        _droppedItems[droppedItemID] = item;
        
    }

    /// <summary>
    /// 假设骨骼中的位置是模型中心
    /// </summary>
    /// <param name="character"></param>
    /// <returns></returns>
    public CALTAVIA.FFVector3 GetCharacterCenterBonePosition(Client.Character.Character character)
    {
        if (character == null)
            return CALTAVIA.FFVector3.zero;
        return character.GetBonePostion(CenterBoneName);
    }

	public void SetLootFlyToUIPosition(Metadata.ConfFight.LootViewInfo info, CALTAVIA.FFVector3 to)
	{
		if (_flyToPositions.ContainsKey(info))
		{
			_flyToPositions[info] = to;
		}
		else {
			_flyToPositions.Add(info, to);
		}
        
        // 如果已经存在的或者正在飞的，也要改
        var enumerator = _droppedItems.GetEnumerator();
        while (enumerator.MoveNext())
        {
            if (enumerator.Current.Value.Info == info)
            {
                enumerator.Current.Value.UpdateUIPosition(to);
            }
        }
        for (int i = 0; i < _flyingPickedItems.Count; ++i)
        {
            DroppedItem item = _flyingPickedItems[i];
            if (item.Info == info)
            {
                item.UpdateUIPosition(to);
            }
        }
    }
}

}
