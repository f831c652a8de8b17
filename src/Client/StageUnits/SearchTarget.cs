/*
 * AI action that picks a target for its owner's character and writes it into the action context
 * and perception context, plus static search helpers for other callers. Every search shares static
 * scratch state: the actor, the camp target type, an optional extra condition and the result list
 * _s_tempResult, which _CheckActiveAndCondition fills while StageUnitManager iterates characters.
 * Each search sets that state, iterates, narrows the list (random pick, hatred filter, nearest or
 * HP extremes) and then resets the actor. Because the state is static, searches must run one at a
 * time. The action completes after a search unless the battle has not really started and the
 * chosen target is a hero; in that case it searches again on the next tick.
 */
using System;
using System.Collections.Generic;
using Unique;
using Unique.StageUnits;
using UnityEngine;
using CALTAVIA;
using CALTAVIA.Fight;

namespace Client.StageUnits
{
    public class SearchTarget : ActionBase<Metadata.SearchTargetDescriptor>
    {
        public override ActionType type { get { return ActionType.SearchTarget; } }

        /// <summary>
        /// Scratch list shared by every search, filled by _CheckActiveAndCondition.
        /// </summary>
        static List<Character.Character> _s_tempResult = new List<Character.Character>();
        /// <summary>
        /// This field and the next three are the parameters read by the static filter callbacks;
        /// each search sets them before iterating characters.
        /// </summary>
        static Character.Character _currentActor;
        static EffectTargetType _targetType;
        static float _sqrDistance;
        static Func<Character.Character, bool> _condition;

        /// <summary>
        /// Cached delegates, so passing the filters to IterateCharacter reuses one delegate
        /// instance per filter.
        /// </summary>
        private static Func<Character.Character, bool> _CheckActiveAndConditionFunc = new Func<Character.Character, bool>(_CheckActiveAndCondition);
        private static Func<Character.Character, bool> _CheckInViewFunc = new Func<Character.Character, bool>(_CheckInView);
        private static Func<Character.Character, bool> _CheckInDistanceFunc = new Func<Character.Character, bool>(_CheckInDistance);

        Unique.StageUnits.UnitType[] unitTypes;

        /// <summary>
        /// Time accumulated toward searchCooldown; _OnStart sets it to searchCooldown so the first
        /// tick searches at once.
        /// </summary>
        float _ticker = 0;

        Character.Character _actor;

        /// <summary>
        /// The owner must be a BattleStageUnit; its character is cached in _actor for the ticks
        /// that follow.
        /// </summary>
        protected override void _OnStart()
        {
            var unit = _owner as BattleStageUnit;
            _actor = unit.Character;
            _ticker = _descriptor.searchCooldown;
            unitTypes = _descriptor.unitTypes.ToArray();
            base._OnStart();
        }

        protected override void _Tick(float deltaTime)
        {
            if (!_CheckCooldown(deltaTime))
                return;

            var arg = _descriptor;

            _currentActor = _actor;
            // The descriptor's targetTypes is cast straight to EffectTargetType, which the camp
            // check in _CheckActiveAndCondition uses.
            _targetType = (EffectTargetType)arg.targetTypes;

            // The tick search keeps only characters inside the actor's view field.
            _condition = _CheckInView;
            _s_tempResult.Clear();
            // Searching by NPC template ID bypasses the unit-type, camp, view and attribute
            // filters and takes every active monster with that template.
            if (arg.isSearchNpcTemplateID) {
                _SearchByNpcTemplateID(arg.npcTemplateID);
            }
            else {
                Singleton<StageUnitManager>.Instance.IterateCharacter(unitTypes, _CheckActiveAndConditionFunc);

                // Walks backwards so RemoveAt does not shift entries that have not been checked
                // yet.
                for (int i = _s_tempResult.Count - 1; i >= 0; --i) {
                    if (!_CheckAttribute(_s_tempResult[i], arg.attrs)) {
                        _s_tempResult.RemoveAt(i);
                    }
                }
            }

            _context.targetObject.Clear();
            // Random mode (or the randomSelectTarget flag) copies one random candidate into all
            // five perception slots. With no candidates the target object stays cleared, so the
            // slots receive cleared data.
            if (arg.searchMode == Metadata.SearchPlayerMode.Random || arg.randomSelectTarget) {
                if (_s_tempResult.Count > 0) {
                    var idx = Singleton<FightRandomMan>.Instance.RandomIntRange(0, _s_tempResult.Count);
                    Singleton<StageUnitManager>.Instance.GetObjectData(_s_tempResult[idx], _context.targetObject);
                }
                else {
                    _context.targetObject.Clear();
                }
                SetPreceptionContext(_preceptionContext, _context.targetObject);
            }
            else {
                // The hatred modes first narrow the candidates to those tied at the lowest or
                // highest hatred; other modes keep the whole list.
                if (arg.searchMode == Metadata.SearchPlayerMode.HatredAscending)
                    _GetMinimumHatredCharacter();
                else if (arg.searchMode == Metadata.SearchPlayerMode.HatredDescending)
                    _GetMaximumHatredCharacter();

                // The filtered list is reduced to the nearest target and the HP extremes, and the
                // nearest becomes the action's recorded target.
                var result = GetFilterResult(_actor, _s_tempResult);
                SetPreceptionContext(_preceptionContext, result);

                // Record Target
                _context.targetObject.Assign(_preceptionContext.NearestTarget);


            }

            // Shared scratch state is released before the battle check, so later static searches
            // start from an empty list.
            _currentActor = null;
            _s_tempResult.Clear();

            // check real battle started
            if (!_CheckBattleNotStart())
                return;

            // Reached only when _CheckBattleNotStart passes; otherwise the action stays running
            // and searches again on the next tick.
            _Complete();
        }

