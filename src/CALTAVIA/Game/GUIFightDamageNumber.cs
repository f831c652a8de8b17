/*
 * Turns damage, heal, resist, shield-absorb and life-steal events into floating number objects.
 * SetDamage picks the target character and text for each event type. The actor types then choose
 * one of four template sets, and the event flags pick one template within the set.
 * CloneNumberObject copies the chosen template under goDamageRoot, reusing a pooled copy when one
 * exists, and hands the text and target to its GUIFightDamageNumberObject. Finished copies come
 * back through Recycle, which pools them by name, and Clear destroys every pooled copy.
 */
using System.Collections.Generic;
using UnityEngine;
using Client;
using Client.StageUnits;
using Client.Character;
using CALTAVIA.Unity;
using CALTAVIA.Fight;
using Unique;
using Unique.StageUnits;

namespace CALTAVIA.Game
{
    public class GUIFightDamageNumber : MonoBehaviour
    {
        /// <summary>
        /// Pools of inactive copies keyed by template name; CloneNumberObject renames each copy to
        /// its template's name so recycled copies land in the right stack.
        /// </summary>
        private Dictionary<string, Stack<GameObject>> pools = new Dictionary<string, Stack<GameObject>>();
        public GameObject goDamageRoot;

        public GUIFightDamageNumberDetail currentHero;
        public GUIFightDamageNumberDetail partner;
        public GUIFightDamageNumberDetail eidolon;
        public GUIFightDamageNumberDetail monster;

        /// <summary>
        /// The template sets live under this object, so they are hidden and only their clones are
        /// shown.
        /// </summary>
        public void Init()
        {
            gameObject.SetActiveEx(false);
            NGUITools.SetActiveChildren(gameObject, false);
        }

        /// <summary>
        /// Destroys only pooled, inactive copies; copies currently on screen are not tracked here.
        /// </summary>
        public void Clear()
        {
            var iter = pools.GetEnumerator();
            while (iter.MoveNext())
            {
                var stack = iter.Current.Value;
                while (stack.Count > 0)
                {
                    GameObject ngo = stack.Pop();
                    ngo.DestroyEx();
                }
            }
            pools.Clear();
        }

        /// <summary>
        /// A name never seen before gets a new stack; the copy is deactivated but keeps its parent
        /// under goDamageRoot.
        /// </summary>
        public void Recycle(GameObject go)
        {
            if (!pools.ContainsKey(go.name))
            {
                pools.Add(go.name, new Stack<GameObject>());
            }

            Stack<GameObject> stack = pools[go.name];
            go.SetActiveEx(false);
            stack.Push(go);
        }


