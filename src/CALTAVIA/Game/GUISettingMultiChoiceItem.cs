/*
 * Drives one row of option buttons bound to a single performance value. Init stores the row's
 * type, options and refresh callback and wires each button. It then hides all buttons before
 * showing, labelling and optionally disabling one per option. A click writes the chosen option's
 * value into the SettingsMan property picked by type, then calls the callback. SetSelectedValue
 * only moves the highlight sprite.
 */
using System;
using CALTAVIA.Unity;
using UnityEngine;

namespace CALTAVIA.Game
{
    public class GUISettingMultiChoiceItem : GUIView
    {
        public Collider[] btnChoices;
        public UILabel[] choiceValues;
        public UISprite[] selectedSrites;

        private GUISetting.MultiChoiceType type;
        private Action refreshAdvanceTab;
        /// <summary>
        /// Options in button order: values[i] belongs to btnChoices[i] and choiceValues[i].
        /// </summary>
        private Metadata.SettingValue[] values;

        public Metadata.SettingValue[] Values
        {
            get { return values; }
        }

        /// <summary>
        /// btnChoices and choiceValues must hold at least as many slots as settingValues. When
        /// enableCallback is given, a rejected value is darkened and disabled; buttons beyond the
        /// option count stay hidden.
        /// </summary>
        public void Init(GUISetting.MultiChoiceType type_,
            Metadata.SettingValue[] settingValues,
            Action RefreshAdvanceTab,
            Func<float, bool> enableCallback)
        {
            type = type_;
            values = settingValues;
            refreshAdvanceTab = RefreshAdvanceTab;
            for (var i = 0; i < btnChoices.Length; ++i)
            {
                int index = i;
                btnChoices[i].OnClick(() => OnClickBtnChoice(index));
            }

            for (var i = 0; i < btnChoices.Length; ++i)
            {
                btnChoices[i].SetActiveEx(false);
            }

            for (var i = 0; i < settingValues.Length; ++i)
            {
                if (enableCallback != null)
                {
                    var enable = enableCallback(settingValues[i].value);
                    if (!enable)
                    {
                        btnChoices[i].SetDarkenEx(true);
                    }

                    btnChoices[i].SetEnabledEx(enable);
                }

                btnChoices[i].SetActiveEx(true);

                if (settingValues[i].use_desc)
                {
                    choiceValues[i].SetTextEx(settingValues[i].Desc);
                }
                else
                {
                    choiceValues[i].SetTextEx(settingValues[i].value);
                }
            }
        }

        private void OnClickBtnChoice(int index)
        {
            // Ignores clicks that come before Init or fall beyond the option list.
            if (values == null || values.Length <= index) return;

            switch (type)
            {
                case GUISetting.MultiChoiceType.Resoltion:
                    Bean<SettingsMan>.Instance.Resolution = values[index].value; break;
                case GUISetting.MultiChoiceType.MainCityPlayerCount:
                    Bean<SettingsMan>.Instance.MainCityPlayerCount = values[index].value; break;
                case GUISetting.MultiChoiceType.FPS:
                    Bean<SettingsMan>.Instance.MaxFPSValue = values[index].value; break;
                case GUISetting.MultiChoiceType.GFX:
                    Bean<SettingsMan>.Instance.ParticleSystemQuality = values[index].value; break;
                case GUISetting.MultiChoiceType.PostProcess:
                    Bean<SettingsMan>.Instance.PostProcessorQuality = values[index].value; break;
            }

            if (refreshAdvanceTab != null)
            {
                refreshAdvanceTab();
            }
        }

        /// <summary>
        /// Highlights slot index and clears the rest; an index outside the sprite array clears
        /// every sprite.
        /// </summary>
        public void SetSelectedValue(int index)
        {
            for (var i = 0; i < selectedSrites.Length; ++i)
            {
                selectedSrites[i].SetActiveEx(i == index);
            }
        }
    }
}
