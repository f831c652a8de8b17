/*
 * Tracks one unit's loot triggers against a loot item config. The constructor looks up the config
 * and sets the timer from the first model flagged TIME_SPEND. Other code raises hurt, dead or
 * weakness_break. Each Tick advances the timer, checks every model against the raised flags and
 * the timer, and rolls that model's rate; on success it asks LootManager to show drops. It then
 * clears all flags, so a flag raised once counts for a single tick.
 */
using System;
using Metadata;
using Unique;
using Unique.StageUnits;
using Client.Character;

namespace CALTAVIA.Fight
{
public class UnitLootData
{
    public StageUnit unit;
    public Metadata.ConfLootItem lootTemplate;
    public int targetCharacterID;	

    //Internal data
    public bool hurt = false;
    public bool dead = false;
    public bool weakness_break = false;
    public bool time_on = false;

    /// <summary>
    /// Starts at 0 and is redefined to timeSpend of the first TIME_SPEND model.
    /// </summary>
    public Unique.Counter timer = new Counter(0);

    public UnitLootData(int lootID, StageUnit unit)
	{
		lootTemplate = Config.Get<ConfLootItem>(lootID, true);
		if (lootTemplate != null && lootTemplate.models != null)
		{
			for (int i = 0; i < lootTemplate.models.Length; ++i)
			{
				int type = (int)LootType.TIME_SPEND;
				// Model types are bit flags, so one model can answer several triggers in the same
				// tick.
				if ((lootTemplate.models[i].type & type) != 0)
				{
					timer.Redefine(lootTemplate.models[i].timeSpend);
					break;
				}
			}
		}
        this.unit = unit;
    }

    public void Tick(float deltaTime)
    {

        if (lootTemplate == null || lootTemplate.models == null)
            return;

        timer.Increase(deltaTime);
        // When the timer runs out, time_on is true for this tick only and the timer starts over.
        if (timer.IsExceed())
        {
            time_on = true;
            timer.Reset();
        }

        for (int i = 0; i < lootTemplate.models.Length; ++i)
        {
            _TickOneItem(lootTemplate.models[i], deltaTime);
        }

        // Flags are cleared after all models have been checked, so every model sees the same
        // triggers.
        _Reset();
    }

    private void _TickOneItem(LootItem item, float deltaTime)
    {
        int type = (int)LootType.DEAD;
        if (dead && (item.type & type) != 0)
        {
            _Loot(item, LootType.DEAD);
        }
        type = (int)LootType.HURT;
        if (hurt && (item.type & type) != 0)
        {
            _Loot(item, LootType.HURT);
        }

        type = (int)LootType.WEAKNESS_BREAK;
        if (weakness_break && (item.type & type) != 0)
        {
            _Loot(item, LootType.WEAKNESS_BREAK);
        }


        type = (int)LootType.TIME_SPEND;
        if ((item.type & type) != 0)
        {
            if (time_on)
            {
                _Loot(item, LootType.TIME_SPEND);
            }
        }
    }

    private void _Loot(LootItem item, LootType type)
    {
        if (lootTemplate.models == null)
            return;

        // Each matching trigger rolls once for each model, and a value below rate drops. Units
        // that are not BattleStageUnit never drop.
        float value = Singleton<FightRandomMan>.Instance.RandomSingle();
        if (value < item.rate)
        {
            if (unit is Client.StageUnits.BattleStageUnit)
            {
                Client.StageUnits.BattleStageUnit battleUnit = unit as Client.StageUnits.BattleStageUnit;
                if (type == LootType.DEAD)
                {
                    // A death drop goes to the unit's last attacker; the other triggers give a
                    // drop to every hero that is in battle and has HP above zero.
                    _Loot(item, battleUnit.Character.GetLastAttacker());
                }
                else
                {
                    _LootAll(item);
                }
            }
        }
    }

	private void _LootAll(LootItem item)
	{
		var enumerator = Singleton<HeroManager>.Instance.GetEnumerator ();
		while (enumerator.MoveNext ()) 
		{
			if (!enumerator.Current.Value.IsOffBattle () && !enumerator.Current.Value.HPIsZero ()) 
			{
				_Loot (item,enumerator.Current.Value.ID);
			}
		}
	}

    private void _Loot(LootItem item, int targetId)
    {
        // For total 25, bigPerCount 10 and smallPerCount 3, this makes 2 big drops of 10 and
        // ceil(5/3) = 2 small drops of 3. A bigPerCount of 0 means no big drops; a smallPerCount
        // of 0 means one small drop.
        int bigDropCount = (item.bigPerCount == 0) ? 0: (int)Math.Floor((float)item.total / (float)item.bigPerCount);
        int smallDropCount = (item.smallPerCount == 0) ? 1: (int)Math.Ceiling((float)(item.total - bigDropCount * item.bigPerCount) / (float)item.smallPerCount);

        // get display icon
        Metadata.ConfFight.LootViewInfo info = null;
        if (item.isRage)
        {
            info = Config.fight.loot.GetRageLootInfo();
        }
        else
        {
            info = Config.fight.loot.GetGoodsLootInfo(item.goodsType, item.goodsId);
        }

        for (int i = 0; i < bigDropCount; ++i)
        {
            // Big drops use bigScale; small drops use the default scale.
            Singleton<LootManager>.Instance.ShowDroppedItem(unit as Client.StageUnits.BattleStageUnit, targetId, info, item.bigPerCount, item.bigScale);
        }

        for (int i = 0; i < smallDropCount; ++i)
        {
            Singleton<LootManager>.Instance.ShowDroppedItem(unit as Client.StageUnits.BattleStageUnit, targetId, info, item.smallPerCount);
        }
    }

    private void _Reset()
    {
        hurt = false;
        dead = false;
        weakness_break = false;
        time_on = false;
    }
}


}
