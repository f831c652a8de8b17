/*
 * Declares the fight window shown while waiting for teammates, with a nested Cmd bound to
 * CmdFightWaitingTeammate. Its show, late-update and destroy hooks do nothing, and its init only
 * calls the base.
 */
using UnityEngine;
using CALTAVIA.Unity;
using Unity = CALTAVIA.Unity;
using CMD = CALTAVIA.Unity.CmdBase;
using CALTAVIA.Game;
namespace CALTAVIA.Game
{
    public class GUIFightMainWaitTeammate : GUIWindow
    {
        public class Cmd : CmdBase
        {
            public Cmd() : base(CmdID.CmdFightWaitingTeammate)
            {}
        }

        protected override void OnInit()
        {
            base.OnInit();
        }

        protected override void OnShow()
        {
        }

        protected override void _OnLateUpdate()
        {
        }

        protected override void OnBeforeDestroy()
        {
        }
    }
}
