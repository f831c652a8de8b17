using Client;
using UnityEngine;
using CALTAVIA.Unity;

namespace CALTAVIA.Game
{
    /// <summary>
    /// One side of the marriage page: a spouse's portrait, name and level, and the level of the
    /// wedding ring that spouse wears, worked out from its ring exp.
    /// </summary>
    public class GUIRemotePlayerMateInfo : GUIView
    {
        [SerializeField]
        UIUnifiedIcon playerIcon;

        [SerializeField]
        UILabel labelName;

        [SerializeField]
        UILabel labelLevel;

        [SerializeField]
        UILabel labelRingLevel;

        /// <summary>
        /// A remote player, as the server sent its troop.
        /// </summary>
        public void Setup(DataRemotePlayerTroop info, int ringExp)
        {
            if (info == null)
            {
                Clear();
                return;
            }
            ShowIcon(new HeroIconViewData(info));
            Setup(info.PlayerName, info.Level, ringExp);
        }

        /// <summary>
        /// The local user, from the host's own player info.
        /// </summary>
        public void Setup(PlayerInfo info, int ringExp)
        {
            if (info == null)
            {
                Clear();
                return;
            }
            var viewData = new HeroIconViewData();
            viewData.isMain = true;
            viewData.heroId = info.HeroId;
            viewData.faceId = info.FaceStyle;
            viewData.hairId = info.HairStyle;
            viewData.hairColorId = info.HairColorID;
            viewData.vipLevel = info.VipLevel;
            viewData.upStar = info.HeroUpStars;
            viewData.playerId = info.playerId;
            viewData.features.AddRange(info.features);
            ShowIcon(viewData);
            Setup(info.Name, info.Level, ringExp);
        }

        public void Clear()
        {
            if (playerIcon != null)
                playerIcon.Clear();
            labelName.SetTextEx(string.Empty);
            labelLevel.SetTextEx(string.Empty);
            labelRingLevel.SetTextEx(string.Empty);
        }

        void ShowIcon(HeroIconViewData viewData)
        {
            if (playerIcon == null)
                return;
            playerIcon.Params.HasVipFrame = true;
            playerIcon.Params.VipLevel = viewData.vipLevel;
            playerIcon.SetSpriteFilterFlag(SpriteType._MainCharacterView_);
            playerIcon.Show(viewData);
        }

        void Setup(string name, int level, int ringExp)
        {
            labelName.SetTextEx(name);
            labelLevel.SetTextEx(StringConstants.LevelText(level));
            labelRingLevel.SetTextEx(StringConstants.LevelText(GetRingLevel(ringExp)));
        }

        /// <summary>
        /// The ring's level is the number of rows of the ring level table whose exp the ring has
        /// reached (0 when it has reached none).
        /// </summary>
        public static int GetRingLevel(int ringExp)
        {
            var levels = Config.weddingringlevels;
            int level = 0;
            if (levels == null)
                return level;
            for (int i = 0; i < levels.Length; ++i)
            {
                if (levels[i] != null && ringExp >= levels[i].exp)
                    level = i + 1;
            }
            return level;
        }
    }
}
