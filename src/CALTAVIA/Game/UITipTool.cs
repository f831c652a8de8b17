/*
 * Builds tip commands and positions tip widgets. Each Create method returns a TipCmdCreator
 * wrapping a lambda that, given a (d, rect) pair, builds the tip command for rect from values
 * captured when the creator was made; d is not used. RefreshTipPosition then tests the command's
 * preferred positions against the UI root's size and moves the widget to the first one that fits.
 */
using UnityEngine;
using CALTAVIA.Unity;

namespace CALTAVIA.Game
{
    public static class UITipTool
    {
        public static TipCmdCreator CreateCommonTip(EGoodsType type, int count, bool showCount = true)
        {
            // With showCount false, the currency tip gets an empty info string.
            string info = showCount ? count.ToString() : string.Empty;

            // Only the currency-like goods types listed below get a tip; any other type returns
            // null, so callers must check the result.
            switch (type)
            {
                case EGoodsType.GOODS_MONEY:
                case EGoodsType.GOODS_CASH:
                case EGoodsType.GOODS_EXP:
                case EGoodsType.GOODS_HERO_POINT:
                case EGoodsType.GOODS_SKILL_POINT:
                case EGoodsType.GOODS_ACTIVITY_POINT:
                case EGoodsType.GOODS_ACHIEVEMENT_POINT:
                case EGoodsType.GOODS_SPIRIT:
                case EGoodsType.GOODS_MYSTERIOUS_MONEY:
                case EGoodsType.GOODS_ARENA_MONEY:
                case EGoodsType.GOODS_TOWER_MONEY:
                case EGoodsType.GOODS_TOWER_POINT:
                case EGoodsType.GOODS_STAMINA:
                case EGoodsType.GOODS_BOUNTY_MISSION_MONEY:
                case EGoodsType.GOODS_PRESTIGE:
                case EGoodsType.GOODS_CHAT_ENERGY:
                case EGoodsType.GOODS_VIP_EXP:
                case EGoodsType.GOODS_FACTION_MONEY:
                case EGoodsType.GOODS_HONOUR_POINT:
                case EGoodsType.GOODS_SHOP_CASH:
                case EGoodsType.GOODS_FACTION_TECH_POINT:
                case EGoodsType.GOODS_EIDOLON_ACTIVATION_COIN:
                case EGoodsType.GOODS_GEM_COIN:
                case EGoodsType.GOODS_POPULARIZING_POINT:
                case EGoodsType.GOODS_SUPERWEAPON_SHOP_MONEY:
                case EGoodsType.GOODS_STOCK_FUND:
                case EGoodsType.GOODS_SUMMON_COIN:
                case EGoodsType.GOODS_PET_COIN:
                case EGoodsType.GOODS_FACTION_TRANSPORT_SCORE:
                case EGoodsType.GOODS_FACTION_FUNDS:
                case EGoodsType.GOODS_FACTION_WAR_SCORE:
                    return new TipCmdCreator(
                        (d, rect) => new CmdTipCurrency(rect, type, info)
                        );
            }

            return null;
        }

        /// <summary>
        /// Builds a general tip from explicit icon, name, info and description strings.
        /// </summary>
        private static TipCmdCreator CreateCommonTip(string iconPath, string name, string info, string desc)
        {
            return new TipCmdCreator(
                   (d, rect) =>
                   {
                       CmdTipCommon cmd = new CmdTipCommon(rect);
                       cmd.iconPath = iconPath;
                       cmd.name = name;
                       cmd.info = info;
                       cmd.desc = desc;
                       return cmd;
                   }
                   );
        }

        private static TipCmdCreator CreateCommonTip(EGoodsType type, string info)
        {
            // The currency config is read when the creator is made, not when the tip is built; the
            // lambda reads its icon_path, Name and desc1 later.
            var conf = Bean<CurrencyMan>.Instance.GetCurrencyConfig(type, true);
            return new TipCmdCreator(
                   (d, rect) =>
                   {
                       CmdTipCommon cmd = new CmdTipCommon(rect);
                       cmd.iconPath = conf.icon_path;
                       cmd.name = conf.Name;
                       cmd.info = info;
                       cmd.desc = conf.desc1;
                       return cmd;
                   }
                   );
        }

        /// <summary>
        /// Title, gallery and eidolon-skill tips wrap the given config or id unchanged in their own
        /// command types.
        /// </summary>
        public static TipCmdCreator CreateTitleTip(ConfTitle data)
        {
            return new TipCmdCreator(
                (d, rect) =>
                {
                    CmdTipTitle cmd = new CmdTipTitle(rect);
                    cmd.conf = data;
                    return cmd;
                }
                );
        }

        public static TipCmdCreator CreateGalleryItemTip(ConfGalleryItem data)
        {
            return new TipCmdCreator(
                (d, rect) =>
                {
                    CmdTipGalleryItem cmd = new CmdTipGalleryItem(rect);
                    cmd.conf = data;
                    return cmd;
                }
                );
        }

