/*
 * Shows one troop slot. A filled slot shows the hero's portrait. An empty slot shows a plus icon
 * when it can be filled and a lock icon when it cannot. Slots count as unlocked whenever the data
 * is not the host's. The portrait's collider is enabled only for host data or a filled slot, so an
 * empty slot in non-host data cannot be tapped.
 */
using CALTAVIA.Unity;

namespace CALTAVIA.Game
{
    public class GUIHeroSlot : GUIView
    {
        #region Cached

        public UISprite iconPlus;

        public UISprite iconLock;

        public UILabel labelUnlockInfo;

        public UINewIndicator indicator;
        #endregion

        public GUIHeroTroopIcon portrait;

        public void SetSlotData(DataHero dataHero, int slotIndex)
        {
            portrait.SetHero(dataHero);

            if (dataHero != null)
            {
                iconPlus.SetActiveEx(false);
                iconLock.SetActiveEx(false);
                labelUnlockInfo.SetActiveEx(false);
            }
            else
            {
                // The unlock state is checked only for host hero data. For other data, every empty
                // slot shows as open.
                bool show = Bean<HeroMan>.Instance.IsHostHeroData ? Bean<HeroMan>.Instance.IsTroopSlotUnlocked(slotIndex) : true;

                labelUnlockInfo.SetActiveEx(!show);
                iconPlus.SetActiveEx(show);
                iconLock.SetActiveEx(!show);
                labelUnlockInfo.SetActiveEx(false);
            }

            bool enabled = Bean<HeroMan>.Instance.IsHostHeroData || dataHero != null;
            UIEventUtils.SetColliderEnabled(portrait, enabled);
        }

        public void SetSelectedToggle(bool state)
        {
            if (null == portrait)
                return;

            portrait.SetToggle(state);
        }

        public void HideEffect()
        {
            if (null == portrait)
                return;
            portrait.icon.EffectManager.Hide(GfxEffectType.HeroPortraitShine);
        }
    }
}