        /// <summary>
        /// Returns null when the event is hidden, of an unhandled type, or when no template or
        /// number component is found.
        /// </summary>
        public GUIFightDamageNumberObject SetDamage(StageEvent stageEvent, GUIFightDynamicInfo.ActorType caster, GUIFightDynamicInfo.ActorType receiver)
        {
            // Only damage events set the weakness flag, from the receiving character; every other
            // event passes false.
            bool iseak = false;
            if (stageEvent.type == Metadata.StageEventType.Damage)
            {
                DamageEvent damageEvent = stageEvent as DamageEvent;

                if (damageEvent == null || !damageEvent.damage.IsShow)
                    return null;

                BattleStageUnit stageUnit = GetStageUnit(damageEvent.damage.ReceiverID);
                if (stageUnit != null && stageUnit.Character != null)
                {
                    iseak = stageUnit.Character.IsWeakness();
                }
                Character character = GetTarget(damageEvent.damage.ReceiverID);
                return _ShowDamageNum(character, true, damageEvent.damage.Block, damageEvent.damage.Critical, iseak, damageEvent.damage.Damage.ToString(), caster, receiver);

            }
            else if (stageEvent.type == Metadata.StageEventType.Heal)
            {
                HealEvent healEvent = stageEvent as HealEvent;
                if (healEvent == null || !healEvent.heal.IsShow)
                    return null;

                var hp = healEvent.heal.Heal;
                // Heals are prefixed with "+", e.g. 250 shows as "+250".
                string text = "+" + hp.ToString();
                Character character = GetTarget(healEvent.heal.ReceiverID);
                return _ShowDamageNum(character, false, false, healEvent.heal.Critical, iseak, text, caster, receiver);
            }
            else if (stageEvent.type == Metadata.StageEventType.Resist)
            {
                ResistEvent resistEvent = stageEvent as ResistEvent;
                Character character = GetTarget(resistEvent.ReceiverID);
                // The resist text comes from a localized key chosen by damage attribute or control
                // type.
                return _ShowResist(character, Locale.L(_GetResistEventDesp(resistEvent)), caster, receiver);
            }
            else if (stageEvent.type == Metadata.StageEventType.SuckDamage)
            {
                SuckDamageEvent suckDamageEvent = stageEvent as SuckDamageEvent;
                // Absorbed damage is rounded up, e.g. 12.2 shows as 13, and uses the damage styles
                // without block or critical.
                string text = Mathf.CeilToInt(suckDamageEvent.damage).ToString();
                Character character = GetTarget(suckDamageEvent.ReceiverID);
                return _ShowDamageNum(character, true, false, false, iseak, text, caster, receiver);
            }
            else if (stageEvent.type == Metadata.StageEventType.Vampirism)
            {
                VampirismEvent vampirismEvent = stageEvent as VampirismEvent;
                string text = Mathf.CeilToInt(vampirismEvent.VampirismValue).ToString();
                // Life steal is shown over the caster, not the receiver, using the heal styles.
                Character character = GetTarget(vampirismEvent.CasterID);
                return _ShowDamageNum(character, false, false, false, iseak, text, caster, receiver);
            }
            return null;
        }

