/*
 * Draws one row of tower hero info: a head icon plus HP and MP sliders for a hero, or an AP text
 * for an eidolon. Hero values come from TrialMan fix values divided by
 * `towerHeroFixDataScaleRate`. InitUI clones a floating label that ShowOrHideAttrUpEffect uses to
 * show HP gained. Because that method uses the label and tweens InitUI sets, InitUI must run
 * first.
 */
using CALTAVIA.Unity;
using Unique;
using UnityEngine;

namespace CALTAVIA.Game
{
    public class GUITowerHeroInfoItem : GUIView
    {
        public UIUnifiedIcon heroHeadIcon;
        public UILabel label1;
        public UILabel label2;
        public UISlider hpSlider;
        public UISlider mpSlider;

        public GameObject attrEffectParent;

        /// <summary>
        /// The label and the two tweens below belong to the clone made in InitUI and stay null
        /// until InitUI succeeds.
        /// </summary>
        private UILabel attrEffectLabel;

        private TweenAlpha alphaTweenCom;

        private TweenPosition posTweenCom;

        public void SetData(HeroIconViewData heroData, int index, bool showOldAttrFix)
        {
            // The rate is the divisor that turns stored fix values into slider fractions. A zero
            // rate is logged and replaced with 10000, so a stored 7500 becomes 0.75.
            int defaltRate = Config.towerconst.towerHeroFixDataScaleRate;
            if (0 == defaltRate)
            {
                LogMan.Crash("Config.towerconst.towerHeroFixDataScaleRate is invalid {0} ", Config.towerconst.towerHeroFixDataScaleRate);
                defaltRate = 10000;
            }

            heroHeadIcon.Show(heroData);
            float hp = 0f;
            float mp = 0f;
            // The old values are those before the latest change, which lets a caller show the
            // earlier state before the update.
            if (showOldAttrFix)
            {
                hp = (Bean<TrialMan>.Instance.GetTowerHeroAttrHpFixValueOld(index) * 1f) / defaltRate;
                mp = (Bean<TrialMan>.Instance.GetTowerHeroAttrMpFixValueOld(index) * 1f) / defaltRate;
            }
            else
            {
                hp = (Bean<TrialMan>.Instance.GetTowerHeroAttrHpFixValue(index) * 1f) / defaltRate;
                mp = (Bean<TrialMan>.Instance.GetTowerHeroAttrMpFixValue(index) * 1f) / defaltRate;
            }
            hpSlider.value = hp;
            mpSlider.value = mp;
            // The hero overload shows `label2` and the eidolon overload hides it, so one row can
            // switch between the two kinds.
            label2.SetActiveEx(true);
        }

        public void SetData(ConfEidolon confData)
        {
            heroHeadIcon.Show(confData);
            label1.SetTextEx("ui_tower_eidolon_attr_fix_ap".L(Bean<TrialMan>.Instance.GetTowerEidolonApFixValue()));
            label2.SetActiveEx(false);
        }

        public void InitUI(GameObject source)
        {
            if (null == source || null == attrEffectParent)
            {
                return;
            }

            // The source's local position is read before re-parenting and applied again
            // afterwards, so the clone keeps the same local offset under `attrEffectParent`.
            Vector3 localPos = source.transform.localPosition;
            GameObject go = GameObject.Instantiate(source);
            CommonTools.SetParent(go.transform, attrEffectParent.transform);
            go.transform.localPosition = localPos;
            // The clone starts hidden and is shown only by ShowOrHideAttrUpEffect.
            go.SetActiveEx(false);

            attrEffectLabel = go.GetComponent<UILabel>();
            alphaTweenCom = go.GetComponent<TweenAlpha>();
            posTweenCom = go.GetComponent<TweenPosition>();
        }

        public void SetVisible(bool value)
        {
            gameObject.SetActiveEx(value);
        }

        public void ShowOrHideAttrUpEffect(bool value, int index)
        {
            if (value)
            {
                int defaltRate = Config.towerconst.towerHeroFixDataScaleRate;
                if (0 == defaltRate)
                {
                    LogMan.Crash("Config.towerconst.towerHeroFixDataScaleRate is invalid {0} ", Config.towerconst.towerHeroFixDataScaleRate);
                    defaltRate = 10000;
                }     
                // Both values are percentages. With a rate of 10000, current 8000 and old 5000,
                // the gain is 80 - 50 = 30. The int cast truncates, so gains under one percent
                // become 0 and nothing is shown.
                float curFix = 
                    Bean<TrialMan>.Instance.GetTowerHeroAttrHpFixValue(index) * 1f /defaltRate * 100;
                float lastFix =
                   Bean<TrialMan>.Instance.GetTowerHeroAttrHpFixValueOld(index) * 1f / defaltRate * 100;
                int hpGain = (int)(curFix - lastFix);
                if (hpGain <= 0)
                {
                    // When there is no gain the effect is left in its current state and is not
                    // hidden.
                    return;
                }
                attrEffectLabel.SetTextEx("ui_tower_hp_recover_format".L(hpGain));
                alphaTweenCom.SetEnabledEx(true);
                posTweenCom.SetEnabledEx(true);
                attrEffectLabel.SetActiveEx(true);
            }
            else
            {
                // Hiding turns off the label and both tweens, so the next show starts them again.
                attrEffectLabel.SetActiveEx(false);
                alphaTweenCom.SetEnabledEx(false);
                posTweenCom.SetEnabledEx(false);
            }
        }

    }
}
