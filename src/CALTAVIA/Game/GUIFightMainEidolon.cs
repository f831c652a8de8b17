/*
 * Shows the host player's eidolon power points and, while the host's eidolon is summoned, a life
 * bar with fire effects in place of the point count. _OnMonsterSpawn, subscribed in Init, picks up
 * the host's eidolon. Tick then drains the bar by its life ratio and, once the ratio is no longer
 * positive, restores the count display and forgets the eidolon.
 */
using UnityEngine;

using Client;
using Client.Character;
using Client.StageUnits;
using CALTAVIA.Unity;
using CALTAVIA.Fight;

namespace CALTAVIA.Game
{
    public class GUIFightMainEidolon : MonoBehaviour
    {
        /// <summary>
        /// Set by _OnMonsterSpawn and cleared by Tick when its life ratio is no longer positive.
        /// </summary>
        SummonedMonster _hostEidolon = null;

        /// <summary>
        /// Number of fire-effect segments; Init replaces it with Player.MaxEidolonPower.
        /// </summary>
        int _maxCount = 5;

        public UnityEngine.GameObject goBarDecreaseEffect;
        public UnityEngine.GameObject[] goBarFireEffect;
        public UITransformStatus eidolonPowerPointCount;
        public UnityEngine.GameObject[] eidolonPowerPoint;
        public UISprite sldEidolonCD;
        public UnityEngine.GameObject goEidolonCD;

        public void Init()
        {
            _hostEidolon = null;
            _maxCount = Player.MaxEidolonPower;
            eidolonPowerPointCount.SetStatus(_maxCount.ToString(), true);

            if (goBarFireEffect != null)
            {
                for (int i = 0; i < goBarFireEffect.Length; i++)
                {
                    goBarFireEffect[i].SetActiveEx(false);
                }
            }

            goEidolonCD.SetActiveEx(false);

            Singleton<StageEventManager>.Instance.SubscribeEvent(Metadata.StageEventType.MonsterSpawn, _OnMonsterSpawn);
        }

        public void Destroy()
        {
            Singleton<StageEventManager>.Instance.UnsubscribeEvent(Metadata.StageEventType.MonsterSpawn, _OnMonsterSpawn);
        }

        public void Tick()
        {
            var hostPlayer = PlayerManager.Instance.GetHostPlayer();
            int pow = 0;
            // Point i is lit while EidolonPower exceeds i. Example: power 3 lights points 0, 1 and
            // 2.
            while (pow < eidolonPowerPoint.Length)
            {
                eidolonPowerPoint[pow].SetActiveEx(hostPlayer.EidolonPower > pow);
                pow++;
            }

            if (_hostEidolon != null && _hostEidolon.GetLifeRadio() > 0)
            {
                float radio = _hostEidolon.GetLifeRadio();
                float effectMaxBarWidthDelta = 1.0F / _maxCount;

                // The decrease effect sits at −ratio × bar width, following the filled end of the
                // bar.
                goBarDecreaseEffect.transform.localPosition = new Vector3(-radio * sldEidolonCD.width, 0, 0);
                sldEidolonCD.fillAmount = radio;

                // Each segment's effect goes off once the ratio falls below 1 − i/_maxCount, and
                // none are turned back on here. Example with 5 segments at ratio 0.7: i = 0 (below
                // 1.0) and i = 1 (below 0.8) go off, while i = 2 (threshold 0.6) stays on.
                for (int i = 0; i < _maxCount; ++i)
                {
                    if (radio < 1.0f - i * effectMaxBarWidthDelta)
                    {
                        _SetFireEffectEnable(false, i);
                    }
                }
            }
            else if (_hostEidolon != null)
            {
                // The eidolon is still referenced but its life ratio is zero or below, so the
                // count display returns and the reference is dropped.
                eidolonPowerPointCount.gameObject.SetActiveEx(true);
                _hostEidolon = null;
                goEidolonCD.SetActiveEx(false);
            }
        }

        private void _OnMonsterSpawn(Client.StageEvent e)
        {
            MonsterSpawnEvent evt = e as MonsterSpawnEvent;
            if (evt != null && evt.monster != null)
            {
                var summonMonster = evt.monster as SummonedMonster;
                // Only eidolons that display their effective time are tracked, and only when the
                // absolute value of MasterID equals the host avatar's ID.
                if (summonMonster != null && summonMonster.IsEidolon() && summonMonster.DisplayEidolonEffectiveTime)
                {
                    var hostMonster = PlayerManager.Instance.GetHostPlayer();
                    if (Mathf.Abs(summonMonster.MasterID) == hostMonster.Avatar.ID)
                    {
                        _hostEidolon = summonMonster;
                        eidolonPowerPointCount.gameObject.SetActiveEx(false);
                        goEidolonCD.SetActiveEx(true);
                        sldEidolonCD.SetActiveEx(true);
                        _SetFireEffectEnable(true);
                    }
                }
            }
        }

        /// <summary>
        /// An index of −1 sets every segment up to _maxCount; any other index sets one effect and
        /// is skipped when out of range.
        /// </summary>
        private void _SetFireEffectEnable(bool enable, int index = -1)
        {
            if (goBarFireEffect != null)
            {
                if (index == -1)
                {
                    for (int i = 0; i < _maxCount; ++i)
                    {
                        goBarFireEffect[i].SetActiveEx(enable);
                    }
                }
                else
                {
                    if (index >= 0 && goBarFireEffect.Length > index)
                    {
                        goBarFireEffect[index].SetActiveEx(enable);
                    }
                }
            }
        }
    }
}