        /// <summary>
        /// Damage resists map by attribute with a generic fallback; control resists with an
        /// unlisted type return an empty key.
        /// </summary>
        private string _GetResistEventDesp(ResistEvent e)
        {
            if (e.IsDamage)
            {
                switch (e.DamageType)
                {
                    case DamageAttribute.ICE:
                        return Config.damagenumber.resistIceDamageText;
                    case DamageAttribute.FIRE:
                        return Config.damagenumber.resistFireDamageText;
                    case DamageAttribute.DEMON:
                        return Config.damagenumber.resistDemonDamageText;
                    case DamageAttribute.NATURE:
                        return Config.damagenumber.resistNatureDamageText;
                    default:
                        return Config.damagenumber.resistDamageText;
                }
            }
            else
            {
                switch (e.ControlType)
                {
                    case ControlType.FREEZE:
                        return Config.damagenumber.resistFreezeText;
                    case ControlType.CONFUSION:
                        return Config.damagenumber.resistConfusionText;
                    case ControlType.DIZZY:
                        return Config.damagenumber.resistDizzyText;
                    case ControlType.ELECTRIFICATION:
                        return Config.damagenumber.resistElectrificationText;
                    case ControlType.FEAR:
                        return Config.damagenumber.resistFearText;
                    case ControlType.STUN:
                        return Config.damagenumber.resistStunText;
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// Shows text supplied by the caller using the resist template.
        /// </summary>
        public GUIFightDamageNumberObject ShowReduce(Character target, string text, GUIFightDynamicInfo.ActorType caster, GUIFightDynamicInfo.ActorType receiver)
        {
            return _ShowResist(target, text, caster, receiver);
        }

        private GUIFightDamageNumberObject _ShowResist(Character target, string text, GUIFightDynamicInfo.ActorType caster, GUIFightDynamicInfo.ActorType receiver)
        {
            // The receiver's set is preferred and the caster's is used when the receiver has no
            // set.
            GUIFightDamageNumberDetail detail = _GetDamageNumberDetail(receiver);
            if (detail == null) detail = _GetDamageNumberDetail(caster);

            GameObject go = detail.resist;
            return CloneNumberObject(go, text, target);
        }

        /// <summary>
        /// Damage taken by a known receiver uses that set's harm or block templates; otherwise the
        /// caster's set gives damage-dealt templates, where block outranks critical, critical
        /// outranks weakness, and only this branch shows weakness. Heals use the receiver's set, or
        /// partner by default.
        /// </summary>
        private GUIFightDamageNumberObject _ShowDamageNum(Character target, bool isDamage, bool isBlock, bool isCritical, bool isWeakness, string text, GUIFightDynamicInfo.ActorType caster, GUIFightDynamicInfo.ActorType receiver)
        {
            GameObject go = null;
            GUIFightDamageNumberDetail detail = _GetDamageNumberDetail(receiver);
            if (!isDamage)
            {
                if (detail == null) detail = partner;
                if (detail != null)
                {
                    if (isCritical)
                    {
                        go = detail.critial_heal;
                    }
                    else
                    {
                        go = detail.heal;
                    }
                }

            }
            else
            {
                if (detail != null)
                {
                    if (isBlock)
                    {
                        go = detail.block;
                    }
                    else
                    {
                        if (isCritical)
                        {
                            go = detail.critial_harm;
                        }
                        else
                        {
                            go = detail.harm;
                        }
                    }
                }
                else
                {
                    detail = _GetDamageNumberDetail(caster);
                    if (detail != null)
                    {
                        if (isBlock)
                        {
                            go = detail.block;
                        }
                        else
                        {
                            if (isCritical)
                            {
                                go = detail.critial_damage;
                            }
                            else
                            {
                                if (isWeakness)
                                {
                                    go = detail.weak;
                                }
                                else
                                {
                                    go = detail.damage;
                                }
                            }
                        }
                    }
                }
            }

            return CloneNumberObject(go, text, target);
        }

        /// <summary>
        /// A pooled copy is reused if its stack is not empty, otherwise the template is cloned.
        /// </summary>
        private GUIFightDamageNumberObject CloneNumberObject(GameObject go, string text, Character target)
        {
            if (go != null)
            {
                GameObject tmpGo = null;
                if (pools.ContainsKey(go.name))
                {
                    Stack<GameObject> stack = pools[go.name];
                    if (stack.Count > 0)
                    {
                        tmpGo = stack.Pop();
                    }
                }

                if (tmpGo == null)
                {
                    tmpGo = GameObject.Instantiate(go);
                }

                // Instantiate gives clones a "(Clone)" name, so the template's name is restored to
                // keep the pool key stable.
                tmpGo.name = go.name;

                tmpGo.SetActiveEx(true);
                // Passing false keeps the template's local position, rotation and scale under the
                // new parent.
                tmpGo.transform.SetParent(goDamageRoot.transform, false);
                // The search includes inactive children; if none is found, null is returned while
                // the copy stays active under the root.
                GUIFightDamageNumberObject gfdno = tmpGo.GetComponentInChildren<GUIFightDamageNumberObject>(true);

                if (gfdno != null)
                {
                    gfdno.SetText(target, text);
                    return gfdno;
                }
            }
            return null;
        }

        /// <summary>
        /// ActorType values not listed map to no set, which sends callers to their fallback.
        /// </summary>
        private GUIFightDamageNumberDetail _GetDamageNumberDetail(GUIFightDynamicInfo.ActorType actorType)
        {
            switch (actorType)
            {
                case GUIFightDynamicInfo.ActorType.Avatar:
                    return currentHero;
                case GUIFightDynamicInfo.ActorType.Partner:
                    return partner;
                case GUIFightDynamicInfo.ActorType.Eidolon:
                    return eidolon;
                case GUIFightDynamicInfo.ActorType.Monster:
                    return monster;
                default:
                    return null;
            }
        }

        private Character GetTarget(int receiveId)
        {
            BattleStageUnit stageUnit = GetStageUnit(receiveId);
            if (stageUnit != null)
            {
                return stageUnit.Character;
            }
            return null;
        }

        private BattleStageUnit GetStageUnit(int characterID)
        {
            return Singleton<StageUnitManager>.Instance.GetStageUnitByCharacterID(characterID) as BattleStageUnit;
        }
    }
}
