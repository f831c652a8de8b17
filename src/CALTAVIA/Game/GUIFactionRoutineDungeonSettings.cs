/*
 * Lets the player choose how the faction routine dungeon resets. The left option resets to the
 * previous chapter and the right option keeps the current chapter. OnShow subscribes to the
 * manager's FinishedSetResetMethod event and fills the labels through Setup. Confirm sends the
 * chosen option to the manager through SetResetMethod, and the window closes only when that event
 * comes back, or when Close or Cancel is clicked. The selection field is the only state Confirm
 * reads; Setup or the two option buttons set it, and OnHide removes the handler that OnShow added.
 */
using CALTAVIA.Unity;
using System;
using System.Text;
using UnityEngine;

namespace CALTAVIA.Game
{
    public class GUIFactionRoutineDungeonSettings : GUIWindow
    {
        // COMMANDS //////////////////////////////////////////////////////////////////////////

        public class Cmd : CmdBase
        {
            public Cmd() :
                base(CmdID.CmdFactionRoutineDungeonSettings)
            {
            }
        }

        public class CmdInChapters : CmdBase
        {
            public CmdInChapters() :
                base(CmdID.CmdFactionRoutineDungeonSettingsInChapters)
            {
            }
        }

        // ENUMS /////////////////////////////////////////////////////////////////////////////

        private enum ResetSelection
        {
            /// <summary>
            /// Confirm ignores clicks while the selection is in this state.
            /// </summary>
            None,
            /// <summary>
            /// ResetToPrevious goes with the left option and becomes true in SetResetMethod;
            /// ResetCurrent goes with the right option and becomes false.
            /// </summary>
            ResetToPrevious,
            ResetCurrent
        }

        // FIELDS ////////////////////////////////////////////////////////////////////////////

        [SerializeField]
        private Collider buttonClose;

        [SerializeField]
        private Collider buttonCancel;

        [SerializeField]
        private Collider buttonConfirm;

        [SerializeField]
        private UILabel labelMostAdvancedChapter;

        [SerializeField]
        private Collider buttonLeft;

        [SerializeField]
        private Collider buttonRight;

        [SerializeField]
        private GameObject goHiliteLeft;

        [SerializeField]
        private GameObject goHiliteRight;

        [SerializeField]
        private UILabel labelOptionLeft;

        [SerializeField]
        private UILabel labelOptionLeftHilite;

        [SerializeField]
        private UILabel labelCommentLeft;

        [SerializeField]
        private UILabel labelCommentLeftHilite;

        [SerializeField]
        private UILabel labelOptionRight;

        [SerializeField]
        private UILabel labelOptionRightHilite;

        [SerializeField]
        private UILabel labelCommentRight;

        [SerializeField]
        private UILabel labelCommentRightHilite;

        /// <summary>
        /// Starts as None and keeps its last value between shows, because Setup overwrites it only
        /// when a current chapter exists.
        /// </summary>
        private ResetSelection selection = ResetSelection.None;

        // CONSTRUCTORS ///////////////////////////////////////////////////////////////////////

        public GUIFactionRoutineDungeonSettings()
            : base()
        {
        }

        // VIRTUALS //////////////////////////////////////////////////////////////////////////

        protected override void OnInit()
        {
            base.OnInit();

            buttonClose.OnClick(OnClickButtonClose);
            buttonCancel.OnClick(OnClickButtonCancel);
            buttonConfirm.OnClick(OnClickButtonConfirm);
            buttonLeft.OnClick(OnClickButtonLeft);
            buttonRight.OnClick(OnClickButtonRight);
        }

        protected override void OnShow()
        {
            base.OnShow();

            // The handler is added before Setup and removed in OnHide, so each show adds exactly
            // one handler and a hidden window does not receive the event.
            Bean<FactionRoutineDungeonMan>.Instance.FinishedSetResetMethod += OnFinishedSetResetMethod;

            Setup();
        }

        protected override void OnHide()
        {
            base.OnHide();

            Bean<FactionRoutineDungeonMan>.Instance.FinishedSetResetMethod -= OnFinishedSetResetMethod;
        }

        // EVENT HANDLERS //////////////////////////////////////////////////////////////////

        private void OnFinishedSetResetMethod(object sender, EventArgs e)
        {
            // Confirm does not close the window itself; it closes here once the manager reports
            // that SetResetMethod has finished.
            Finish();
        }

        private void OnClickButtonClose()
        {
            Finish();
        }

