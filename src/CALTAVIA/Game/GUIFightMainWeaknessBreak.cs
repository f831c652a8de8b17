/*
 * Shows a marker for each weak point during a fight, driven by stage events. Init subscribes to
 * the start, damage, break and end events and builds a pool of clones of the hidden goWeakness
 * template. A start event allocates a marker and binds it to the unit; the other events find that
 * marker by unit and change its state. Tick advances every allocated marker and returns those that
 * report Disable to the pool. Destroy unsubscribes, empties and releases the pool, and resets the
 * camera's invert and negative color effects.
 */
using UnityEngine;
using System.Collections.Generic;
using CALTAVIA.Fight;
using Client;
using Client.StageUnits;
using CALTAVIA.Unity;
using Unity = CALTAVIA.Unity;
using Unique;
using Unique.Cameras;
using Metadata;

namespace CALTAVIA.Game
{
    public class GUIFightMainWeaknessBreak : MonoBehaviour
    {
        public GameObject                   goWeakness;

        private GameObjectPool              _goPool;

        /// <summary>
        /// Markers waiting to go back to the pool once the current Tick's scan is done.
        /// </summary>
        private List<GameObject>            _recycleList = new List<GameObject>();

        public void Init()
        {
            Singleton<StageEventManager>.Instance.SubscribeEvent(StageEventType.WeaknessStart, _OnWeaknessStart);
            Singleton<StageEventManager>.Instance.SubscribeEvent(StageEventType.WeaknessDamage, _OnWeaknessDamage);
            Singleton<StageEventManager>.Instance.SubscribeEvent(StageEventType.WeaknessBreak, _OnWeaknessBreak);
            Singleton<StageEventManager>.Instance.SubscribeEvent(StageEventType.WeaknessEnd, _OnWeaknessEnd);

            // The template is hidden before the pool is built from it.
            goWeakness.SetActiveEx(false);
            _goPool = new GameObjectPool(goWeakness);

            _goPool.OnClone += _CloneCallback;
        }

        public void Tick()
        {
            List<GameObject> pool = _goPool.Busy;

            for (int i = 0; i < pool.Count; ++i)
            {
                GameObject go = pool[i];
                GUIFightMainWeaknessPoint point = go.GetComponent<GUIFightMainWeaknessPoint>();
                if (point.Tick() == WeaknessPointState.Disable)
                    _Recycle(point);
            }

            // Deallocation waits until after the scan, so the pool is not changed while its Busy
            // list is being walked.
            while (_recycleList.Count > 0)
            {
                _goPool.Dealloc(_recycleList[0]);
                _recycleList.RemoveAt(0);
            }
        }

        public void Destroy()
        {
            Singleton<StageEventManager>.Instance.UnsubscribeEvent(StageEventType.WeaknessStart, _OnWeaknessStart);
            Singleton<StageEventManager>.Instance.UnsubscribeEvent(StageEventType.WeaknessDamage, _OnWeaknessDamage);
            Singleton<StageEventManager>.Instance.UnsubscribeEvent(StageEventType.WeaknessBreak, _OnWeaknessBreak);
            Singleton<StageEventManager>.Instance.UnsubscribeEvent(StageEventType.WeaknessEnd, _OnWeaknessEnd);

            if (_goPool != null)
            {
                _goPool.OnClone -= _CloneCallback;

                _goPool.DeallocAll();
                _goPool.Release();
            }
            _recycleList.Clear();

            SmartCamera.Instance.ResetInvertColor();
            SmartCamera.Instance.ResetNegativeColor();
        }

        public GameObject GetActiveWeaknessPoint()
        {
            List<GameObject> pool = _goPool.Busy;
            // The first allocated marker, in Busy list order.
            return pool.GetItemEx(0);
        }

        private void _Recycle(GUIFightMainWeaknessPoint point)
        {
            // The marker is destroyed at once; its object goes back to the pool later in Tick.
            point.Destroy();
            _recycleList.Add(point.gameObject);
        }

        private GUIFightMainWeaknessPoint _FindByStageUnit(Unique.StageUnits.StageUnit unit)
        {
            List<GameObject> pool = _goPool.Busy;

            for (int i = 0; i < pool.Count; ++i)
            {
                GameObject go = pool[i];

                GUIFightMainWeaknessPoint point = go.GetComponent<GUIFightMainWeaknessPoint>();
                // Matches by reference and returns the first marker bound to the unit, or null if
                // none is.
                if (point != null)
                    if (point.unit == unit) return point;
            }

            return null;
        }

        #region Stage 事件

        private void _OnWeaknessStart(StageEvent e)
        {
            WeaknessStartEvent we = e as WeaknessStartEvent;
            if (we == null || we.weakUnit == null)
                return;

            // Only battle stage units get a marker.
            BattleStageUnit unit = we.weakUnit as BattleStageUnit;
            if(unit == null)
                return;

            GameObject go = _goPool.Alloc();
            GUIFightMainWeaknessPoint point = go.GetComponent<GUIFightMainWeaknessPoint>();
            if (point != null)
                point.Init(unit);
        }

        private void _OnWeaknessDamage(StageEvent e)
        {
            WeaknessDamageEvent de = e as WeaknessDamageEvent;
            if(de == null || de.weakUnit == null) 
                return;

            GUIFightMainWeaknessPoint point = _FindByStageUnit(de.weakUnit);
            if (point == null) 
                return;

            // Damage applies only to a marker that is Working or already DamageShaking; markers in
            // any other state keep it.
            if (point.state == WeaknessPointState.Working || point.state == WeaknessPointState.DamageShaking)
            {
                point.state = WeaknessPointState.Damage;
            }
        }

        private void _OnWeaknessBreak(StageEvent e)
        {
            WeaknessBreakEvent be = e as WeaknessBreakEvent;
            if (be == null || be.weakUnit == null) 
                return;

            GUIFightMainWeaknessPoint point = _FindByStageUnit(be.weakUnit);
            if (point == null) 
                return;

            // Break, like End below, is set whatever the marker's current state.
            point.state = WeaknessPointState.Break;
        }

        private void _OnWeaknessEnd(StageEvent e)
        {
            WeaknessEndEvent ee = e as WeaknessEndEvent;
            if (ee == null || ee.weakUnit == null) 
                return;

            GUIFightMainWeaknessPoint point = _FindByStageUnit(ee.weakUnit);
            if (point == null) 
                return;

            point.state = WeaknessPointState.End;
        }

        #endregion

        private void _CloneCallback(GameObject go)
        {
            // Passing false keeps the clone's local position, rotation and scale under this
            // object.
            go.transform.SetParent(gameObject.transform, false);
        }
    }
}
