/*
 * Shows a buff-status gauge on the fight screen for one or two characters, picking one of five
 * widget layouts from the type each character's buff processor reports. Targets live in a static
 * list, so the static setters can choose them without an instance; their reset flag makes the next
 * Tick clear all widgets. Each Tick walks the targets. A target not yet shown is displayed once
 * its processor reports a status. A shown target has its slider refreshed, or is hidden when its
 * character is inactive or the status has ended. Showing and hiding each fire a stage event
 * carrying the character and the type.
 */
using System.Collections.Generic;
using CALTAVIA.Fight;
using UnityEngine;
using CALTAVIA.Unity;
using Unique;
using Client;
using Client.Character;

namespace CALTAVIA.Game
{
    public class GUIFightMainBuffStatus : MonoBehaviour
    {
        /// <summary>
        /// Layout for type 1. buffEffect1 is the full-gauge effect, and _SetBuffStatusValue toggles
        /// it for every type.
        /// </summary>
        public UnityEngine.GameObject go1;
        public UILabel buffStatusName1;
        public UISlider buffStatusType1;
        public UnityEngine.GameObject buffEffect1;

        public UnityEngine.GameObject go2;
        public UILabel buffStatusName2;
        public UISlider buffStatusType2;

        public UnityEngine.GameObject go3;
        public UILabel buffStatusName3;
        public UISlider buffStatusType3;

        /// <summary>
        /// Type 4 is split into halves: target index 0 uses the left half and index 1 the right,
        /// matching the two-target setter.
        /// </summary>
        public UnityEngine.GameObject go4;
        public UnityEngine.GameObject go4_left;
        public UILabel buffStatusName4_left;
        public UISlider buffStatusType4_left;
        public UnityEngine.GameObject go4_right;
        public UILabel buffStatusName4_right;
        public UISlider buffStatusType4_right;

        public UnityEngine.GameObject go5;
        public UISprite buffStatus5Icon;
        public UISlider buffStatus5Sld;
        public UILabel buffStatus5Desc;

        /// <summary>
        /// Buff id looked up in the processor's Buffs to get the type-5 stack count.
        /// </summary>
        private const int type_5_buff_type = 5888;

        /// <summary>
        /// Per-target display record. isShow tells _UpdateBuffState whether to show the target or
        /// refresh it, and type holds the layout chosen at show time so that refresh and hide use
        /// the same widgets.
        /// </summary>
        private class UIBuffStatusStruct
        {
            public UIBuffStatusStruct(Character character)
            {
                this.character = character;
                this.isShow = false;
                this.type = 0;
            }
            public Character character;
            public bool isShow;
            public int type;
        }

        /// <summary>
        /// Static, so it can be called without an instance; the widgets are cleared on the next
        /// Tick through the reset flag rather than here.
        /// </summary>
        public static void SetTargetStatic(Character target)
        {
            _targets.Clear();
            _targets.Add(new UIBuffStatusStruct(target));
            reset = true;
        }

        /// <summary>
        /// List order decides the type-4 half: target1 goes left, target2 goes right.
        /// </summary>
        public static void SetTwoTargetStatic(Character target1, Character target2)
        {
            _targets.Clear();
            _targets.Add(new UIBuffStatusStruct(target1));
            _targets.Add(new UIBuffStatusStruct(target2));
            reset = true;
        }

        /// <summary>
        /// Unlike the static setters, this clears the widgets immediately.
        /// </summary>
        public void SetTarget(Character target)
        {
            Reset();
            _targets.Clear();
            _targets.Add(new UIBuffStatusStruct(target));
        }

        public void Init()
        {
            Reset();
        }

        public void Tick()
        {
            this._UpdateBuffState();
        }

        /// <summary>
        /// Also clears the shared static list, so every instance loses its targets.
        /// </summary>
        public void Destroy()
        {
            Reset();
            _targets.Clear();
        }

