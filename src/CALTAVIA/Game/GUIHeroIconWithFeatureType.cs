/*
 * Shows one hero's icon with that hero's feature-type sprite. When the icon is clicked, it asks
 * the owning tower-buff window's model to choose a tower buff for that hero. The owner supplies
 * the shared state: its IsRequesting flag, and cached data that holds the current user's hero
 * list, the difficulty grade and the new buff's chapter. Owner and Index must be set before
 * AddAction wires the click. RemoveAction undoes it with the same handler.
 */
using CALTAVIA.Unity;
using System;

namespace CALTAVIA.Game
{
    public class GUIHeroIconWithFeatureType : GUIView
    {
        public UISprite heroFeatureType = null;
        public UIUnifiedIcon heroIcon = null;
        public UnityEngine.BoxCollider uiCollider = null;

        private GUITowerGetBuff owner;
        private int index;

        public GUITowerGetBuff Owner
        {
            set
            {
                this.owner = value;
            }
        }

        public int Index
        {
            set
            {
                this.index = value;
            }
        }

        public void SetActive(bool isActive)
        {
            heroIcon.SetActive(isActive);
        }

        public void SetHeroIconData(HeroIconViewData data)
        {
            // A null data object only logs a warning, and the icon and feature sprite keep
            // whatever they showed before.
            if (data == null)
            {
                LogMan.Warning("GUIHeroIconWithFeatureType.SetHeroIconData called but data is null!!");
                return;
            }
            heroIcon.Params.HasInfoDialog = false;
            heroIcon.Show(data);

            // If no hero config is found, the feature sprite is left unchanged, so a reused view
            // keeps the previous hero's sprite.
            var conf = Config.Get<ConfHero>(data.heroId);
            if (conf == null)
            {
                return;
            }
            heroFeatureType.SetSpriteEx(conf.feature_icon_sprite);
        }

        /// <summary>
        /// Subscribing twice adds the handler twice, so a click would then run OnClickItem twice;
        /// calls should alternate with RemoveAction.
        /// </summary>
        public void AddAction()
        {
            heroIcon.OnClickIcon += OnClickItem;
        }

        public void RemoveAction()
        {
            heroIcon.OnClickIcon -= OnClickItem;
        }

        void OnClickItem()
        {
            // While a request is pending, clicks are ignored, so repeated taps send only one
            // choice request.
            if (owner.IsRequesting)
            {
                return;
            }

            if (owner.CachedData.newGetTowerBuff == null)
            {
                LogMan.Warning("OnClickItem called but cachedData.newGetTowerBuff is null!");
                UIMan.Instance.NavigateHide(CmdID.CmdTowerGetBuff);
                return;
            }

            if (owner.CachedData.CurUserData == null)
            {
                LogMan.Warning("cachedData.curUserData is null!");
                UIMan.Instance.NavigateHide(CmdID.CmdTowerGetBuff);
                return;
            }
            DataArenaEnemyItem userData = owner.CachedData.CurUserData;
            int heroCount = userData.heroDatas.Count;
            // Index picks the hero in the owner's current user hero list; with 3 heroes only 0 to
            // 2 pass. Every failed check in this method closes the tower-buff window instead of
            // sending a request.
            if ((index < 0) || (index >= heroCount))
            {
                LogMan.Warning("error index {0} heroCount {1} ", index, heroCount);
                UIMan.Instance.NavigateHide(CmdID.CmdTowerGetBuff);
                return;
            }
            DataSimpleHeroInfo heroData = userData.heroDatas[index];
            if (heroData == null)
            {
                LogMan.Warning("hero {0} is null!", index);
                UIMan.Instance.NavigateHide(CmdID.CmdTowerGetBuff);
                return;
            }

            // The flag is set before the request goes out, and nothing in this class clears it
            // again.
            owner.IsRequesting = true;

            owner.CachedModel.RequestChooseTowerBuff(heroData.uuid,
                owner.CachedData.curDifficultyGrade,
                owner.CachedData.newGetTowerBuff.chapterId);
        }
    }
}
