/*
 * Opens the title group page by sending an empty command to the UI manager.
 */
namespace CALTAVIA.Game
{
    using UnityEngine;
    using CALTAVIA.Unity;

    public class TitleUITool
    {
        public static void OpenTitlePage()
        {
            CALTAVIA.Unity.UIMan uIMan = Bean<CALTAVIA.Unity.UIMan>.Instance;
            uIMan.NavigateShow(new CmdEmpty(CmdID.CmdTitleGroup));
        }

    }
}