        /// <summary>
        /// Returns false only when FightCoreMan exists, BattleRealStart is false and the recorded
        /// target is a unit whose character is a Hero. A missing FightCoreMan, or a target that is
        /// not a BattleStageUnit, counts as passing.
        /// </summary>
        private bool _CheckBattleNotStart()
        {
            if (Singleton<FightCoreMan>.Instance == null)
                return true;

            var target = Singleton<StageUnitManager>.Instance.GetStageUnit(_context.targetObject) as BattleStageUnit;
            if (Singleton<FightCoreMan>.Instance.BattleRealStart == false && target != null) {
                if (target.Character is Character.Hero) {
                    return false;
                }
            }
            return true;
        }

        private void _SearchByNpcTemplateID(int templateID)
        {
            List<StageUnit> searchList = Singleton<StageUnitManager>.Instance.FindUnitByTemplateId(UnitType.UnitTypeMonster, templateID);
            for (int i = 0; i < searchList.Count; i++) {
                var battleUnit = searchList[i] as BattleStageUnit;
                // Only active characters are kept; units that are not BattleStageUnit are skipped.
                if (battleUnit != null && battleUnit.Character.IsActive()) {
                    _s_tempResult.Add(battleUnit.Character);
                }
            }
        }

        private bool _CheckAttribute(Character.Character actor, List<Metadata.CharacterAttribute> attrs)
        {
            // A null or empty list passes. Null entries are ignored, and the first failing
            // attribute rejects the character.
            if (attrs == null || attrs.Count == 0)
                return true;

            for (int i = 0; i < attrs.Count; ++i) {
                if (attrs[i] != null)
                {
                    var result = ExtendedCharacterAttribute.Check(attrs[i], actor);
                    if (result == false)
                        return false;
                }
            }

            return true;
        }

        protected override void _OnCompleted()
        {

            if (_actor != null) _actor.RandAISearchForShadowUnit();
        }

        protected override void _PrepareRecycle()
        {
            // Drops the character reference so a recycled action no longer holds it.
            _actor = null;
        }

        /// <summary>
        /// With _ticker at or above searchCooldown the search runs and _ticker is left unchanged.
        /// Below it, deltaTime is added and the tick is skipped. Example: cooldown 1, ticker 0.6
        /// and delta 0.5 give ticker 1.1 and a skip, and the next tick searches.
        /// </summary>
        bool _CheckCooldown(float deltaTime)
        {
            if (_ticker < _descriptor.searchCooldown)
            {
                _ticker += deltaTime;
                return false;
            }
            return true;
        }


        /// <summary>
        /// 根据分析结果填充感知上下文
        /// </summary>
        public static void SetPreceptionContext(Unique.AIEngine.PreceptionContext context, FilterResult result)
        {

            // All three groups are cleared first, so a null field in result leaves that slot empty
            // rather than stale.
            context.ClearNearestTarget();
            context.ClearLowestHPTarget();
            context.ClearHighestHPTarget();

            if (result.near != null) Singleton<StageUnitManager>.Instance.GetObjectData(result.near, context.NearestTarget);
            if (result.lowestHP_Relative != null) Singleton<StageUnitManager>.Instance.GetObjectData(result.lowestHP_Relative, context.LowesetHPTarget_Relative);
            if (result.lowestHP_Absolute != null) Singleton<StageUnitManager>.Instance.GetObjectData(result.lowestHP_Absolute, context.LowesetHPTarget_Absolute);
            if (result.highestHP_Relative != null) Singleton<StageUnitManager>.Instance.GetObjectData(result.highestHP_Relative, context.HighestHPTarget_Relative);
            if (result.highestHP_Absolute != null) Singleton<StageUnitManager>.Instance.GetObjectData(result.highestHP_Absolute, context.HighestHPTarget_Absolute);
        }