        /// <summary>
        /// Hides every layout object without changing the target records.
        /// </summary>
        private void Reset()
        {
            go1.SetActiveEx(false);
            go2.SetActiveEx(false);
            go3.SetActiveEx(false);
            go4.SetActiveEx(false);
            go4_left.SetActiveEx(false);
            go4_right.SetActiveEx(false);
            go5.SetActiveEx(false);
        }

        //slow, but reliable
        private void _UpdateBuffState()
        {
            // Consumes the flag from the static setters, clearing old widgets before the new
            // targets are shown.
            if (reset)
            {
                Reset();
                reset = false;
            }

            for (int i = 0; i < _targets.Count; i++)
            {
                // A null character ends the pass for this tick, so later targets are not processed
                // either.
                if (_targets[i].character == null)
                    return;

                if (!_targets[i].isShow)
                {
                    // Until the processor reports a status, nothing is shown and isShow stays
                    // false, so this is retried every tick.
                    _ShowBuffStatus(_targets[i], i);
                }
                else
                {
                    // A shown target is hidden once its character is inactive or its processor no
                    // longer reports a status; otherwise its gauge is refreshed.
                    if (!_targets[i].character.IsActive() || !_targets[i].character.GetBuffProcessor().IsShowBuffStatus())
                    {
                        _HideBuffStatus(_targets[i], i);
                        // Returning here leaves any later targets for the next tick.
                        return;
                    }
                    _UpdateBuffStatusValue(_targets[i], i);
                }
            }
        }

        /// <summary>
        /// Refreshes the slider of the layout stored in target.type. For type 4 the index picks the
        /// half; the other types use one widget whatever the index.
        /// </summary>
        private void _UpdateBuffStatusValue(UIBuffStatusStruct target, int index)
        {
            if (target.type == 4)
            {
                if (index == 0)
                {
                    _SetBuffStatusValue(buffStatusType4_left, target.character);
                }
                if (index == 1)
                {
                    _SetBuffStatusValue(buffStatusType4_right, target.character);
                }
            }
            else if (target.type == 3)
            {
                _SetBuffStatusValue(buffStatusType3, target.character);

            }
            else if (target.type == 2)
            {
                _SetBuffStatusValue(buffStatusType2, target.character);
            }
            else if (target.type == 1)
            {
                _SetBuffStatusValue(buffStatusType1, target.character);
            }
            else if (target.type == 5)
            {
                // Type 5 also shows the stack count of the type_5_buff_type buff, re-read each
                // tick, and hides that line when the buff is absent.
                var buffs = target.character.GetBuffProcessor().Buffs;
                if (buffs.ContainsKey(type_5_buff_type))
                {
                    var buf = buffs[type_5_buff_type];
                    buffStatus5Desc.SetTextEx(Locale.L("ui.fight.buff.status.5", buf.Count));
                    buffStatus5Desc.SetActiveEx(true);
                }
                else
                {
                    buffStatus5Desc.SetActiveEx(false);
                }
                _SetBuffStatusValue(buffStatus5Sld, target.character);
            }
        }

        /// <summary>
        /// Type 4 only zeroes its half's slider and leaves the type-4 objects active; the other
        /// types hide their whole layout.
        /// </summary>
        private void _HideBuffStatus(UIBuffStatusStruct target, int index)
        {
            if (target.type == 4)
            {
                if (index == 0)
                {
                    buffStatusType4_left.value = 0f;
                }
                if (index == 1)
                {
                    buffStatusType4_right.value = 0f;
                }
            }
            else if (target.type == 3)
            {
                go3.SetActiveEx(false);
            }
            else if (target.type == 2)
            {
                go2.SetActiveEx(false);
            }
            else if (target.type == 1)
            {
                go1.SetActiveEx(false);
            }
            else if (target.type == 5)
            {
                go5.SetActiveEx(false);
            }

            // Marking the target unshown lets later ticks show the status again if it returns.
            target.isShow = false;
            Singleton<StageEventManager>.Instance.FireEvent(new BuffStatusHideEvent(target.character, target.type), StageEventManager.Usage.Immediate);
        }

