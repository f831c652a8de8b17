/*
 * Shows a short coloured message that closes itself. OnShow sets a hide deadline Duration seconds
 * ahead, OnRefresh sets the text and picks the colour from the message type, and Update closes the
 * window once the deadline has passed.
 */
using CALTAVIA.Unity;
using UnityEngine;

namespace CALTAVIA.Game
{
    public class GUIFloatingMessage : GUIWindow
    {
        public UILabel label;

        public class Cmd : CmdBase
        {
            public enum MessageType
            {
                Normal,
                Error,
                NetworkError
            }

            public string message;
            public MessageType type = MessageType.Normal;

            public Cmd(string message, MessageType type = MessageType.Normal)
                : base (CmdID.CmdFloatingMessage)
            {
                this.message = message;
                this.type = type;
            }
        }

        private Cmd Command { get { return GetCmd<Cmd>(); } }

        protected override void OnShow()
        {
            base.OnShow();
            // Example: shown at Time.time 10.0, the message closes at the first Update after 11.0.
            timeToHide = Time.time + Duration;
        }

        protected override void OnRefresh()
        {
            base.OnRefresh();
            label.SetTextEx(Command.message);
            label.SetColorEx(TypeToColor(Command.type));
        }

        /// <summary>
        /// Error is red, NetworkError is a red-pink, and any other type is green. All of them use
        /// 0.7 alpha.
        /// </summary>
        private Color TypeToColor(Cmd.MessageType type)
        {
            switch (type)
            {
                case Cmd.MessageType.Error:
                    return new Color(1f, 0f, 0f, 0.7f);
                case Cmd.MessageType.NetworkError:
                    return new Color(1f, 0.078f, 0.576f, 0.7f);
                default:
                    return new Color(0f, 1f, 0f, 0.7f);
            }
        }

        const int Duration = 1;

        /// <summary>
        /// A value of -1 means no hide is pending. Update resets it to -1 before calling Finish, so
        /// each showing closes once.
        /// </summary>
        float timeToHide = -1;

        void Update()
        {
			if (timeToHide > 0 && timeToHide < Time.time)
            {
                timeToHide = -1;
                Finish();
            }
        }
    }
}
