/*
 * Assist-member slot that shows one of three states. It can show a hero portrait with level, a
 * local-hero label and fight power; a plus icon for an empty slot; or unlock-level text. Each
 * public method first hides every part, so only the parts of the chosen state remain visible.
 */
using UnityEngine;
using CALTAVIA.Game;
using CALTAVIA.Unity;

namespace CALTAVIA.Game
{
    public class UIIconHeroAssistMember : GUIView
    {
        public UISprite iconPlus;
        public UILabel level;
        public UILabel unlockInfo;
        public UIUnifiedIcon portrait;

        private void HideAll()
        {
            level.SetActiveEx(false);
            iconPlus.SetActiveEx(false);
            portrait.SetActiveEx(false);
            unlockInfo.SetActiveEx(false);
        }

        public void ShowPortrait(DataHero hero)
        {
            HideAll();
            if (hero == null)
            {
                // hero is null,placeHolder
                // remote hero can just watch
                bool isSelfRole = Bean<HeroMan>.Instance.RemoteHeroData is SelfTroopDataProvider;
                // The plus icon appears only when HeroMan's RemoteHeroData is a
                // SelfTroopDataProvider; otherwise the empty slot stays blank.
                iconPlus.SetActiveEx(isSelfRole);
            }
            else
            {
                level.SetTextEx(StringConstants.Level + hero.level);
                level.SetActiveEx(true);
                portrait.Show(hero);
                portrait.SetActiveEx(true);
                // The first custom label is shown only for local heroes, but its fight-power text
                // is set for every hero.
                portrait.SetTextActive(UIUnifiedIcon.LabelUsage.Custom0, hero.IsLocal);
                portrait.SetCustomUsageText(0, Locale.L("ui.hero.asssit.icon.fightpower", hero.FightPower));
            }          
        }

        public void ShowUnlockDescription(int level)
        {
            HideAll();
            this.unlockInfo.SetTextEx(Locale.L("ui.hero.assist.unlock.lv",level));
            unlockInfo.SetActiveEx(true);
        }

    }
}
