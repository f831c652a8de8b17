/*
 * Lists pickup messages on the fight screen: a money pickup queues a message at once, while rage
 * pickups are summed per character and reported as one message after a delay. Init subscribes to
 * loot pickups and Destroy removes the handler. Tick must run every frame to flush rage totals,
 * drop expired messages and redraw the slots in go_infos and labels, which are indexed together.
 */
using CALTAVIA.Fight;
using CALTAVIA.Unity;
using LuaInterface;
using System;
using System.Collections;
using Unique;
using UnityEngine;

using System.Collections.Generic;
using Client;
using Client.Character;

namespace CALTAVIA.Game
{
    public class GUIFightMainInfo : MonoBehaviour
    {
        public GameObject[] go_infos;
        public UILabel[] labels;

        /// <summary>
        /// Clear sets time to float.MaxValue so the elapsed-time test in _UpdateRageInfo stays
        /// false until the next rage pickup sets a real time.
        /// </summary>
        class RageInfo
        {
            public long totalRage;
            public float time;

            public void Clear()
            {
                time = float.MaxValue;
                totalRage = 0;
            }
        };

        struct InfoData
        {
            public string text;
            /// <summary>
            /// Stage time after which the message is removed, set 3 units after it is queued.
            /// </summary>
            public float disappearTime;
        };

        Dictionary<int,RageInfo> _rageStatistics = new Dictionary<int, RageInfo>();
        Queue<InfoData> _infos = new Queue<InfoData>();
        /// <summary>
        /// Set whenever the queue changes, so Tick redraws the slots only then.
        /// </summary>
        bool _changed = false;
        float _showRageInterval = Config.fight.loot.dropRageDelayTime;

        public void Init()
        {
            StageEventManager.Instance.SubscribeEvent(Metadata.StageEventType.PickupLoot, _OnPickupLoot);
        }

        public void Destroy()
        {
            StageEventManager.Instance.UnsubscribeEvent(Metadata.StageEventType.PickupLoot, _OnPickupLoot);
        }

        void _OnPickupLoot(StageEvent e)
        {
            var data = e as PickupLootEvent;
            if (data.Info.isRage)
            {
                int charId = data.Owner.ID;
                RageInfo rageData = null;
                _rageStatistics.TryGetValue(charId, out rageData);
                if (rageData == null)
                {
                    rageData = new RageInfo();
                    _rageStatistics.Add(charId, rageData);
                }

                // Only the first pickup of a batch sets the time, so one message appears
                // dropRageDelayTime after it and covers all rage gained in between.
                if (rageData.totalRage == 0)
                    rageData.time = StageManager.Instance.time;
                rageData.totalRage += data.Count;
            }
            else
            {
                _infos.Enqueue(new InfoData()
                {
                    text = string.Format(Locale.L("ui.battle.pickupmoney"), data.Count),
                    disappearTime = StageManager.Instance.time + 3f
                });
            }

            // Keeps the queue no longer than the slot count by dropping the oldest message.
            if (_infos.Count > go_infos.Length)
                _infos.Dequeue();

            _changed = true;
        }

        public void Tick()
        {
            _UpdateRageInfo();

            if (_infos.Count == 0)
                return;
            
            // 先把已过期的info头部弹掉
            while (_infos.Count > 0)
            {
                // Every message lives 3 units from when it was queued, so expired ones sit at the
                // head; the length test also trims rage messages added by _UpdateRageInfo.
                if (StageManager.Instance.time > _infos.Peek().disappearTime || _infos.Count > go_infos.Length)
                {
                    _infos.Dequeue();
                    _changed = true;
                }
                else
                    break;
            }

            if (! _changed)
                return;

            _changed = false;

            int last = 0;
            var enumerator = _infos.GetEnumerator();
            while (enumerator.MoveNext())
            {
                go_infos[last].SetActive(true);
                labels[last].text = enumerator.Current.text;

                ++last;
            }

            // Hides the slots past the message count, e.g. with 2 messages and 4 slots, slots 2
            // and 3 are hidden.
            for (int i = _infos.Count; i < go_infos.Length; ++i)
            {
                go_infos[i].SetActive(false);
            }
        }

        /// <summary>
        /// For each character whose first rage pickup is older than _showRageInterval, queues one
        /// message with the summed rage (when the hero exists) and clears the batch.
        /// </summary>
        void _UpdateRageInfo()
        {
            var enumerator = _rageStatistics.GetEnumerator();
            while (enumerator.MoveNext())
            {
                if (StageManager.Instance.time - enumerator.Current.Value.time > _showRageInterval)
                {
                    Hero hero  = HeroManager.Instance.GetHero(enumerator.Current.Key);
                    if (hero != null)
                    {
                        _infos.Enqueue(new InfoData()
                        {
                            text = string.Format(Locale.L("ui.battle.pickuprage"), hero.GetCharacterData().Name, enumerator.Current.Value.totalRage),
                            disappearTime = StageManager.Instance.time + 3f
                        });
                    }

                    enumerator.Current.Value.Clear();
                }
            }
        }
    }
}
