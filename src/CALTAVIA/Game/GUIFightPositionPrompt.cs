/*
 * Shows progress along the stage's indicator path for the interception play mode. Init builds an
 * icon pool from the boss template, measures the progress sprite and hides the panel. Each Tick
 * retries BossTick until the interception monster named in the stage template exists as a
 * BattleStageUnit. Once it does, its total path length is recorded, it gets an icon and the panel
 * appears. Tick then places each live unit's icon by the fraction of path covered and sets the
 * slider to the largest fraction, and Destroy returns the icons and releases the pool.
 */
using CALTAVIA.Fight;
using CALTAVIA.FFFight;
using CALTAVIA.Unity;
using Metadata;
using System.Collections.Generic;
using Unique;
using UnityEngine;

namespace CALTAVIA.Game
{
    /// <summary>
    /// 追击模式
    /// </summary>
    public class GUIFightPositionPrompt : GUIFightModeBase
    {
        public UISprite spProgress;

        public UIProgressBar sldProgprss;

        public GameObject boss;

        private GameObjectPool _bossGo = null;

        private bool isBossInited = false;

        private List<ChaseIconData> _iconList = new List<ChaseIconData>();

        /// <summary>
        /// Pairs a tracked unit with the icon pooled for it.
        /// </summary>
        private class ChaseIconData
        {
            public GameObject go;
            public Client.StageUnits.BattleStageUnit unit;
        }

        /// <summary>
        /// The bar's start in local x (the sprite's x minus its scaled width) and the bar's scaled
        /// width; both are set in Init.
        /// </summary>
        private float _progressBegin = 0f;
        private float _progressLength = 0f;

        // 下标光标所在位置距离终点的距离
        private List<float> _indicatorDistanceToDest = new List<float>();
        /// <summary>
        /// Total path length from the boss's position when it was found, through every indicator
        /// point; this is the denominator of each icon's progress.
        /// </summary>
        private float _distance;

        public void BossTick()
        {
            if (isBossInited == false)
            {
                var template = StageManager.Instance.CurrentStageTemplate;
                if (template.playModeMeta == null || template.playModeMeta.interception == null)
                {
                    LogMan.WarningOnce("Stage:{0} don't include playModeMeta!", template.id);
                    return;
                }

                var unit = Unique.StageUnits.StageUnitManager.Instance.GetStageUnit(Unique.StageUnits.UnitType.UnitTypeMonster, template.playModeMeta.interception.interceptId);
                var bossUnit = unit as Client.StageUnits.BattleStageUnit;
                if (bossUnit != null)
                {
                    _distance = _getIndicatorDistance(bossUnit.GetPosition());
                    _addUnit(bossUnit);
                    isBossInited = true;

                    this.gameObject.SetActiveEx(true);
                }
            }
        }

        public override void Init()
        {
            base.Init();

            isBossInited = false;

            boss.SetActiveEx(false);

            if (boss != null)
            {
                _bossGo = new GameObjectPool(boss);
                _bossGo.OnClone += _cloneCallback;
            }

            // Example: a sprite 200 wide at scale 1.5, sitting at local x 100, gives a length of
            // 300 and a begin of -200.
            _progressLength = spProgress.width * spProgress.transform.localScale.x;
            _progressBegin = spProgress.transform.localPosition.x - _progressLength;

            this.gameObject.SetActiveEx(false);
        }