        /// <summary>
        /// 根据分析结果填充感知上下文
        /// </summary>
        public static void SetPreceptionContext(Unique.AIEngine.PreceptionContext context, Metadata.ObjectData data)
        {
            // Null data clears every slot; otherwise the same object fills the nearest, highest-HP
            // and lowest-HP slots alike.
            if (data == null)
            {
                context.ClearNearestTarget();
                context.ClearLowestHPTarget();
                context.ClearHighestHPTarget();
            }
            else
            {
                context.NearestTarget.Assign(data);
                context.HighestHPTarget_Absolute.Assign(data);
                context.LowesetHPTarget_Absolute.Assign(data);
                context.HighestHPTarget_Relative.Assign(data);
                context.LowesetHPTarget_Relative.Assign(data);
            }
        }

        /// <summary>
        /// 进行分析
        /// </summary>
        public static FilterResult GetFilterResult(Character.Character actor, List<Character.Character> targets)
        {
            //最近点
            float minDist = float.MaxValue;
            //hp最高
            float maxHP = float.MinValue;
            //hp最低
            float minHP = float.MaxValue;
            //hp最高
            double highestHP = float.MinValue;
            //hp最低
            double lowestHP = float.MaxValue;

            // One pass records the nearest target by squared distance and the extremes of
            // GetCurrentHP(false) and GetCurrentHP(true). Strict comparisons keep the earliest of
            // tied targets, and an empty list leaves every field null.
            bool addedShadow = false;

            FilterResult result = new FilterResult();
            for (int i = 0; i < targets.Count; ++i) {
                Character.Character target = targets[i];

                // A shadow target is skipped when the last processed target was a non-shadow and
                // the actor's AISearchForShadowUnit is off. Skipped entries leave the flag
                // unchanged, so a run of shadows after such a target is skipped entirely. Example:
                // [normal, shadow, shadow] skips both shadows, while [shadow, normal] keeps both.
                if (target.IsShadow && addedShadow)
                    continue;

                addedShadow = !target.IsShadow && !actor.AISearchForShadowUnit;

                // 距离最小值判断
                float dist = _GetSqrDistance(actor.GetSimpleTransform(), target.GetSimpleTransform());
                if (dist < minDist) {
                    minDist = dist;
                    result.near = target;
                }
                // 低血量最小值判断
                if (target.GetCurrentHP(false) < minHP) {
                    minHP = (float)target.GetCurrentHP(false);
                    result.lowestHP_Relative = target;
                }
                // 高血量最大值判断
                if (target.GetCurrentHP(false) > maxHP) {
                    maxHP = (float)target.GetCurrentHP(false);
                    result.highestHP_Relative = target;
                }
                // 低血量最小值判断
                if (target.GetCurrentHP(true) < lowestHP) {
                    lowestHP = target.GetCurrentHP(true);
                    result.lowestHP_Absolute = target;
                }
                // 高血量最大值判断
                if (target.GetCurrentHP(true) > highestHP) {
                    highestHP = target.GetCurrentHP(true);
                    result.highestHP_Absolute = target;
                }

            }
            return result;
        }

        /// <summary>
        /// Holds the winners of GetFilterResult; a field stays null when no target qualified.
        /// </summary>
        public struct FilterResult
        {
            public Character.Character near;
            public Character.Character lowestHP_Relative;
            public Character.Character highestHP_Relative;
            public Character.Character lowestHP_Absolute;
            public Character.Character highestHP_Absolute;

        }

        #region Search

        /// <summary>
        /// Fills nearestTarget with the nearest camp match within distance of the actor. A null
        /// nearestTarget returns before any shared state is touched.
        /// </summary>
        public static void Search(
            Character.Character actor, 
            UnitType[] unitTypes, 
            EffectTargetType targetType, 
            Metadata.ObjectData nearestTarget, 
            float distance)
        {
            if (nearestTarget == null )
                return; ;

            _currentActor = actor;
            _targetType = targetType;
            // Squared so _CheckInDistance can compare sqrMagnitude without a square root. Distance
            // 3 gives 9, so a character 2.5 away (6.25) passes.
            _sqrDistance = distance * distance;

            _condition = _CheckInDistanceFunc;

            _s_tempResult.Clear();
            Singleton<StageUnitManager>.Instance.IterateCharacter(unitTypes,_CheckActiveAndConditionFunc);

            var result = GetNearestTarget(actor, _s_tempResult);
            
            nearestTarget.Clear();

            Singleton<StageUnitManager>.Instance.GetObjectData(result, nearestTarget);

            _currentActor = null;
        }

