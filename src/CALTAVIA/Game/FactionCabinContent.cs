/*
 * Base content model behind a faction cabin display board. FindContentForConfig dispatches on the
 * config's functionality: building facilities go to the facility factory, activities go to the
 * activity factory, and Nil gets a plain instance that only carries its config. The base members
 * give neutral defaults (not locked, no unlock text, level 0, no badge count, no business hours)
 * that subclasses override. The UI reads these values, calls the Set* methods to draw the board,
 * OnGuiShow to refresh, Open on tap and OnCountdownFinish when a countdown ends. PromisePageReturn
 * lets subclasses ask the facility navigation page to reappear after they open another window.
 */
using System;
using UnityEngine;
using CALTAVIA.Unity;

namespace CALTAVIA.Game
{
    /// <summary>
    /// 帮派设施
    /// </summary>
    public class FactionCabinContent
    {
        /// <summary>
        /// 根据展板类型查找对应的数据
        /// </summary>
        /// <returns>展板对应的数据</returns>
        /// <param name="conf">展板配置</param>
        public static FactionCabinContent FindContentForConfig(ConfFactionCabin conf)
        {
            if (null == conf)
            {
                return null;
            }

            // The result may be null even for a listed functionality. The facility factory returns
            // null when the local user is not a decent faction member, and the activity factory
            // has no case for FactionBoss or FortuneDungeon. Values outside the listed cases fall
            // through to the final null.
            switch (conf.funtionality)
            {
                case FactionCabinFunctionality.MainHall:
                case FactionCabinFunctionality.Research:
                case FactionCabinFunctionality.TrainingGround:
                case FactionCabinFunctionality.Shop:
                case FactionCabinFunctionality.Restaurant:
                    var facilityContent = FactionFacilityCabinContent.FindFacilityContentForConfig(conf);
                    return facilityContent;

                case FactionCabinFunctionality.CrystalTransport:
				case FactionCabinFunctionality.FactionWar:
				case FactionCabinFunctionality.FactionBoss:
				case FactionCabinFunctionality.FortuneDungeon:
                case FactionCabinFunctionality.Gambling:
                case FactionCabinFunctionality.RoutineDungeon:
				case FactionCabinFunctionality.ReinforcementHire:
                    var activityContent = FactionActivityCabinContent.FindActivityContentForConfig(conf);
                    return activityContent;

                // Nil cabins still get an instance so the board can be drawn from its config, but
                // Available reports them as unavailable.
                case FactionCabinFunctionality.Nil:
                    var c = new FactionCabinContent();
                    c.Conf = conf;
                    return c;
            }

            return null;
        }

        //-------------
        // Instance
        //-------------

        /// <summary>
        /// 展板配置
        /// </summary>
        /// <value>The conf.</value>
        public ConfFactionCabin Conf { get; set; }

        /// <summary>
        /// 设施可用
        /// </summary>
        /// <value><c>true</c> if this instance is available; otherwise, <c>false</c>.</value>
        public virtual bool Available {
            get {
                // False for a missing config or a Nil functionality. The gambling and war cabins
                // override this to report true.
                return null != Conf && FactionCabinFunctionality.Nil != Conf.funtionality;
            }
        }

