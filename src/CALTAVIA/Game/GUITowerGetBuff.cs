/*
 * Shows a newly gained tower buff next to the current troop's heroes, and closes itself when the
 * tower module answers a buff choice. OnInit takes the shared trial data and the tower module,
 * then InitItems builds one hero icon slot per troop position by cloning the `source` icon. Each
 * OnShow fills the buff panel from config and the hero slots from `cachedData.CurUserData`, then
 * subscribes to `onChooseTowerBuffRe`. OnHide unsubscribes and clears `newGetTowerBuff`. When the
 * response arrives, OnChooseTowerRe clears `isRequesting` and finishes the window whether or not
 * the choice succeeded.
 */
using System.Collections.Generic;
using CALTAVIA.Unity;
using Unique;
using UnityEngine;

namespace CALTAVIA.Game
{
    public class GUITowerGetBuff : GUIWindow
    {
        public UILabel buffName;

        public UILabel buffDes;

        public UITransformStatus fitHeroTypeStatus;

        public UISprite[] fitHeroTypeSprites;

        public GUIHeroIconWithFeatureType source;

        public Transform[] itemParents;

        public UISprite skillIcon;

        public UITransformStatus heroIconTransformState;

        /// <summary>
        /// Set in OnInit from the DataRun singleton's `trials`. It supplies `newGetTowerBuff` for
        /// the buff panel and `CurUserData` for the hero slots.
        /// </summary>
        private DataTrialRun cachedData;

        /// <summary>
        /// Obtained with an `as` cast, so it is null if `Tower` is not a TrialTowerModule. OnShow
        /// and OnHide dereference it without a check, so the tower must be of that type.
        /// </summary>
        private TrialTowerModule cachedModel;

        /// <summary>
        /// Entry i draws hero slot i of `heroDatas`. Entry 0 is `source` itself. An entry is null
        /// where `itemParents[i]` was null, which keeps later indexes aligned.
        /// </summary>
        private List<GUIHeroIconWithFeatureType> cachedUIList;

        /// <summary>
        /// Cleared by OnChooseTowerRe. The public setter lets other code mark a choice request as
        /// in flight.
        /// </summary>
        private bool isRequesting = false;

        public bool IsRequesting
        {
            get { return isRequesting; }
            set { isRequesting = value; }
        }

        public DataTrialRun CachedData
        {
            get
            {
                return cachedData;
            }

            set
            {
                cachedData = value;
            }
        }

        public TrialTowerModule CachedModel
        {
            get
            {
                return cachedModel;
            }

            set
            {
                cachedModel = value;
            }
        }

        protected override void OnInit()
        {
            base.OnInit();
            cachedData = Singleton<DataRun>.Instance.trials;
            cachedModel = Bean<TrialMan>.Instance.Tower as TrialTowerModule;
            InitItems();
        }

        protected override void OnShow()
        {
            base.OnShow();
            UpdateBuffShow();
            UpdateHeroItems();

            // Subscribing here and removing the handler in OnHide keeps exactly one subscription
            // per visible period, so repeated shows never add the handler twice.
            cachedModel.onChooseTowerBuffRe += OnChooseTowerRe;
        }

        protected override void OnHide()
        {
            cachedModel.onChooseTowerBuffRe -= OnChooseTowerRe;
            // With the buff cleared, a later show without a new buff returns early from
            // UpdateBuffShow and leaves the previous texts and sprites in place.
            cachedData.newGetTowerBuff = null;
            base.OnHide();
        }

        /// <summary>
        /// Follows buff id to ConfTowerBuff, then to its passive ConfSkill. Any missing link logs a
        /// warning and returns, leaving the remaining widgets as they were. Name and description
        /// are written before the fit-type check, so invalid fit types still update the texts but
        /// not the sprites or the skill icon.
        /// </summary>
        private void UpdateBuffShow()
        {
            if (null == cachedData.newGetTowerBuff)
            {
                return;
            }
            int bufId = cachedData.newGetTowerBuff.buffId;
            ConfTowerBuff confBuff = Config.Get<ConfTowerBuff>(bufId);
            if (null == confBuff)
            {
                LogMan.Warning("UpdateBuffShow called but cachedData.newGotBuffId {0} is invalid ..", bufId);
                return;
            }
            ConfSkill confSkill = Config.Get<ConfSkill>(confBuff.passiveSkillId);
            if (null == confSkill)
            {
                LogMan.Warning("UpdateBuffShow called but ConfTowerBuff.passiveSkillId is invalid . buf id {0} skill id {1}.",
                    bufId, confBuff.passiveSkillId);
                return;
            }
            buffName.SetTextEx(confSkill.name.L());
            buffDes.SetTextEx(confSkill.desc.L());
            if (null == confBuff.fitHeroFeatureTypes ||
                confBuff.fitHeroFeatureTypes.Length == 0)
            {
                LogMan.Warning("ConfTowerBuff {0} fitHeroFeatureTypes invalid! ", bufId);
                return;
            }
            // The status is keyed by the count of fitting hero types, for example "2" for two
            // types.
            fitHeroTypeStatus.SetStatus(confBuff.fitHeroFeatureTypes.Length.ToString());
            if (null == fitHeroTypeSprites)
            {
                return;
            }
            // With 4 sprites and 2 types the limit is 2: sprites 0 and 1 get type icons and
            // sprites 2 and 3 are hidden. With 3 types and 2 sprites, the third type is not drawn.
            int minSpriteCount = Mathf.Min(fitHeroTypeSprites.Length, confBuff.fitHeroFeatureTypes.Length);
            for (int i = 0; i < fitHeroTypeSprites.Length; ++i)
            {
                UISprite sprite = fitHeroTypeSprites[i];
                if (i >= minSpriteCount)
                {
                    // Sprites below the limit are re-activated below, so one hidden on an
                    // earlier show with fewer types is shown again.
                    sprite.SetActiveEx(false);
                    continue;
                }
                sprite.SetActiveEx(true);
                sprite.SetSpriteEx(Config.heroconst.GetHeroFeatureTypeIcon(confBuff.fitHeroFeatureTypes[i]));
            }

            skillIcon.SetSpriteEx(confSkill.icon_path);
        }

