/*
 * Spawns monsters for stage birth points and tracks which live unit ids came from which monster
 * template. MonsterBirthPoint holds weighted template entries whose live-id lists are capped by
 * max_count; MonsterBirthPointUnit owns one point with a target of one and drops ids when monsters
 * disappear. MonsterGroupBirthPoint bundles several points, and MonsterGroupBirthPointUnit spawns
 * the whole group, places it on a grid or just beyond the camera view, and queues dead monsters
 * for throttled respawn up to a cap. Loot data found for the birth point takes priority over
 * random picks and is re-keyed to the new NPC ids.
 */
using CALTAVIA;
using CALTAVIA.Fight;
using UnityEngine;

using System;
using System.Collections.Generic;
using System.Linq;
using Unique.StageUnits;

namespace Client.StageUnits
{
    using Client.Simulator;
    using Client.Character;

    /// <summary>
    /// One spawn point built from a template: a set of weighted monster entries plus count, the
    /// number of monsters it aims to keep alive.
    /// </summary>
    public class MonsterBirthPoint
    {
        public MonsterBirthWeight[] monster_weights;
        public int count;

        /// <summary>
        /// Builds one weight entry per template monster, in template order, with empty live-id
        /// lists.
        /// </summary>
        public static MonsterBirthPoint create(Metadata.MonsterBirthPointTemplate conf,int count = 1)
        {
            MonsterBirthPoint point = new MonsterBirthPoint();
            point.monster_weights = new MonsterBirthWeight[conf.monsters.Length];
            for (int i = 0; i < point.monster_weights.Length; i++)
            {
                point.monster_weights[i] = MonsterBirthWeight.create(conf.monsters[i]);
            }
            point.count = count;
            return point;
        }
        
        public MonsterBirthWeight GetRandomOneBirthWeight()
        {
            // An entry that already has max_count live ids gets weight 0, so a full entry cannot
            // be picked; callers check for null when nothing is picked.
            return FightRandomMan.RandomSelectByWeight<MonsterBirthWeight>(monster_weights, e => e.max_count > e.currentIds.Count ? e.monster_weight : 0);
        }

        public TempList<MonsterBirthWeight> GetRandomBirthWeights()
        {
            TempList<MonsterBirthWeight> weights = TempList<MonsterBirthWeight>.Alloc();
            // Picks only enough to refill the point: with count 3 and one live id, two picks are
            // made; if live ids reach or exceed count, none are made.
            int currentCount = count - this.CurrentCount;
            for (int i = 0; i < currentCount; i++)
            {
                // Picks are not added to currentIds here, so every pick in this loop checks
                // max_count against the same live ids.
                MonsterBirthWeight w = this.GetRandomOneBirthWeight();
                if (w != null)
                {
                    weights.Add(w);
                }
            }
            return weights;
        }

