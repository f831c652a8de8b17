/*
 * One node of the research tree: Init stores the tech config, puts its icon on every sprite in
 * spriteTechs, darkens the grayscale object, wires the click and does a first refresh. Refresh
 * reads the live tech data from FactionResearchMan and picks a status for the node. Locked techs
 * and techs in the newly unlocked list get "1", unlocked techs at level 0 get "2", and levelled
 * techs get "3". A click opens the tech info window for this TechID. TechID and the click handler
 * read techConf, so both need Init to have run and Clear not to have run.
 */
using System.Collections.Generic;
using UnityEngine;

using CALTAVIA.Unity;

namespace CALTAVIA.Game
{
    public class GUIFactionFacilityResearchTech : GUIView
    {
        #region UI
        public UISprite[] spriteTechs;
        public GameObject spriteGrayScale;
        public UILabel labelName;
        public UILabel labelLevel;
        public UITransformStatus statusTech;
        public GameObject goUnlockEffect;
        public Collider btnTech;
        public UIWidget widgetTech;
        #endregion

        #region Logic
        /// <summary>
        /// Set by Init and cleared by Clear. The id it holds is used to look up live data on every
        /// refresh.
        /// </summary>
        private ConfFactionResearchTech techConf;

        public int TechID { get { return techConf.id; } }

        #region Custom Methods
        public void Init(ConfFactionResearchTech techConf)
        {
            this.techConf = techConf;

            int i = 0;
            int j = spriteTechs.Length;
            while (i < j)
            {
                spriteTechs[i].SetSpriteEx(techConf.icon_path);
                ++i;
            }

            spriteGrayScale.SetDarkenEx(true);

            UIEventUtils.OnClick(btnTech, OnClickBtnTech);

            Refresh(null);
        }

        public void Refresh(List<int> newUnlockTechs, bool forcePlayEffect = false)
        {
            DataFactionTech dataTech = Bean<FactionResearchMan>.Instance.GetTechDataByID(techConf.id);
            // If the manager has no data for this id, the node keeps whatever labels and status it
            // already shows.
            if (dataTech != null)
            {
                labelName.text = Locale.L(techConf.name);
                // A tech at level 2 of 5 shows "2/5". A maxed tech shows "Max".
                labelLevel.text = dataTech.IsMax ? "Max" : string.Format("{0}/{1}", dataTech.techLevel, dataTech.MaxLevel);

                // A tech in the newly unlocked list is kept in the locked look. The line leading
                // to it animates first and then calls Refresh(null, true), which moves the tech to
                // status "2" and shows the unlock effect.
                if (newUnlockTechs != null && newUnlockTechs.Contains(techConf.id))
                {
                    statusTech.SetStatus("1", true);
                }
                else
                {
                    if (dataTech.isUnlock)
                    {
                        if (dataTech.techLevel > 0)
                        {
                            statusTech.SetStatus("3", true);
                        }
                        else
                        {
                            statusTech.SetStatus("2", true);
                            // The effect is shown only when forcePlayEffect is passed. A plain
                            // refresh of a level-0 tech hides it.
                            goUnlockEffect.SetActive(forcePlayEffect);
                        }
                    }
                    else
                    {
                        statusTech.SetStatus("1", true);
                    }
                }
            }
        }

        public void Clear()
        {
            techConf = null;
        }

        /// <summary>
        /// The connector line adds this offset to the node position so that it starts at the icon
        /// and not at the node origin.
        /// </summary>
        public Vector3 GetIconRootPosition()
        {
            return statusTech.transform.localPosition;
        }
        #endregion

        #region UI Event Handlers
        public void OnClickBtnTech()
        {
            var cmd = new GUIFactionFacilityResearchTechInfo.Cmd();
            cmd.techID = techConf.id;
            Bean<UIMan>.Instance.NavigateShow(cmd);
        }
        #endregion
        #endregion
    }
}
