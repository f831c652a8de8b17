/*
 * Fills one hero row of the fight statistics: icon, level and a statistic of the given type, with
 * a slider scaled against maxDamage. When hasShow is false and maxDamage is non-zero, a
 * PropertyAnimation counts the number and the slider up through _UpdateDamageNum. That animation
 * lasts the configured bar time multiplied by the hero's share. In every other case the final
 * values are written at once.
 */
namespace CALTAVIA.Game
{
    using Client.Character;
    using CALTAVIA.Fight;
    using CALTAVIA.Unity;
    using System;
    using Unique;

    public class GUIFightHeroDamageStatistics : GUIView
    {
        private double damageRate = 0.0;
        private double totalDamage = 0.0;
        public UIUnifiedIcon icon;
        public UILabel heroLv;
        public UILabel heroName;
        public UILabel damage;
        public UISlider slider;
        private PropertyAnimation numAnim;

        public void ShowStatistics(Hero hero, double maxDamage, bool hasShow = false, FightStatisticsType type = FightStatisticsType.Damage)
        {
            bool isDoubles = StageManager.Instance.IsTripleRoomFight();
            this.icon.ShowEx(hero.Skin, hero.Data, isDoubles);
            int level = hero.GetLevel();
            // The host player's own main hero, when it is not hired, shows the role level instead
            // of the hero level.
            if (hero.IsMainHero && (!hero.IsHiredHero && (hero.GetOwnerPlayer() == PlayerManager.Instance.GetHostPlayer())))
            {
                level = Singleton<DataRun>.Instance.role.level;
            }
            string text = $"Lv.{level}";
            this.heroLv.SetTextEx(text);
            this.totalDamage = Bean<FightStatisticMan>.Instance.GetStatistic(hero.GetOwnerPlayerRoleID(), hero.Data.uuid, type);
            this.damage.SetTextEx(0);
            this.damageRate = 0.0;
            // A zero maximum gives a rate of 0 instead of dividing, and such rows are shown
            // without animation.
            if (ExtendedDouble.IsZero(maxDamage))
            {
                this.damageRate = 0.0;
            }
            else
            {
                this.damageRate = this.totalDamage / maxDamage;
            }
            if (hasShow || ExtendedDouble.IsZero(maxDamage))
            {
                if (this.numAnim != null)
                {
                    // A count-up still running from an earlier call is finished before the final
                    // values are written.
                    this.numAnim.Finish();
                }
                this.slider.value = (float) this.damageRate;
                this.damage.SetTextEx(((long) this.totalDamage).ToString());
            }
            else
            {
                if (this.numAnim == null)
                {
                    // The duration scales with the share: with a bar time of 2 and a hero at half
                    // the max, the count runs for 1 second. The animation object is reused, and
                    // later calls use Reset.
                    this.numAnim = new PropertyAnimation(new Action<float>(this._UpdateDamageNum), (Config.fight.ui.statisticProgressBarTime * ((float) this.damageRate)), 0f, CALTAVIA.Unity.Curve.Linear);
                }
                else
                {
                    this.numAnim.Reset(new Action<float>(this._UpdateDamageNum), (Config.fight.ui.statisticProgressBarTime * (float)this.damageRate), 0f, CALTAVIA.Unity.Curve.Linear);
                }
                Bean<UIMan>.Instance.animationMan.AddAnim(this.numAnim);
            }
        }

        private void _UpdateDamageNum(float factor)
        {
            // The factor scales both the number and the slider; a total of 1200 at factor 0.25
            // shows 300.
            this.damage.SetTextEx(((long) (this.totalDamage * factor)).ToString());
            this.slider.value = (float) this.damageRate * factor;
        }
    }
}