        public override void Tick()
        {
            // 拦截npc不是必定进入战斗的npc，等npc进入战斗后再添加
            if(CALTAVIA.Fight.StageManager.Instance.CurrentStageTemplate != null && CALTAVIA.Fight.StageManager.Instance.CurrentStageTemplate.playMode == StagePlayMode.Interception)
                BossTick();

            // 计算最大值
            float maxRate = 0f;

            // Icons of inactive or missing units keep their last position and do not count toward
            // maxRate.
            for (int i = 0; i < _iconList.Count; ++i)
            {
                var iconData = _iconList[i];
                var unit = iconData.unit;
                var go = iconData.go;
                if (unit != null && unit.Character != null && unit.Character.IsActive() && go != null)
                {

                    float currentDistance = _getDistanceToIndicatorDest(unit.GetPosition(), unit.Character.TargetIndicatorIndex);
                    // Rate is the fraction covered: with _distance 1000 and 250 still to go, it is
                    // 0.75, which places the icon at begin + 0.75 × length, plus 0.05. A zero
                    // total path counts as complete.
                    float rate = (_distance.IsZero()) ? 1f : (1f - currentDistance / _distance);
                    var pos = go.transform.localPosition;
                    pos.x = _progressBegin + _progressLength * rate + 0.05f;
                    go.transform.localPosition = pos;

                    if (maxRate < rate)
                        maxRate = rate;
                }
            }

            sldProgprss.value = maxRate;
        }        

        public override void Destroy()
        {
            base.Destroy();

            _iconList.Clear();

            // Icons go back to the pool before it is released.
            _bossGo.DeallocAll();
            _bossGo.Release();
            _bossGo.OnClone -= _cloneCallback;
        }

        private void _cloneCallback(GameObject go)
        {
            go.transform.SetParent(this.gameObject.transform, false);
        }

        private void _addUnit(Client.StageUnits.BattleStageUnit unit)
        {
            if(null == unit) return;
            ChaseIconData data = new ChaseIconData();
            data.unit = unit;
            data.go = _bossGo.Alloc();
            _iconList.Add(data);
        }

        private void _removeUnit(Client.StageUnits.BattleStageUnit unit)
        {
            for (int i = 0; i < _iconList.Count; ++i)
            {
                var element = _iconList[i];
                if (element.unit == unit)
                {
                    _bossGo.Dealloc(element.go);
                    _iconList.Remove(element);
                    return;
                }
            }
        }

        #region 计算指引距离

        /// <summary>
        /// Sums path distances leg by leg, from the start position to the first indicator point and
        /// then between consecutive points. The second loop turns each entry into the remaining
        /// distance from that point to the last one. Example: legs of 10, 20 and 30 give a total of
        /// 60 and entries of 50, 30 and 0.
        /// </summary>
        private float _getIndicatorDistance(Vector3 from)
        {
            float result = 0f;
            _indicatorDistanceToDest.Clear();
            var arr = StageManager.Instance.CurrentStageTemplate.Indicator;
            if (arr != null)
            {
                NavigationMan man = Singleton<NavigationMan>.Instance;

                Vector3 currentPostion = from;
                for(int i =0; i < arr.Length; ++i)
                {
                    float distance = man.GetPathDistance(currentPostion, arr[i].position);
                    // Appends to the list cleared at the start of this call.
                    _indicatorDistanceToDest.Add(distance);
                    result += distance;
                    currentPostion = arr[i].position;
                }

                // distance美术之前指剩余距离, 目前指走过的距离
                float sum = result;
                for (int i = 0; i <_indicatorDistanceToDest.Count; ++i)
                {
                    _indicatorDistanceToDest[i] = sum - _indicatorDistanceToDest[i];
                    sum = _indicatorDistanceToDest[i];
                }
            }
            return result;
        }

        /// <summary>
        /// Remaining path for a unit heading to indicator currentIndex: the direct path to that
        /// point plus the stored remainder beyond it. With remainders 50, 30 and 0, a unit 5 away
        /// from point 1 gets 35. An index past the end gives 0, so its rate becomes 1. This relies
        /// on _indicatorDistanceToDest having been filled by _getIndicatorDistance.
        /// </summary>
        private float _getDistanceToIndicatorDest(Vector3 pos, int currentIndex)
        {
            float result = 0f;
            var arr = StageManager.Instance.CurrentStageTemplate.Indicator;
            if (arr != null && currentIndex < arr.Length)
            {
                result += Singleton<NavigationMan>.Instance.GetPathDistance(pos, arr[currentIndex].position);
                result += _indicatorDistanceToDest[currentIndex];
            }
            return result;
        }

        #endregion
    }
}
