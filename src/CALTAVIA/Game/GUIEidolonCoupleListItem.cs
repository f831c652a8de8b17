/*
 * Shows one couple row in a layout list: its name, its level, two creature icons, a selection
 * frame and a marker for an available action. Data arrives through OnItemDataUpdated, which calls
 * Setup. Setup first runs OnStart so the two EidolonIcon structs hold their widgets, then fills
 * them from the wrapped couple. When there is no couple, it clears every widget instead. The
 * static SelectedIndex is shared by all rows, and OnItemRefresh only compares it with this row's
 * index to move the selection frame.
 */
using UnityEngine;
using CALTAVIA.Unity;

namespace CALTAVIA.Game
{
    public class GUIEidolonCoupleListItem: CALTAVIA.Unity.UILayoutViewItem
    {
        /// <summary>
        /// Shared by every row; a row shows its selection frame when its own index equals this
        /// value.
        /// </summary>
        static public int SelectedIndex { get; set; }

        [SerializeField]
        Color cNameOn;

        [SerializeField]
        Color cNameOff;

        [SerializeField]
        UILabel labelCoupleName;

        [SerializeField]
        UILabel labelCoupleLevel;

        [SerializeField]
        UILabel labelEidolonLevel1;

        [SerializeField]
        UILabel labelEidolonLevel2;

        [SerializeField]
        UISprite spriteEidolon1;

        [SerializeField]
        UISprite spriteEidolon2;

        [SerializeField]
        GameObject goSelection;

        [SerializeField]
        GameObject goIndicator;

        [SerializeField]
        GameObject goCoupleLevel;

        [SerializeField]
        GameObject goCanActivate;

        [SerializeField]
        GameObject goEidolonLevel1;

        [SerializeField]
        GameObject goEidolonLevel2;

        /// <summary>
        /// Groups one icon's widgets with the creature it shows. Being a struct, it is copied when
        /// passed, but the copy keeps the same widget references.
        /// </summary>
        struct EidolonIcon
        {
            public DataEidolon    Eidolon { get; set; }
            public UISprite       SpriteIcon { get; set; }
            public UILabel        LabelLevel { get; set; }
            public GameObject     GoLevel { get; set; }
        }

        private EidolonIcon eidolonIcon1;

        private EidolonIcon eidolonIcon2;

        /// <summary>
        /// Lets the widget wiring in OnStart run once even though Setup calls it again on every
        /// update.
        /// </summary>
        private bool started = false;

        protected override void OnStart()
        {
            if (started)
            {
                return;
            }
            
            started = true;
            eidolonIcon1.SpriteIcon = spriteEidolon1;
            eidolonIcon1.LabelLevel = labelEidolonLevel1;
            eidolonIcon1.GoLevel = goEidolonLevel1;
            eidolonIcon2.SpriteIcon = spriteEidolon2;
            eidolonIcon2.LabelLevel = labelEidolonLevel2;
            eidolonIcon2.GoLevel = goEidolonLevel2;
        }

        public override bool IsRightItemForData(object d, int level)
        {
            return base.IsRightItemForData(d, level) && d is EidolonCoupleListItemWrap;
        }

        protected override void OnItemDataUpdated(int i, object d)
        {
            base.OnItemDataUpdated(i, d);
            Setup(d as EidolonCoupleListItemWrap);
        }

        /// <summary>
        /// Touches only the selection frame, so changing SelectedIndex and refreshing does not
        /// rebuild the rest of the row.
        /// </summary>
        protected override void OnItemRefresh(int i, object d)
        {
            goSelection.SetActiveEx(index == SelectedIndex);
        }

        private void Setup(EidolonCoupleListItemWrap wrap)
        {
            // Makes sure the icon structs hold their widgets before they are filled; after the
            // first call this returns at once.
            OnStart();
            DataEidolonCouple couple = null;
            ConfCost[] cost = null;
            bool enoughResource = false;
            bool showIndicator = false;
            if (wrap != null)
            {
                couple = wrap.Couple;
            }
            if (couple == null)
            {
                Clear();
                return;
            }

            goSelection.SetActiveEx(index == SelectedIndex);
            eidolonIcon1.Eidolon = couple.Eidolon1;
            eidolonIcon2.Eidolon = couple.Eidolon2;
            SetupEidolon(eidolonIcon1);
            SetupEidolon(eidolonIcon2);
            labelCoupleName.SetColorEx(couple.Activated ? cNameOn : cNameOff);
            labelCoupleName.SetTextEx(couple.Name);
            labelCoupleLevel.SetTextEx(couple.Level);
            // Costs are checked only for an activated couple; otherwise cost stays null and
            // enoughResource is true.
            if (couple.Activated)
            {
                cost = couple.ActionCosts;
            }
            enoughResource = cost == null || Bean<ItemMan>.Instance.CheckCostEnough(cost, 1);
            // For example, an activated couple that can level up, but whose costs ItemMan reports
            // as not covered, shows the marker only if CanActivate is true. A couple that is not
            // activated and has CanLevelup shows it regardless of resources.
            showIndicator =
                couple.CanActivate ||
                (couple.CanLevelup && enoughResource);
            goIndicator.SetActiveEx(showIndicator);
            // The level block stays hidden at level 0, even on an activated couple.
            goCoupleLevel.SetActiveEx(couple.Activated && couple.Level > 0);
            goCanActivate.SetActiveEx(couple.CanActivate);
        }

        private void SetupEidolon(EidolonIcon eidolonIcon)
        {
            if (eidolonIcon.Eidolon == null)
            {
                ClearEidolon(eidolonIcon);
                return;
            }
            // A locked creature keeps its icon, drawn grey, and its level block is hidden.
            eidolonIcon.SpriteIcon.grayScale = !eidolonIcon.Eidolon.Unlocked;
            eidolonIcon.SpriteIcon.SetSpriteEx(eidolonIcon.Eidolon.Icon);
            eidolonIcon.LabelLevel.SetTextEx(eidolonIcon.Eidolon.Level);
            eidolonIcon.GoLevel.SetActiveEx(eidolonIcon.Eidolon.Unlocked);
        }

        private void Clear()
        {
            ClearEidolon(eidolonIcon1);
            ClearEidolon(eidolonIcon2);
            labelCoupleName.SetTextEx(string.Empty);
            labelCoupleLevel.SetTextEx(string.Empty);
            goIndicator.SetActiveEx(false);
            goCoupleLevel.SetActiveEx(false);
            goCanActivate.SetActiveEx(false);
        }

        private void ClearEidolon(EidolonIcon eidolonIcon)
        {
            eidolonIcon.SpriteIcon.SetSpriteEx(string.Empty);
            eidolonIcon.LabelLevel.SetTextEx(string.Empty);
            eidolonIcon.GoLevel.SetActiveEx(false);
        }
    }
}
