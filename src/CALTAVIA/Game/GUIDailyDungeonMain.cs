/*
 * Window listing the daily plays for one id. On show it sets the description from the Cmd's
 * config, fills currentDailyDungeons for that id and binds them to the list. The list's
 * GUIDailyDungeonItem cells use this window's texture holder for their banners. Each refresh
 * schedules a tutorial check, and the tutorial hooks find or click list items by a 1-based index.
 */
using UnityEngine;
using CALTAVIA.Unity;

namespace CALTAVIA.Game
{
    public class GUIDailyDungeonMain : GUIWindow
    {
        /// <summary>
        /// Currency bar command bound to its own daily-dungeon currency id.
        /// </summary>
        public class CmdCommonCurrency : GUICommonCurrency.Cmd
        {
            public CmdCommonCurrency() : base(CmdID.CmdDailyDungeonCurrency) { }
        }
        /// <summary>
        /// The parameterless constructor leaves dailyPlayId at 0.
        /// </summary>
        public class Cmd : CmdBase
        {
            public int dailyPlayId;
            public Cmd() : base(CmdID.CmdDailyDungeon) { }

            public Cmd(int dailyPlayId) : this()
            {
                this.dailyPlayId = dailyPlayId;
            }
        }

        public UILabel descLabel;
        public UIList itemList;

        private readonly GUITextureHolder textureHolder = new GUITextureHolder();

        /// <summary>
        /// Exposed so list items can register their banner textures with this window.
        /// </summary>
        public GUITextureHolder GetTextureHolder()
        {
            return textureHolder;
        }

        protected override void OnInit()
        {
            base.OnInit();
        }

        protected override void OnShow()
        {
            base.OnShow();
            textureHolder.OnWindowShow();
            var cmd = this.GetCmd<Cmd>();
            var conf = Config.Get<ConfDailyPlay>(cmd.dailyPlayId);
            // An unknown id stops after the holder is told of the show, and the list is not bound.
            if (conf == null)
                return;

            descLabel.SetTextEx(conf.desc.L());

            Singleton<DataRun>.Instance.dailyPlay.SetDailyDungeons(cmd.dailyPlayId);
            
            itemList.SetData(new ListProvider(Singleton<DataRun>.Instance.dailyPlay.currentDailyDungeons), true);          
        }

        protected override void OnRefresh()
        {
            base.OnRefresh();
            // The tutorial check is deferred by 0.1 seconds instead of running within the refresh.
            Bean<TimeMan>.Instance.AddWaitTimeAction(0.1f, () =>
            {
                Bean<TutorialMan>.Instance.CheckAndForceUIEventTriggerTutorial(TutorialTriggerUIEvent.TUTORIAL_TRIGGER_UI_EVENT_DAILY_DUNGEON);
            }, true);
        }

        protected override void OnHide()
        {
            textureHolder.OnWindowHide();
            base.OnHide();
        }

        #region tutorial4
        /// <summary>
        /// param is 1-based, so param 1 maps to ItemAt(0). Returns null when the list data is not a
        /// ListProvider, when there is no item at that index, or when the alias is unknown.
        /// </summary>
        public override GameObject GetButton(string buttonAlias, int param)
        {
            if (buttonAlias == "ClickDungeon")
            {
                ListProvider lister = itemList.GetData() as ListProvider;
                if (lister != null)
                {
                    GUIDailyDungeonItem item = itemList.ItemAt(param - 1) as GUIDailyDungeonItem;
                    if (item != null)
                    {
                        return item.gameObject;
                    }
                }
            }
            else if(buttonAlias == "WholeUI")
            {
                return this.gameObject;
            }
            return null;
        }
        /// <summary>
        /// Clicks the same item GetButton would return, through its public click handler, so the
        /// unlock check still applies.
        /// </summary>
        public override void DoTutorialStep(string buttonAlias, int param)
        {
            if (buttonAlias == "ClickDungeon")
            {
                ListProvider lister = itemList.GetData() as ListProvider;
                if (lister != null)
                {
                    GUIDailyDungeonItem item = itemList.ItemAt(param - 1) as GUIDailyDungeonItem;
                    if (item != null)
                    {
                        item.OnClickPlayButton();
                    }
                }
            }
        }
        #endregion
    }
}