        /// <summary>
        /// Same flow as the distance overload, but filtered by the actor's view field instead of a
        /// radius.
        /// </summary>
        public static void Search(
            Character.Character actor, 
            UnitType[] unitTypes, 
            EffectTargetType targetType, 
            Metadata.ObjectData nearestTarget)
        {
            if(nearestTarget == null )
                return; ;

            _currentActor = actor;
            _targetType = targetType;

            _s_tempResult.Clear();
           
            _condition = _CheckInViewFunc;
            Singleton<StageUnitManager>.Instance.IterateCharacter(unitTypes, _CheckActiveAndConditionFunc);

            var result = GetNearestTarget(actor, _s_tempResult);

            nearestTarget.Clear();
            Singleton<StageUnitManager>.Instance.GetObjectData(result, nearestTarget);


            _currentActor = null;
            _s_tempResult.Clear();
        }

        /// <summary>
        /// Camp and view checks are made from other's side, because other is stored as the shared
        /// actor, while the nearest is measured from actor. Only other is excluded by the self
        /// check.
        /// </summary>
        public static void SearchNearestInOthersViewField(Character.Character actor, Character.Character other, UnitType[] unitTypes, EffectTargetType targetType, Metadata.ObjectData nearestTarget)
        {
            if(nearestTarget == null )
                return; ;

            _currentActor = other;
            _targetType = targetType;

            _s_tempResult.Clear();

            _condition =_CheckInViewFunc;
            Singleton<StageUnitManager>.Instance.IterateCharacter(unitTypes, _CheckActiveAndConditionFunc);

            var result = GetNearestTarget(actor, _s_tempResult);

            nearestTarget.Clear();
            Singleton<StageUnitManager>.Instance.GetObjectData(result, nearestTarget);


            _currentActor = null;
            _s_tempResult.Clear();
        }

        /// <summary>
        /// With no extra condition, every active, targetable character of a matching camp is a
        /// candidate, and GetNearestTarget prefers ones the navigation system reports reachable.
        /// </summary>
        public static void SearchReachable(Character.Character actor, UnitType[] unitTypes, EffectTargetType targetType, Metadata.ObjectData nearestTarget)
        {
            if(nearestTarget == null )
                return; ;

            _currentActor = actor;
            _targetType = targetType;

            _s_tempResult.Clear();

            _condition = null;
            Singleton<StageUnitManager>.Instance.IterateCharacter(unitTypes, _CheckActiveAndConditionFunc);

            var result = GetNearestTarget(actor, _s_tempResult, true);

            nearestTarget.Clear();
            Singleton<StageUnitManager>.Instance.GetObjectData(result, nearestTarget);


            _currentActor = null;
            _s_tempResult.Clear();
        }
        #endregion

        #region Internal

        /// <summary>
        /// IterateCharacter callback. The current actor itself is never added. Other characters
        /// must be non-null, active and targetable, belong to a camp matching _targetType relative
        /// to the actor, and pass _condition when one is set. It returns true in every case, so
        /// results come only through _s_tempResult.
        /// </summary>
        public static bool _CheckActiveAndCondition(Character.Character character)
        {
            if (_currentActor == character)
                return true;
            if (character != null && character.IsActive() && character.Targetable)
            {
                if (CALTAVIA.Fight.EffectData.IsTarget(_targetType, _currentActor.Camp, character.Camp))
                    if (_condition == null || _condition(character))
                        _s_tempResult.Add(character);
            }
            return true;
        }
        /// <summary>
        /// Strict less-than against the squared radius, so a character exactly at the distance is
        /// excluded.
        /// </summary>
        public static bool _CheckInDistance(Character.Character obj)
        { return (_currentActor.Position - obj.Position).sqrMagnitude < _sqrDistance; }
        public static bool _CheckInView(Character.Character obj)
        { return ActionHelper.CheckInViewField(_currentActor, obj); }

        #endregion