        /// <summary>
        /// 设施被锁
        /// </summary>
        /// <value><c>true</c> if locked; otherwise, <c>false</c>.</value>
        public virtual bool Locked
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// 设施的解锁条件
        /// </summary>
        /// <value>The unlock condition.</value>
        public virtual string UnlockCondition
        {
            get
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// 设施的解锁等级
        /// </summary>
        /// <value>The level of the unlock.</value>
        public virtual int UnlockLevel
        {
            get
            {
                return 0;
            }
        }

        /// <summary>
        /// 展示营业时间开关，设定为false时，自动关闭倒计时
        /// </summary>
        /// <value><c>true</c> if should display business hours; otherwise, <c>false</c>.</value>
        public virtual bool ShallDisplayBusinessHours {
            get {
                return false;
            }
        }

        /// <summary>
        /// 提示图标数字
        /// </summary>
        /// <value>The headsup.</value>
        public virtual int Headsup {
            get {
                return 0;
            }
        }

        /// <summary>
        /// 实际的设施营业时间
        /// </summary>
        /// <value>The business hours.</value>
        public string BusinessHours
        {
            get
            {
                // Config text wins. For example, a business_hour key that localises to a non-empty
                // string is shown as is, and the subclass's generated BusinessHoursText is used
                // only when that key is empty or localises to empty.
                string customText = CustomBusinussHoursText;

                if (string.IsNullOrEmpty(customText))
                {
                    customText = BusinessHoursText;
                }

                return customText;
            }
        }

        /// <summary>
        /// 设施自动生成的营业时间
        /// </summary>
        /// <value>The business hours text.</value>
        public virtual string BusinessHoursText {
            get {
                return string.Empty;
            }
        }

        /// <summary>
        /// 配表自定义的营业时间
        /// </summary>
        /// <value>The custom bussiness hours text.</value>
        public string CustomBusinussHoursText {
            get {
                string customBusinessHours = string.Empty;

                // Requires Conf to be set. An empty business_hour key yields an empty string
                // without a locale lookup.
                if (!string.IsNullOrEmpty(Conf.business_hour)) {
                    customBusinessHours = Locale.L(Conf.business_hour);
                }

                return customBusinessHours;
            }
        }

        //--------------------------------
        // Derived class should call this
        // during UI refresh
        //--------------------------------

        /// <summary>
        /// 重绘设施UI时，派生类需调此方法，更新展示用变量
        /// </summary>
        public virtual void OnGuiShow() {}

        /// <summary>
        /// 设置展板Icon
        /// </summary>
        /// <param name="sprite">展板Icon游戏物体</param>
        public virtual void SetSprite(UISprite sprite)
        {
            // The sprite name comes straight from the config; with no config the sprite is set to
            // an empty name.
            string spriteName = string.Empty;

            if (null != Conf)
            {
                spriteName = Conf.icon_sprite;
            }

            sprite.SetSpriteEx(spriteName);
        }

        /// <summary>
        /// 设置展板标签
        /// </summary>
        /// <param name="label">展板标签游戏物体</param>
        public virtual void SetLabel(GUICountdownLabel label)
        {
            if (null == label) {
                return;
            }

            // The default board shows no countdown: the idle text is cleared and the label
            // switched off. A null label is ignored.
            label.SetIdleText(string.Empty);

            label.On = false;
        }

        /// <summary>
        /// 设置展板名字
        /// </summary>
        /// <param name="label">展板名字游戏物体</param>
        public virtual void SetName(UILabel label)
        {
            // Base boards show no name; subclasses override this to show their own.
            label.SetTextEx(string.Empty);
        }

        /// <summary>
        /// 打开设施
        /// </summary>
        public virtual void Open() {}

        /// <summary>
        /// 在数秒归零后的响应
        /// </summary>
        /// <param name="sender">倒计时截止事件发送方</param>
        /// <param name="e">公用事件参数</param>
        public virtual void OnCountdownFinish(object sender, EventArgs e) {}

        #region internal
        /// <summary>
        /// 在特定Window中打开当前FactionCabin，则要求当前Window（gambling、War、BOSS等）具有`IFactionFacilityCachedPage`接口， 并从`PromisePageRevisit()`回调中调用以重新显示帮派面板
        /// </summary>
        protected void PromisePageReturn()
        {
            // The navigation window is looked up by ID and cast. If it is not open or has another
            // type, the call returns without promising anything.
            var page = Bean<UIMan>.Instance.architectureMan.GetWindow(WindowID.WinFactionFacilityNavi)
                    as GUIFactionFacilities;

            if (null == page) {
                return;
            }

            page.PromisePageRevisit();
        }
        #endregion
    }
}