        private void OnClickButtonCancel()
        {
            Finish();
        }

        private void OnClickButtonConfirm()
        {
            if (selection == ResetSelection.None)
            {
                return;
            }

            // Passes true for ResetToPrevious and false for ResetCurrent; the window stays open
            // until FinishedSetResetMethod is raised.
            Bean<FactionRoutineDungeonMan>.Instance.SetResetMethod(selection == ResetSelection.ResetToPrevious);
        }

        private void OnClickButtonLeft()
        {
            SelectLeft();
        }

        private void OnClickButtonRight()
        {
            SelectRight();
        }

        // UTILITIES ///////////////////////////////////////////////////////////////////////

        private void Setup()
        {
            // With no current chapter every label is blanked, and the selection and highlights
            // keep whatever they held before.
            DataFactionRoutineDungeonChapter curChapter = Bean<FactionRoutineDungeonMan>.Instance.CurrentChapter;
            if (curChapter == null)
            {
                Clear();
            }
            else
            {
                // Falls back to the current chapter when there is none before it, so on the first
                // chapter both options show the same name.
                var prevChapter = curChapter.PrevChapter ?? curChapter;
                SetupOption(labelCommentLeft, labelCommentLeftHilite, prevChapter);
                SetupOption(labelCommentRight, labelCommentRightHilite, curChapter);

                string theMostAdvancedName = Bean<FactionRoutineDungeonMan>.Instance.MostAdvancedChapterName;
                if (string.IsNullOrEmpty(theMostAdvancedName))
                {
                    labelMostAdvancedChapter.SetTextEx(string.Empty);
                }
                else
                {
                    // A pooled builder may still hold text from its last use, so its length is
                    // reset before formatting, and it goes back to the pool once the string has
                    // been taken.
                    StringBuilder sb = ObjectPool<StringBuilder>.Alloc();
                    sb.Length = 0;
                    sb.AppendFormat(FactionRoutineDungeonStrings.MostAdvancedChapter, theMostAdvancedName);
                    labelMostAdvancedChapter.SetTextEx(sb.ToString());
                    ObjectPool<StringBuilder>.Dealloc(sb);
                }

                // The initial choice follows the manager's ResetToLastChapter flag: true
                // highlights the left option and false highlights the right.
                if (Bean<FactionRoutineDungeonMan>.Instance.ResetToLastChapter)
                {
                    selection = ResetSelection.ResetToPrevious;
                }
                else
                {
                    selection = ResetSelection.ResetCurrent;
                }
                Select(selection == ResetSelection.ResetToPrevious);
            }
        }

        /// <summary>
        /// Formats the chapter name into the settings template and writes the same text to both the
        /// normal and the highlighted label, so the option reads the same in either visual state.
        /// </summary>
        private void SetupOption(UILabel labelComment, UILabel labelCommentHilite, DataFactionRoutineDungeonChapter chapter)
        {
            string template = FactionRoutineDungeonStrings.SettingsChapterName;
            StringBuilder sb = ObjectPool<StringBuilder>.Alloc();
            sb.Length = 0;
            sb.AppendFormat(template, chapter.Name);
            string text = sb.ToString();
            labelComment.SetTextEx(text);
            labelCommentHilite.SetTextEx(text);
            ObjectPool<StringBuilder>.Dealloc(sb);
        }

        /// <summary>
        /// Only text is cleared here; the highlight objects and the selection field are left
        /// unchanged.
        /// </summary>
        private void Clear()
        {
            labelCommentLeft.SetTextEx(string.Empty);
            labelCommentRight.SetTextEx(string.Empty);
            labelCommentLeftHilite.SetTextEx(string.Empty);
            labelCommentRightHilite.SetTextEx(string.Empty);
            labelMostAdvancedChapter.SetTextEx(string.Empty);
        }

        private void SelectLeft()
        {
            selection = ResetSelection.ResetToPrevious;
            Select(true);
        }

        private void SelectRight()
        {
            selection = ResetSelection.ResetCurrent;
            Select(false);
        }

        /// <summary>
        /// Exactly one highlight is active at a time: true shows the left one and hides the right,
        /// and false does the reverse. Callers set selection first, because this method only
        /// updates the visuals.
        /// </summary>
        private void Select(bool selectLeft)
        {
            goHiliteLeft.SetActiveEx(selectLeft);
            goHiliteRight.SetActiveEx(!selectLeft);
        }
    }
}