        /// <summary>
        /// Removes the id from the first entry holding it; Add keeps ids unique within an entry.
        /// </summary>
        public void RemoveUnitId(int unitId)
        {
            if (monster_weights != null)
            {
                for (int i = 0; i < monster_weights.Length; i++)
                {
                    if (monster_weights[i].currentIds.Contains(unitId))
                    {
                        monster_weights[i].currentIds.Remove(unitId);
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Registers the unit under the first entry whose template matches; false tells the caller
        /// that this point has no such template.
        /// </summary>
        public bool AddUnitId(int monsterTemplateId,int unitId)
        {
            if (monster_weights != null)
            {
                for (int i = 0; i < monster_weights.Length; i++)
                {
                    if (monster_weights[i].monster_id == monsterTemplateId)
                    {
                        monster_weights[i].Add(unitId);
                        return true;
                    }
                }
            }
            return false;
        }

        public MonsterBirthWeight GetBirthWeight(int unitId)
        {
            if (monster_weights != null)
            {
                for (int i = 0; i < monster_weights.Length; i++)
                {
                    if (monster_weights[i].currentIds.Contains(unitId))
                    {
                        return monster_weights[i];
                    }
                }
            }
            return null;
        }

        public bool Contains(int unitId)
        {
            if (monster_weights != null)
            {
                for (int i = 0; i < monster_weights.Length; i++)
                {
                    if (monster_weights[i].currentIds.Contains(unitId))
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        public void Reset()
        {
            if (monster_weights != null)
            {
                for (int i = 0; i < monster_weights.Length; i++)
                {
                    monster_weights[i].Reset();
                }
            }
        }

        /// <summary>
        /// Live monster total across all entries; RefreshBirthPoint and GetRandomBirthWeights
        /// compare it with count.
        /// </summary>
        public int CurrentCount
        {
            get
            {
                int count = 0;
                if (monster_weights != null)
                {
                    for (int i = 0; i < monster_weights.Length; i++)
                    {
                        count += monster_weights[i].currentIds.Count;
                    }
                }
                return count;
            }
        }

        public class MonsterBirthWeight
        {
            public int monster_id;
            public int monster_weight;
            public int max_count;
            /// <summary>
            /// Unit ids of live monsters spawned from this entry; its size is compared with
            /// max_count during weighted picks.
            /// </summary>
            public List<int> currentIds = new List<int>();

            public static MonsterBirthWeight create(Metadata.MonsterBirthPointTemplate.MonsterWeight weight)
            {
                MonsterBirthWeight mbw = new MonsterBirthWeight();
                mbw.monster_id = weight.monster_id;
                mbw.monster_weight = weight.monster_weight;
                mbw.max_count = weight.max_count;
                return mbw;
            }

            public void Add(int unitId)
            {
                // A duplicate id is ignored, so one unit counts only once toward max_count.
                if (!currentIds.Contains(unitId))
                {
                    currentIds.Add(unitId);
                }
            }

            public void Reset()
            {
                currentIds.Clear();
            }
        }
    }

    /// <summary>
    /// A single-point spawner: the point is created with a count of 1, and its live id is dropped
    /// on MonsterDisappear.
    /// </summary>
    public class MonsterBirthPointUnit : BirthPointBaseUnit 
    {
        Metadata.MonsterBirthPointTemplate template;
        public MonsterBirthPoint birthPoint;
        public override UnitType type
        {
            get { return UnitType.UnitTypeMonsterBirthPoint; }
        }
        public MonsterBirthPointUnit(FightCore core, Metadata.MonsterBirthPointMetadata meta) : base(core)
        {
            this.meta = meta;
            template = (Config.Get<Metadata.MonsterBirthPointTemplate>(meta.monsterBirthPointTemplateID, true));
            // Template is looked up once; create reads conf.monsters, so this needs the template
            // to exist.
            birthPoint =  MonsterBirthPoint.create(template,1);
        }

        public override int GetTemplateID()
        {
            if(template != null)
                return template.id;
            return 0;
        }

        protected override void _InitialseImpl()
        {
            // Subscribed at init and unsubscribed in _DestroyImpl with the same method, so the
            // handler is released with the unit.
            Singleton<StageEventManager>.Instance.SubscribeEvent(Metadata.StageEventType.MonsterDisappear, _OnMonsterDisappear);
        }

        protected override void _DestroyImpl()
        {
            Singleton<StageEventManager>.Instance.UnsubscribeEvent(Metadata.StageEventType.MonsterDisappear, _OnMonsterDisappear);
        }

        private void _OnMonsterDisappear(StageEvent e)
        {
            MonsterDisappearEvent mde = e as MonsterDisappearEvent;
            if (mde != null)
            {
                if (birthPoint != null)
                {
                    // Ids that this point never spawned are not found in any entry and are
                    // ignored.
                    birthPoint.RemoveUnitId(mde.Info.MonsterID);
                }
            }
        }

        public override void RefreshBirthPoint(bool bornVisible)
        {
            // Spawns only when no live monster is recorded, so refreshing a point whose monster is
            // alive does nothing.
            if (birthPoint.CurrentCount == 0)
            {
                SpawnMonster(bornVisible);
            }
        }

        public override void SpawnMonster(bool bornVisible)
        {
            // Loot data keyed by this birth point's metadata id fixes the monster template;
            // without it a weighted random entry is used.
            LootData data = Singleton<LootManager>.Instance.GetLootData(meta.id);
            if (data != null)
            {
                Monster m = Singleton<SimulatorImpl>.Instance.SpawnMonster(meta, data.monsterTemplateId, bornVisible);
                // The id is recorded only if the spawn returned a monster, so a failed spawn
                // leaves the point empty for the next refresh.
                if(m!=null)
                    birthPoint.AddUnitId(data.monsterTemplateId, m.UnitId);
            }
            else
            {
                MonsterBirthPoint.MonsterBirthWeight w = birthPoint.GetRandomOneBirthWeight();
                if (w != null)
                {
                    Monster m = Singleton<SimulatorImpl>.Instance.SpawnMonster(meta, w.monster_id, bornVisible);
                    if (m != null)
                        birthPoint.AddUnitId(w.monster_id, m.UnitId);
                }
            }
        }
    }

    /// <summary>
    /// A group of birth points, each with its own template and per-point count, treated as one
    /// spawn wave.
    /// </summary>
    public class MonsterGroupBirthPoint
    {
        public MonsterBirthPoint[] birthPoints;

        public static MonsterGroupBirthPoint create(Metadata.MonsterGroupBirthPointTemplate conf)
        {
            MonsterGroupBirthPoint point = new MonsterGroupBirthPoint();
            point.birthPoints = new MonsterBirthPoint[conf.monsters.Length];
            for (int i = 0; i < point.birthPoints.Length; i++)
            {
                // A template that is not found leaves that slot null.
                Metadata.MonsterBirthPointTemplate template = Config.Get<Metadata.MonsterBirthPointTemplate>(conf.monsters[i].birth_point_id, true);
                if (template != null)
                {
                    point.birthPoints[i] = MonsterBirthPoint.create(template, conf.monsters[i].count);
                }
            }
            return point;
        }

        /// <summary>
        /// Concatenates each point's refill picks, so the result length is the total shortfall
        /// across points; for example, counts 2 and 3 with nothing alive give five entries.
        /// </summary>
        public TempList<MonsterBirthPoint.MonsterBirthWeight> RandomSpawnMonsterGroup()
        {
            TempList<MonsterBirthPoint.MonsterBirthWeight> weight = TempList<MonsterBirthPoint.MonsterBirthWeight>.Alloc();
            if (birthPoints != null)
            {
                for (int i = 0; i < birthPoints.Length; i++)
                {
                    weight.AddRange(birthPoints[i].GetRandomBirthWeights());
                }
            }
            return weight;
        }

        public MonsterBirthPoint GetBirthPoint(int unitId)
        {
            if (birthPoints != null)
            {
                for (int i = 0; i < birthPoints.Length; i++)
                {
                    if (birthPoints[i].Contains(unitId))
                    {
                        return birthPoints[i];
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Files the unit under the first point that has a matching template entry; if several
        /// points share a template, the earlier point gets it.
        /// </summary>
        public void Add(int monsterTemplateId,int unitId)
        {
            if(birthPoints!=null)
            {
                for(int i =0;i<birthPoints.Length;i++)
                {
                    if (birthPoints[i].AddUnitId(monsterTemplateId,unitId))
                        return;
                }
            }
        }

        public void Reset()
        {
            if (birthPoints != null)
            {
                for (int i = 0; i < birthPoints.Length; i++)
                {
                    birthPoints[i].Reset();
                }
            }
        }

    }

    /// <summary>
    /// Spawns a monster group, places it in an area or just outside the camera view, and on deaths
    /// respawns single monsters one at a time, subject to a delay and a cap.
    /// </summary>
    public class MonsterGroupBirthPointUnit : BirthPointBaseUnit
    {
        Metadata.MonsterGroupBirthPointTemplate template;
        public MonsterGroupBirthPoint groupBirthPoint;
        /// <summary>
        /// Unit ids of dead monsters waiting to be respawned, in death order; each id stays in its
        /// point's live list until _TickImpl takes it off.
        /// </summary>
        private List<int> recycleList = new List<int>();
        /// <summary>
        /// The slot and position lists are reusable buffers, cleared at the start of each placement
        /// pass; randomPositions is also what the placement methods return.
        /// </summary>
        private List<int> slots = new List<int>();
        private List<FFVector3> visibleSlots = new List<FFVector3>();
        private List<FFVector3> inVisibleSlots = new List<FFVector3>();
        private List<FFVector3> randomPositions = new List<FFVector3>();
        /// <summary>
        /// Counts both spawned monsters and queued respawns since the last refresh, and is compared
        /// with maxRecycleTimes; for example, with a cap of 5 and an initial wave of 3, only the
        /// next two deaths are queued.
        /// </summary>
        private int currentSpawnCount = 0;
        /// <summary>
        /// True until the first SpawnMonster completes; only the first spawn uses the loot
        /// templates directly.
        /// </summary>
        private bool isFirstSpawn;
        /// <summary>
        /// Stage time of the last respawn; respawns wait recycleEscape after it.
        /// </summary>
        private float preRecycleTime;

        public override UnitType type
        {
            get { return UnitType.UnitTypeMonsterGroupBirthPoint; }
        }
        public MonsterGroupBirthPointUnit(FightCore core, Metadata.MonsterGroupBirthPointMetadata meta)
            : base(core)
        {
            this.meta = meta;
            template = (Config.Get<Metadata.MonsterGroupBirthPointTemplate>(meta.monsterGroupBirthPointTemplateID, true));
            groupBirthPoint = MonsterGroupBirthPoint.create(template);
            currentSpawnCount = 0;
            isFirstSpawn = true;
        }

        protected override void _InitialseImpl()
        {
            Singleton<StageEventManager>.Instance.SubscribeEvent(Metadata.StageEventType.MonsterDead, _OnMonsterDisappear);
        }

        protected override void _DestroyImpl()
        {
            Singleton<StageEventManager>.Instance.UnsubscribeEvent(Metadata.StageEventType.MonsterDead, _OnMonsterDisappear);
        }

        protected override void _TickImpl(float deltaTime)
        {
            Metadata.MonsterGroupBirthPointMetadata birthPoint = meta as Metadata.MonsterGroupBirthPointMetadata;
            // Respawns are throttled: nothing happens until recycleEscape has passed since the
            // last respawn, and each allowed tick handles one queued id.
            if (preRecycleTime + birthPoint.recycleEscape > StageManager.Instance.time)
            {
                return;
            }
            if (recycleList.Count > 0)
            {
                int unitId = recycleList[0];
                recycleList.RemoveAt(0);
                MonsterBirthPoint bp = groupBirthPoint.GetBirthPoint(unitId);
                if (bp != null)
                {
                    // Frees the dead unit's place first, so its entry's max_count no longer counts
                    // it when the replacement is picked.
                    bp.RemoveUnitId(unitId);
                    MonsterBirthPoint.MonsterBirthWeight w = bp.GetRandomOneBirthWeight();
                    if (w != null)
                    {
                        TempList<int> list = TempList<int>.Alloc();
                        list.Add(w.monster_id);
                        int npcID = Singleton<SimulatorImpl>.Instance.GetNextNPCID();
                        // Loot data stored for the dead unit is moved to the new NPC id, so the
                        // replacement carries it.
                        LootData data = Singleton<LootManager>.Instance.GetLootData(unitId);
                        if (data != null)
                        {
                            data.unitID = npcID;
                            Singleton<LootManager>.Instance.SetClientLootData(data);
                        }
                        // The replacement is always spawned visible.
                        _SpawnMonsterGroupBirthPoint(meta as Metadata.MonsterGroupBirthPointMetadata, list, true, npcID);
                        // The timer resets only after a replacement was picked; if no entry is
                        // eligible, the id is dropped and the next queued id can be tried on the
                        // next tick.
                        preRecycleTime = StageManager.Instance.time;
                    }
                }
            }
        }

        public override int GetTemplateID()
        {
            if (template != null)
                return template.id;
            return 0;
        }

        /// <summary>
        /// Handles MonsterDead, not MonsterDisappear; only deaths of units this group spawned are
        /// handled.
        /// </summary>
        private void _OnMonsterDisappear(StageEvent e)
        {
            Metadata.MonsterGroupBirthPointMetadata birthPoint = meta as Metadata.MonsterGroupBirthPointMetadata;
            MonsterDeadEvent mde = e as MonsterDeadEvent;
            if (mde != null)
            {
                MonsterBirthPoint bp = groupBirthPoint.GetBirthPoint(mde.Info.MonsterID);
                if (bp != null)
                {
                    // While recycling is on and under the cap, the id is queued and kept as live;
                    // otherwise it is removed at once and only a later refresh replaces it.
                    if (birthPoint.recycle && currentSpawnCount < birthPoint.maxRecycleTimes)
                    {
                        recycleList.Add(mde.Info.MonsterID);
                        currentSpawnCount++;
                    }
                    else
                    {
                        bp.RemoveUnitId(mde.Info.MonsterID);
                    }
                }
            }
        }

        public override void RefreshBirthPoint(bool bornVisible)
        {
            // Refresh resets the recycle cap and always spawns a full wave, whatever is still
            // alive.
            currentSpawnCount = 0;
            SpawnMonster(bornVisible);
        }

        public override void SpawnMonster(bool bornVisible)
        {
            using (TempList<int> monsterIds = TempList<int>.Alloc())
            {
                TempList<MonsterBirthPoint.MonsterBirthWeight> monsters = null;
                List<LootData> data = Singleton<LootManager>.Instance.GetMonsterGroupLootData(meta.id);
                // npcID is the first id of this wave; _SpawnMonsterGroupBirthPoint hands npcID,
                // npcID+1, and so on to the monsters in order, and nextID runs alongside it so
                // loot entry i is keyed to the i-th monster.
                int npcID = Singleton<SimulatorImpl>.Instance.GetNextNPCID();
                int nextID = npcID;
                if (data != null)
                {
                    int count = data.Count;
                    // Once the first spawn is over, the group's random refill picks decide the
                    // templates, but loot entries are still assigned to the first data.Count of
                    // them.
                    if (!isFirstSpawn)
                    {
                        monsters = groupBirthPoint.RandomSpawnMonsterGroup();
                        count = monsters.Count;
                    }
                    for (int i = 0; i < count; i++)
                    {
                        if (isFirstSpawn)
                        {
                            monsterIds.Add(data[i].monsterTemplateId);
                        }
                        else
                        {
                            monsterIds.Add(monsters[i].monster_id);
                        }
                        // Guards data[i] when the random picks outnumber the loot entries; extra
                        // monsters get no loot data.
                        if (data.Count > i)
                        {
                            LootData l = new LootData(data[i].uuid, data[i].stageID, nextID++, data[i].monsterTemplateId, data[i].rage, data[i].bonus);
                            Singleton<LootManager>.Instance.SetClientLootData(l);
                        }
                    }
                }
                else
                {
                    // Without group loot, a single loot entry for this birth point fixes one
                    // monster, and only on the first spawn; later spawns fall back to random
                    // picks.
                    LootData bdata = Singleton<LootManager>.Instance.GetLootData(meta.id);
                    if (bdata != null && isFirstSpawn)
                    {
                        monsterIds.Add(bdata.monsterTemplateId);
                        if (bdata != null && isFirstSpawn)
                        {
                            LootData l = new LootData(bdata.uuid, bdata.stageID, nextID++, bdata.monsterTemplateId, bdata.rage, bdata.bonus);
                            Singleton<LootManager>.Instance.SetClientLootData(l);
                        }
                    }
                    else
                    {
                        monsters = groupBirthPoint.RandomSpawnMonsterGroup();
                        for (int i = 0; i < monsters.Count; i++)
                        {
                            monsterIds.Add(monsters[i].monster_id);
                        }
                    }
                }

                // Spawned monsters count toward the same cap as respawns.
                currentSpawnCount += monsterIds.Count;

                _SpawnMonsterGroupBirthPoint(meta as Metadata.MonsterGroupBirthPointMetadata, monsterIds, bornVisible, npcID);
            }
            isFirstSpawn = false;
        }

        private void _SpawnMonsterGroupBirthPoint(Metadata.MonsterGroupBirthPointMetadata sut, IList<int> npcTemplateIDs, bool bornVisible, int nextID)
        {
            // Does nothing for an empty list; positions are computed for the whole list at once
            // and indexed by the monster's position in it.
            if (npcTemplateIDs == null || npcTemplateIDs.Count == 0)
                return;

            Metadata.MonsterGroupBirthPointMetadata birthPoint = meta as Metadata.MonsterGroupBirthPointMetadata;
            List<FFVector3> positions = null;
            if (birthPoint.positionType == Metadata.BirthPositionType.RandomInArea)
            {
                // Each placement method returns the shared randomPositions list, so positions must
                // be used before the next placement call overwrites it.
                positions = _GetMonsterGroupRandomPositions(npcTemplateIDs, sut.position, sut.areaHalfSize, sut.areaYAxisAngel);
            }
            else if (birthPoint.positionType == Metadata.BirthPositionType.RandomByCameraView)
            {
                positions = _GetMonsterGroupRandomPositionsByCamera(npcTemplateIDs, sut.position, sut.areaHalfSize, sut.areaYAxisAngel);
            }

            FFVector3 orientation;

            FFVector3 leaderPos = Singleton<HeroManager>.Instance.GetHostLeader().Position;
            for (int i = 0; i < npcTemplateIDs.Count; i++)
            {
                orientation = sut.orientation;
                // Facing the leader uses the direction from the spawn point to the leader's
                // position at spawn time, not the stored orientation.
                if (birthPoint.towardsToLeader)
                {
                    orientation = FFQuaternion.LookRotation((leaderPos - positions[i]).normalized).ToEuler();
                }
                Monster monster = Singleton<SimulatorImpl>.Instance.CreateMonster(nextID++, npcTemplateIDs[i], sut.group, positions[i], orientation, bornVisible, sut);
                // Only created monsters are registered, under the first point with a matching
                // template.
                if (monster != null)
                    groupBirthPoint.Add(npcTemplateIDs[i], monster.UnitId);
            }
        }

        private List<FFVector3> _GetMonsterGroupRandomPositionsByCamera(IList<int> monsterIds, FFVector3 center, FFVector2 areaHalfSize, float yAngle)
        {
            if (monsterIds == null || monsterIds.Count == 0)
                return null;

            Metadata.MonsterGroupBirthPointMetadata sut = meta as Metadata.MonsterGroupBirthPointMetadata;
            FFRotation1 rotation = FFRotation1.FromDegree(yAngle);
            // The largest visual radius among the monsters sets the grid spacing; 0.1 is the
            // floor, so the spacing is at least 0.3.
            float maxMonsterVisualRadius = 0.1f;
            for (int i = 0; i < monsterIds.Count; i++)
            {
                Metadata.NPCTemplate template = Config.Get<Metadata.NPCTemplate>(monsterIds[i], true);
                if (template != null && template.Present != null)
                {
                    if (maxMonsterVisualRadius < template.Present.visualRadius)
                    {
                        maxMonsterVisualRadius = template.Present.visualRadius;
                    }
                }
            }
            float gridWidth = maxMonsterVisualRadius * 2f + 0.1f;
            // Cells per side come from the area size over the spacing, for example a half size of
            // (1.5, 1.0) with radius 0.5 gives spacing 1.1, then 2 by 1 cells; three monsters grow
            // it to 3 by 2.
            int maxRow = Math.Abs((int)(areaHalfSize.x * 2f / gridWidth));
            int maxCol = Math.Abs((int)(areaHalfSize.y * 2f / gridWidth));
            while (maxRow * maxCol < monsterIds.Count)
            {
                maxRow++; maxCol++;
            }
            // Offsets that centre the grid: with three cells of 1.1 across, rowStart is 1.1, so x
            // takes -1.1, 0 and 1.1.
            float rowStart = gridWidth * (maxRow - 1) / 2f;
            float colStart = gridWidth * (maxCol - 1) / 2f;

            randomPositions.Clear(); slots.Clear(); inVisibleSlots.Clear(); visibleSlots.Clear();
            for (int row = 0; row < maxCol; row++)
            {
                for (int col = 0; col < maxRow; col++)
                {
                    // Cell index runs along x first: index % maxRow gives the x cell and index /
                    // maxRow the z cell.
                    slots.Add(row * maxRow + col);
                }
            }

            // Draws cells at random without replacement, sorting them into off-screen and
            // on-screen, and stops once there are enough off-screen cells for every monster.
            while (slots.Count > 0)
            {
                int rand = Singleton<FightRandomMan>.Instance.RandomIntRange(0, slots.Count - 1);
                float z = slots[rand] / maxRow * gridWidth - colStart;
                float x = slots[rand] % maxRow * gridWidth - rowStart;
                FFVector3 pos = new FFVector3(x, 0, z);
                pos = rotation * pos;
                pos = center + pos;
                if (!Singleton<FightCameraManager>.Instance.PointIsVisble(pos))
                {
                    inVisibleSlots.Add(pos);
                    if (inVisibleSlots.Count >= monsterIds.Count)
                    {
                        break;
                    }
                }
                else
                {
                    visibleSlots.Add(pos);
                }
                slots.RemoveAt(rand);
            }

            for (int i = 0; i < monsterIds.Count; i++)
            {
                float radius = 0.2f;
                Metadata.NPCTemplate template = Config.Get<Metadata.NPCTemplate>(monsterIds[i], true);
                if (template != null && template.Present != null)
                {
                    radius = template.Present.physicsRadius;
                }
                FFVector3 pos = FFVector3.zero;
                // Off-screen cells are used first; on-screen cells fill in only when there are too
                // few off-screen ones.
                if (inVisibleSlots.Count > 0)
                {
                    pos = inVisibleSlots[0];
                    inVisibleSlots.RemoveAt(0);
                }
                else
                {
                    pos = visibleSlots[0];
                    visibleSlots.RemoveAt(0);
                }
                FFVector3 leaderPos = Singleton<HeroManager>.Instance.GetHostLeader().Position;
                // The cell only sets a direction: the view edge is found along the line from the
                // leader through the cell, then pushed outward by offset on the ground plane.
                FFVector3 screenEdgePos = Singleton<FightCameraManager>.Instance.CastEdgeOfView(leaderPos, pos);
                FFVector3 direct = screenEdgePos - leaderPos;
                direct.y = 0;
                screenEdgePos += direct.normalized * sut.offset;
                screenEdgePos.y = center.y;
                FFVector3 vector = screenEdgePos - center;
                // Moves from the area centre toward that edge point as far as is reachable, then
                // drops the result to the ground; the probe radius is a tenth of the physics
                // radius.
                pos = StageManager.GetReachablePositionNoOnGround(center, vector, radius * 0.1f, 0);
                pos = StageManager.GetCharacterPositionOnGround(pos, radius * 0.1f);
                randomPositions.Add(pos);
            }
            return randomPositions;
        }

        private List<FFVector3> _GetMonsterGroupRandomPositions(IList<int> monsterIDs, FFVector3 center, FFVector2 areaHalfSize, float yAngel)
        {
            if (monsterIDs == null || monsterIDs.Count == 0)
                return null;

            FFRotation1 rotation = FFRotation1.FromDegree(yAngel);
            float maxMonsterVisualRadius = 0.1f;
            for (int i = 0; i < monsterIDs.Count; i++)
            {
                Metadata.NPCTemplate template = Config.Get<Metadata.NPCTemplate>(monsterIDs[i], true);
                if (template != null && template.Present != null)
                {
                    if (maxMonsterVisualRadius < template.Present.visualRadius)
                    {
                        maxMonsterVisualRadius = template.Present.visualRadius;
                    }
                }
            }
            float gridWidth = maxMonsterVisualRadius * 2f + 0.1f;
            int maxRow = Math.Abs((int)(areaHalfSize.x * 2f / gridWidth));
            int maxCol = Math.Abs((int)(areaHalfSize.y * 2f / gridWidth));
            while (maxRow * maxCol < monsterIDs.Count)
            {
                maxRow++; maxCol++;
            }
            float rowStart = gridWidth * (maxRow - 1) / 2f;
            float colStart = gridWidth * (maxCol - 1) / 2f;

            // Plain area placement puts each monster at a grid cell centre, rotated by the area's
            // y angle around the centre.
            randomPositions.Clear();
            //only one
            if (monsterIDs.Count == 1)
            {
                Metadata.NPCTemplate template = Config.Get<Metadata.NPCTemplate>(monsterIDs[0], true);
                float radius = 0.2f;
                if (template != null && template.Present != null)
                {
                    radius = template.Present.physicsRadius;
                }
                float x = Singleton<FightRandomMan>.Instance.RandomIntRange(0, maxRow) * gridWidth - rowStart;
                float z = Singleton<FightRandomMan>.Instance.RandomIntRange(0, maxCol) * gridWidth - colStart;
                FFVector3 pos = new FFVector3(x, 0, z);
                pos = center + rotation * pos;
                pos = StageManager.GetCharacterPositionOnGround(pos, radius * 0.1f);
                randomPositions.Add(pos);
                return randomPositions;
            }

            // For several monsters, every cell index is shuffled and the first ones taken, so no
            // two monsters share a cell; the grid growth above guarantees enough cells.
            int[] idxs = new int[maxRow * maxCol];
            for (int i = 0; i < idxs.Length; i++)
            {
                idxs[i] = i;
            }
            FightRandomMan.ShuffleInPlace(idxs);

            for (int i = 0; i < monsterIDs.Count; i++)
            {
                Metadata.NPCTemplate template = Config.Get<Metadata.NPCTemplate>(monsterIDs[i], true);
                float radius = 0.2f;
                if (template != null && template.Present != null)
                {
                    radius = template.Present.physicsRadius;
                }
                float x = idxs[i] % maxRow * gridWidth - rowStart;
                float z = idxs[i] / maxRow * gridWidth - colStart;
                FFVector3 pos = rotation * new FFVector3(x, 0, z);
                pos = center + pos;
                pos = StageManager.GetCharacterPositionOnGround(pos, radius * 0.1f);
                randomPositions.Add(pos);
            }

            return randomPositions;
        }
    }
}
