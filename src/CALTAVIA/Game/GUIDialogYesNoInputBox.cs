/*
 * Shows a yes/no dialog with a text input in one of three layouts, optionally with a cost.
 * RefreshData switches on the Cmd's style to choose which content object is visible, and takes the
 * content label and input from that object. OnShow binds the buttons and OnHide unbinds them. Yes
 * passes the typed text to the Cmd's callback, and the dialog closes only when the callback
 * returns true. No, the close button and, if allowed, a background click close it with a false
 * result.
 */
using UnityEngine;
using CALTAVIA.Unity;

namespace CALTAVIA.Game
{
    public class GUIDialogYesNoInputBox : GUIWindow
    {
        public GameObject contentNormal;
        public GameObject contentSingleLine;
        public GameObject contentMultiLine;

        public GameObject cost;
        public GUIIconMoney iconMoney;

        public UILabel labelTitle;
        public UILabel labelContent;
        public UILabel labelCost;
        public UILabel labelYes;
        public UILabel labelNo;
        public Collider cldYes;
        public Collider cldNo;
        public Collider close;

        /// <summary>
        /// Normal hides the cost panel, while the two cost styles show it and differ only in which
        /// input layout is visible.
        /// </summary>
        public enum Style
        {
            Normal,
            SingleLineWithCost,
            MultiLineWithCost,
        }

        /// <summary>
        /// Receives the typed text; returning false keeps the dialog open so the user can correct
        /// the input.
        /// </summary>
        public delegate bool YesCallback(string content);

        public class Cmd : CmdBase
        {
            public readonly string title;
            public readonly string content;
            public readonly string yes;
            public readonly string no;
            public readonly YesCallback yesCallback;
            public readonly EGoodsType goodsType;
            public readonly int goodsAmount;
            public readonly bool clickBackgroundAsNo;
            public readonly Style style;

            /// <summary>
            /// Used for dialogs without a cost: it sets cash with an amount of 0 and the Normal
            /// style. isOverLockUI chooses between the two command ids.
            /// </summary>
            public Cmd(string title, string content, string yes, string no, YesCallback yesCallback, bool clickBackgroundAsNo, bool isOverLockUI)
                : base(isOverLockUI ? CmdID.CmdOverLockDialogInputBox : CmdID.CmdDialogInputBox)
            {
                this.title = title;
                this.content = content;
                this.yes = yes;
                this.no = no;
                this.yesCallback = yesCallback;
                goodsType = EGoodsType.GOODS_CASH;
                goodsAmount = 0;
                this.clickBackgroundAsNo = clickBackgroundAsNo;
                style = Style.Normal;
            }

            /// <summary>
            /// isSingleLine chooses between the single-line and multi-line cost layouts; a cost Cmd
            /// never uses the Normal style.
            /// </summary>
            public Cmd(string title, string content, string yes, string no, YesCallback yesCallback,
                       EGoodsType goodsType, int goodsAmount, bool isSingleLine, bool clickBackgroundAsNo, bool isOverLockUI)
                : base(isOverLockUI ? CmdID.CmdOverLockDialogInputBox : CmdID.CmdDialogInputBox)
            {
                this.title = title;
                this.content = content;
                this.yes = yes;
                this.no = no;
                this.yesCallback = yesCallback;
                this.goodsType = goodsType;
                this.goodsAmount = goodsAmount;
                this.clickBackgroundAsNo = clickBackgroundAsNo;
                style = isSingleLine ? Style.SingleLineWithCost : Style.MultiLineWithCost;
            }
        }

        YesCallback yesCallback;
        /// <summary>
        /// The input of the layout that is currently visible; RefreshData sets it and OnClickYes
        /// reads its value.
        /// </summary>
        UIInput currentInput;

        void SetVisible(bool normal, bool singleLine, bool multiLine, bool moneyCost)
        {
            contentNormal.SetActiveEx(normal);
            contentSingleLine.SetActiveEx(singleLine);
            contentMultiLine.SetActiveEx(multiLine);
            cost.SetActiveEx(moneyCost);
        }

        void Start()
        {
        }

        void RefreshData()
        {
            if (Command == null)
                return;

            switch (Command.style)
            {
                case Style.SingleLineWithCost:
                    SetVisible(false, true, false, true);
                    // labelContent is replaced by the label found under the active layout, so the
                    // inspector value only lasts until the first refresh.
                    labelContent = contentSingleLine.GetComponentInChildren<UILabel>();
                    currentInput = contentSingleLine.GetComponent<UIInput>();
                    break;
                case Style.MultiLineWithCost:
                    SetVisible(false, false, true, true);
                    labelContent = contentMultiLine.GetComponentInChildren<UILabel>();
                    currentInput = contentMultiLine.GetComponent<UIInput>();
                    break;
                case Style.Normal:
                default:
                    SetVisible(true, false, false, false);
                    labelContent = contentNormal.GetComponentInChildren<UILabel>();
                    currentInput = contentNormal.GetComponent<UIInput>();
                    break;
            }

            // The input is emptied so text from an earlier use does not carry over, and the Cmd
            // content is shown as placeholder text rather than as a prefilled value.
            currentInput.SetTextEx(string.Empty);
            currentInput.SetDefaultTextEx(Command.content);
            labelTitle.SetTextEx(Command.title);
            labelYes.SetTextEx(Command.yes);
            labelNo.SetTextEx(Command.no);

            // The money icon is filled even for the Normal style, where the cost panel is hidden.
            iconMoney.SetDataAward(Command.goodsType, Command.goodsAmount);
        }

        protected override void OnShow()
        {
            // These bindings are paired with the resets in OnHide, so each showing has exactly the
            // handlers set here. The close collider is routed to No.
            cldYes.OnClick(OnClickYes);
            cldNo.OnClick(OnClickNo);
            this.close.OnClick(OnClickNo);
            RefreshData();
        }

        protected override void OnHide()
        {
            cldYes.ResetOnClick();
            cldNo.ResetOnClick();
            this.close.ResetOnClick();
        }

        /// <summary>
        /// With no Cmd or no callback, Yes closes the dialog with false. If a callback exists but
        /// no input was found, nothing happens and the dialog stays open.
        /// </summary>
        public void OnClickYes()
        {
            // no callback, close itself
            if (Command == null || Command.yesCallback == null)
            {
                Finish(false);
                return;
            }

            if (currentInput != null && Command.yesCallback(currentInput.value))
                Finish(true);
        }

        public void OnClickNo()
        {
            Finish(false);
        }

        public override void OnClickLockBack()
        {
            // A background click closes the dialog, with false, only when the Cmd allows it;
            // otherwise it is ignored.
            if (Command.clickBackgroundAsNo)
                Finish(false);
        }

        private Cmd Command { get { return GetCmd<Cmd>(); } }
    }
}