        /// <summary>
        /// Requires both the slot list and `heroDatas` to hold exactly `hero_count_per_troop`
        /// entries, and otherwise logs and draws nothing. Null heroes hide their slot, and
        /// `heroIndex` counts the slots that were filled.
        /// </summary>
        private void UpdateHeroItems()
        {
            DataArenaEnemyItem dataEnemyItem = cachedData.CurUserData;
            if (null == cachedUIList || cachedUIList.Count !=
                Config.heroconst.hero_count_per_troop)
            {
                string str = (null == cachedUIList) ? "null" : cachedUIList.Count.ToString();
                LogMan.Crash("UpdateHeroItems called but cachedUIList == null || cachedUIList.Count({0}) != Config.heroconst.hero_count_per_troop({1})",
                    str, Config.heroconst.hero_count_per_troop);
                return;
            }
            if (null == dataEnemyItem.heroDatas ||
                dataEnemyItem.heroDatas.Count != Config.heroconst.hero_count_per_troop)
            {
                LogMan.Crash("GUIArenaMatchVsItem.SetData called but data.heroDatas == null || data.heroDatas.Count != Config.heroconst.hero_count_per_troop");
                return;
            }
            // One HeroIconViewData is reused for every slot. Face and hair fields are written only
            // for the main hero, and otherwise keep what an earlier slot wrote.
            HeroIconViewData iconData = new HeroIconViewData();
            int heroIndex = 0;
            for (int i = 0; i < Config.heroconst.hero_count_per_troop; ++i)
            {
                GUIHeroIconWithFeatureType ui = cachedUIList[i];
                if (null == ui)
                {
                    LogMan.Crash("heroIconArray[i] == null", i);
                    continue;
                }
                if (null == dataEnemyItem.heroDatas[i])
                {
                    // Hiding the slot here means a slot filled on an earlier show does not linger
                    // after its hero is removed.
                    cachedUIList[i].SetActive(false);
                    continue;
                }
                bool bMain = dataEnemyItem.heroDatas[i].isMainHero;
                iconData.isMain = bMain;
                if (bMain)
                {
                    iconData.faceId = dataEnemyItem.faceId;
                    iconData.hairColorId = dataEnemyItem.hairColor;
                    iconData.hairId = dataEnemyItem.hairId;
                }

                iconData.upStar = dataEnemyItem.heroDatas[i].heroUpStars;
                iconData.heroId = dataEnemyItem.heroDatas[i].heroId;
                iconData.augiteId = dataEnemyItem.heroDatas[i].augiteId;
                ++heroIndex;
                cachedUIList[i].SetActive(true);
                cachedUIList[i].SetHeroIconData(iconData);
            }
            // Counts only non-null heroes; with 5 slots and 2 empty ones the status is "3".
            heroIconTransformState.SetStatus(heroIndex.ToString(), true);
        }

        /// <summary>
        /// The list is created before the checks, so a failed check leaves it empty and
        /// UpdateHeroItems later logs and returns. `itemParents[0]` is never used, because slot 0
        /// is `source` itself.
        /// </summary>
        private void InitItems()
        {
            cachedUIList = new List<GUIHeroIconWithFeatureType>();

            if (null == source)
            {
                LogMan.Crash("InitItems called but source == null!");
                return;
            }

            if (null == itemParents ||
                itemParents.Length != Config.heroconst.hero_count_per_troop)
            {
                LogMan.Crash("itemParents == null || itemParents.Length != Config.heroconst.hero_count_per_troop  " +
                    "Config.heroconst.hero_count_per_troop is {0} ", Config.heroconst.hero_count_per_troop);
                return;
            }

            cachedUIList.Add(source);
            // Each clone is given the source's local scale so every slot is drawn at the same size
            // under its own parent.
            var heroLocalScale = source.transform.localScale;
            for (int i = 1; i < itemParents.Length; ++i)
            {
                GUIHeroIconWithFeatureType item = null;
                if (null != itemParents[i])
                {
                    item = UIUtils.CreateUIItem<GUIHeroIconWithFeatureType>(source,
                    itemParents[i]);
                    item.transform.localScale = heroLocalScale;
                }
                cachedUIList.Add(item);
            }
            for (int i = 0; i < cachedUIList.Count; ++i)
            {
                var ui = cachedUIList[i];
                if (null == ui)
                {
                    continue;
                }
                // Only non-null entries get their index, owner and actions, so each icon knows its
                // troop position and this window.
                ui.Index = i;
                ui.Owner = this;
                ui.AddAction();
            }
        }

        private void OnChooseTowerRe(bool success)
        {
            isRequesting = false;
            if (false == success)
            {
                LogMan.Warning("OnChooseTowerRe return false");
            }
            // The window closes on failure too; a failed choice is only logged.
            Finish(null, false);
        }

    }
}