        /// <summary>
        /// Reads the layout type from the processor at show time and stores it in target.type for
        /// later refreshes and the hide.
        /// </summary>
        private void _ShowBuffStatus(UIBuffStatusStruct target, int index)
        {
            if (!target.character.GetBuffProcessor().IsShowBuffStatus())
                return;

            target.type = (int)target.character.GetBuffProcessor().GetBuffStatusType();
            if (target.type == 4)
            {
                go4.SetActiveEx(true);
                if (index == 0)
                {
                    go4_left.SetActiveEx(true);
                    buffStatusName4_left.SetLocalTextEx(target.character.GetBuffProcessor().GetBuffStatusBuffName());
                    _SetBuffStatusValue(buffStatusType4_left, target.character);
                }
                if (index == 1)
                {
                    go4_right.SetActiveEx(true);
                    buffStatusName4_right.SetLocalTextEx(target.character.GetBuffProcessor().GetBuffStatusBuffName());
                    _SetBuffStatusValue(buffStatusType4_right, target.character);
                }
            }
            else if (target.type == 3)
            {
                go3.SetActiveEx(true);
                buffStatusName3.SetLocalTextEx(target.character.GetBuffProcessor().GetBuffStatusBuffName());
                _SetBuffStatusValue(buffStatusType3, target.character);
            }
            else if (target.type == 2)
            {
                go2.SetActiveEx(true);
                buffStatusName2.SetLocalTextEx(target.character.GetBuffProcessor().GetBuffStatusBuffName());
                _SetBuffStatusValue(buffStatusType2, target.character);
            }
            else if (target.type == 1)
            {
                go1.SetActiveEx(true);
                buffStatusName1.SetLocalTextEx(target.character.GetBuffProcessor().GetBuffStatusBuffName());
                _SetBuffStatusValue(buffStatusType1, target.character);
            }
            else if (target.type == 5)
            {
                if (target.character != null)
                {
                    string icon = target.character.GetBuffProcessor().GetBuffStatusBuffIcon();
                    buffStatus5Icon.SetSpriteEx(icon);

                    var buffs = target.character.GetBuffProcessor().Buffs;
                    if (buffs.ContainsKey(type_5_buff_type))
                    {
                        var buf = buffs[type_5_buff_type];
                        buffStatus5Desc.SetTextEx(Locale.L("ui.fight.buff.status.5", buf.Count));
                        buffStatus5Desc.SetActiveEx(true);
                    }
                    else
                    {
                        buffStatus5Desc.SetActiveEx(false);
                    }

                    _SetBuffStatusValue(buffStatus5Sld, target.character);
                    go5.SetActiveEx(true);
                }
            }

            // Set after the layout branch for whatever type was read, together with the show
            // event.
            target.isShow = true;
            Singleton<StageEventManager>.Instance.FireEvent(new BuffStatusShowEvent(target.character, target.type), StageEventManager.Usage.Immediate);
        }

        /// <summary>
        /// Sets the slider to value ÷ max from the buff processor, and turns buffEffect1 on only
        /// when that ratio equals 1 within the IsZero tolerance. Example: 50 of 50 gives 1.0 and
        /// the effect on; 30 of 50 gives 0.6 and the effect off.
        /// </summary>
        private void _SetBuffStatusValue(UISlider sld, Character target)
        {
            if (target == null)
                return;
            float curHP = target.GetBuffProcessor().GetBuffStatusValue();
            sld.value = curHP / target.GetBuffProcessor().GetBuffStatusMaxValue();
            float dif = sld.value - 1.0f;
            if (dif.IsZero())
            {
                buffEffect1.SetActiveEx(true);
            }
            else
            {
                buffEffect1.SetActiveEx(false);
            }
        }
        /// <summary>
        /// Static and shared by all instances, like the reset flag below.
        /// </summary>
        private static List<UIBuffStatusStruct> _targets = new List<UIBuffStatusStruct>();
        private static bool reset = false;
    }
}
