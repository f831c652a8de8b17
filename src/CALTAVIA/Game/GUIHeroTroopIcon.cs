/*
 * Fills a toggleable icon with a hero's portrait, leader mark and shine effect, or empties it and
 * hides the shine when given no hero.
 */
namespace CALTAVIA.Game
{
    public class GUIHeroTroopIcon : CALTAVIA.Unity.GUIView
    {
        public UIToggle toggle;
        public UnityEngine.GameObject effect;
        public UIUnifiedIcon icon;

        public void SetHero(DataHero hero)
        {
            // A null hero clears the icon instead of showing one.
            if (hero != null)
            {
                this.icon.Params.HasLeader = hero.IsMainHero;
                this.icon.Show(hero);
                this.icon.EffectManager.TryShow(GfxEffectType.HeroPortraitShine, new object[] { hero });
            }
            else
            {
                this.icon.Clear();
                this.icon.EffectManager.Hide(GfxEffectType.HeroPortraitShine);
            }
        }

        public void SetToggle(bool state)
        {
            this.toggle.value = state;
        }
    }
}