        public static TipCmdCreator CreateSkillTip(HeroSkillData data)
        {
            // Uses star 0 when the skill data has no hero; every other value comes from data,
            // which must not be null.
            return CreateSkillTip(data.Hero, data.Hero != null ? data.Hero.Star : 0, data.UnlockStar, data.SkillId, data.SkillLevel, data.IsDestinyActived);
        }

        public static TipCmdCreator CreateSkillTip(DataHero hero, int heroStar, int unlockStar, int skillId, int skillLv, bool destinyActived, bool destinyShow = true)
        {
            return new TipCmdCreator(
                (d, rect) =>
                {
                    CmdTipSkill cmd = new CmdTipSkill(rect);
                    cmd.hero = hero;
                    cmd.heroStar = heroStar;
                    cmd.unlockStar = unlockStar;
                    cmd.skillLv = skillLv;
                    cmd.skillId = skillId;
                    cmd.destinyActived = destinyActived;
                    cmd.destinyShowed = destinyShow;
                    return cmd;
                }
                );
        }

        public static TipCmdCreator CreateEidolonSkillTip(int skillid)
        {
            return new TipCmdCreator(
                (d, rect) =>
                {
                    return new CmdTipEidolonSkill(rect, skillid);
                }
                );
        }

        /// <summary>
        /// Tries the preferred positions in order and stops at the first that fits; when none fits
        /// or the list is null, the widget keeps its current position.
        /// </summary>
        public static void RefreshTipPosition(CmdTip command, UIWidget tipWidget)
        {
            var targetRect = command.targetRect;
            var tipRect = UIUtils.WidgetRectInUIRoot(tipWidget);

            var preferredPositions = command.preferredPositions;
            if (preferredPositions != null)
            {
                for (int i = 0; i < preferredPositions.Length; i++)
                {
                    if (TrySetTipPosition(targetRect, tipRect, preferredPositions[i], tipWidget))
                    {
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Works in UI root space with the origin at the screen centre. On each axis, the target's
        /// anchor point (x + width * pivotTarget) is matched with the tip's anchor (width *
        /// pivotTip), and an ignored axis centres the tip on 0. Example: target x 100, width 50,
        /// pivotTarget.x 1, tip width 200 and pivotTip.x 0 give tipLocalX 150.
        /// </summary>
        public static bool TestTipPosition(Rect targetRect, Rect tipRect, CmdTip.PreferredPosition preferred, out Vector3 tipCenter)
        {
            var screenSize = Bean<UIMan>.Instance.GetRoot().Root.RootSize();

            float tipLocalX = 0;
            if (!preferred.ignoreX)
            {
                var tipPos = targetRect.x + targetRect.width * preferred.pivotTarget.x;
                tipLocalX = tipPos - tipRect.width * preferred.pivotTip.x;
            }
            else
            {
                tipLocalX = -tipRect.width / 2;
            }


            float tipLocalY = 0;
            if (!preferred.ignoreY)
            {
                var tipPos = targetRect.y + targetRect.height * preferred.pivotTarget.y;
                tipLocalY = tipPos - tipRect.height * preferred.pivotTip.y;
            }
            else
            {
                tipLocalY = -tipRect.height / 2;
            }

            var testRect = new Rect(tipLocalX, tipLocalY, tipRect.width, tipRect.height);
            // The screen rect spans from minus half to plus half the root size on each axis,
            // matching the centred origin; a position passes only if RectContains accepts the
            // whole tip rect.
            var screenRect = new Rect(-screenSize.x / 2, -screenSize.y / 2, screenSize.x, screenSize.y);

            // tipCenter receives the tip rect's x and y origin, not its midpoint.
            tipCenter = new Vector3(tipLocalX, tipLocalY, 0);
            return screenRect.RectContains(testRect);
        }

        /// <summary>
        /// Moves the widget only when TestTipPosition succeeds, and returns whether it did.
        /// </summary>
        public static bool TrySetTipPosition(Rect targetRect, Rect tipRect, CmdTip.PreferredPosition preferred, UIWidget widget)
        {
            var tipCenter = Vector3.zero;
            if (TestTipPosition(targetRect, tipRect, preferred, out tipCenter))
            {
                var localTrans = widget.transform;

                // Converts the rect origin to the widget's pivot by adding size times pivotOffset:
                // with pivotOffset (0.5, 0.5), a 200 by 100 tip at origin (150, -40) gets
                // localPosition (250, 10).
                localTrans.localPosition = new Vector3(tipCenter.x + tipRect.width * widget.pivotOffset.x,
                                                       tipCenter.y + tipRect.height * widget.pivotOffset.y, 0);
                return true;
            }

            return false;
        }
    }
}
