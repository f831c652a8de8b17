/*
 * One selectable buff card inside the buff window. OnInit ties it to the parent window and its
 * slot index. SetData fills the icon, name, star cost and percentage text from the buff's config.
 * A click pushes this card's id and cost into the parent and moves the highlight to this card.
 */
using CALTAVIA.Unity;
using UnityEngine;

namespace CALTAVIA.Game
{
    public class GUIEndlessChallengeBuffItem : GUIView
    {
        public UISprite icon;
        public UILabel title;
        public UILabel starCount;
        public UILabel description;
        public UISprite selection;

        GUIEndlessChallengeBuff parent;
        int buffId;
        public int index;
        public int cachedStarCount;


        /// <summary>
        /// Must run before any click, because the click handler dereferences parent.
        /// </summary>
        public void OnInit(GUIEndlessChallengeBuff panel, int index)
        {
            this.index = index;
            parent = panel;
            UIEventUtils.OnClick(this, () =>
            {
                parent.selectedBuffId = buffId;
                parent.selectedBuffStarCount = cachedStarCount;
                parent.SetItemSelection(this.index);
                parent.SetFakeSelectBuffLab();

                // An unaffordable buff is still selected; only a message warns. The parent's
                // select button then refuses to commit it.
                if (EndlessChallengeMan.LackOfStar(cachedStarCount))
                    UIUtils.ShowSystemNormalMessage(Locale.L("ui.endlesschallenge.lackof.star"));
            });
        }

        public void SetData(int buffId)
        {
            this.buffId = buffId;
            ConfEndlessChallengeBuff conf = Config.Get<ConfEndlessChallengeBuff>(buffId);
            // With no config entry, only buffId changes; the texts and cachedStarCount keep their
            // previous values.
            if (conf != null)
            {
                icon.SetSpriteEx(conf.buffIcon);
                cachedStarCount = conf.star_cost;
                starCount.SetTextEx(cachedStarCount.ToString());
                // The cost turns red if the stars are short at the moment SetData runs. It is
                // recoloured only on the next SetData.
                starCount.SetColorEx(EndlessChallengeMan.LackOfStar(cachedStarCount) ? Color.red : Color.white);
                title.SetTextEx(conf.Name);
                // The config value is multiplied by fake_buff_ratio and shown with a percent sign;
                // a product of 5 displays as "5%".
                description.SetTextEx(string.Format("{0}%", (conf.GetValue() * Config.endlesschallengeconst.fake_buff_ratio).ToString()));
            }
        }

        public void SetSelected(bool isSelected)
        {
            selection.SetActiveEx(isSelected);
        }
    }
}