        #region Sorting
        /// <summary>
        /// Returns the candidate with the smallest squared distance, or null for a null actor or
        /// list. For a hero actor, breakable NPCs are also skipped when the last processed
        /// candidate was not one. Both branches apply the same shadow rule as GetFilterResult.
        /// </summary>
        public static Character.Character GetNearestTarget(Character.Character actor, IList<Character.Character> objects, bool checkReachabale = false)
        {
            if (actor == null || objects == null)
                return null;
            float minDis = float.MaxValue;

            Character.Character nearstTarget = null;

            bool addedShadow = false;

            if (actor is Character.Hero)
            {
                // 玩家寻找最近的，会有特殊处理，
                // 边框上有其他阵营的妖侍会被忽略
                bool hasEnemy = false;
                for (int i = 0; i < objects.Count; ++i)
                {
                    Character.Character character = objects[i];
                    if (character.IsShadow && addedShadow)
                        continue;

                    addedShadow = !character.IsShadow && !actor.AISearchForShadowUnit;

                    var npc = character as Character.NPC;
                    var isAvatar = npc != null && npc.IsBreakable();
                    // Example: [enemy, breakable NPC, breakable NPC] skips both NPCs after the
                    // enemy, while [breakable NPC, enemy] keeps both.
                    if (isAvatar && hasEnemy)
                        continue;

                    hasEnemy = !isAvatar;


                    float distance = _GetSqrDistance(actor.GetSimpleTransform(), character.GetSimpleTransform());

                    if (distance < minDis)
                    {
                        // Reachability is queried only for a candidate that would beat the current
                        // best.
                        if (checkReachabale == false || Singleton<CALTAVIA.FFFight.NavigationMan>.Instance.IsReachable(actor.Position, character.Position))
                        {
                            minDis = distance;
                            nearstTarget = character;
                        }
                    }
                }
            }
            else
            {
                // 其他人寻找最近的只要
                // 距离最短 就可以
                for (int i = 0; i < objects.Count; ++i)
                {
                    Character.Character character = objects[i];
                    if (character.IsShadow && addedShadow)
                        continue;

                    addedShadow = !character.IsShadow && !actor.AISearchForShadowUnit;

                    float distance = _GetSqrDistance(actor.GetSimpleTransform(), character.GetSimpleTransform());

                    if (distance < minDis)
                    {
                        if (checkReachabale == false || Singleton<CALTAVIA.FFFight.NavigationMan>.Instance.IsReachable(actor.Position, character.Position))
                        {
                            minDis = distance;
                            nearstTarget = character;
                        }
                    }
                }
            }
            // If reachability was required and no candidate passed, the search repeats without it,
            // so a non-empty list still yields its nearest processed candidate.
            if (nearstTarget == null && objects.Count > 0 && checkReachabale)
            {
                return GetNearestTarget(actor, objects, false);
            }
            return nearstTarget;
        }


        /// <summary>
        /// Squared distance is enough for these comparisons, because squaring keeps the order of
        /// non-negative distances.
        /// </summary>
        static float _GetSqrDistance(ITransformObject actor, ITransformObject target)
        {
            FFVector3 actorPos = actor.GetPosition();
            FFVector3 targetPos = target.GetPosition();
            float sqrMagnitude = (targetPos - actorPos).sqrMagnitude;

            return sqrMagnitude;

        }


        /// <summary>
        /// Keeps every candidate tied at the lowest Hatred and removes the rest. For hatreds [5, 2,
        /// 2, 7] the two entries with 2 remain; an empty list stays empty.
        /// </summary>
        void _GetMinimumHatredCharacter()
        {
            int hatred = int.MaxValue;
            for (int i = 0; i < _s_tempResult.Count; ++i)
            {
                if (_s_tempResult[i].Hatred < hatred)
                {
                    hatred = _s_tempResult[i].Hatred;
                }
            }
            for (int i = _s_tempResult.Count - 1; i >= 0; --i)
            {
                if (_s_tempResult[i].Hatred != hatred)
                    _s_tempResult.RemoveAt(i);
            }
        }

        /// <summary>
        /// Mirror of the minimum filter, keeping all entries tied at the highest Hatred.
        /// </summary>
        void _GetMaximumHatredCharacter()
        {
            int hatred = int.MinValue;
            for (int i = 0; i < _s_tempResult.Count; ++i)
            {
                if (_s_tempResult[i].Hatred > hatred)
                {
                    hatred = _s_tempResult[i].Hatred;
                }
            }
            for (int i = _s_tempResult.Count - 1; i >= 0; --i)
            {
                if (_s_tempResult[i].Hatred != hatred)
                    _s_tempResult.RemoveAt(i);
            }
        }

        #endregion

    }
}
