/*
 * Shows one line of a scripted dialogue as a commander popup during a fight. A caller stores the
 * dialogue, the sentence and the auto-disappear flag in the Cmd, and OnRefresh reads them to fill
 * the text, speaker name and icon and to play the voice. While a sentence is active, each late
 * update advances the dialogue, and when auto-disappear is set it moves to the next sentence after
 * that sentence's show time. Showing the window hides the fight screen's left panel and hiding
 * restores it; a dialogue already marked finished closes the window on refresh.
 */
using CALTAVIA.Unity;
namespace CALTAVIA.Game
{
    public class GUIDialogCommander : GUIWindow
    {
        public class Cmd : CmdBase
        {
            public ConfSentence Stc { get; private set; }
            public Dialogue Dlg { get; private set; }
            public bool AutoDisappear { get; private set; }

            public Cmd() : base(CmdID.CmdDialogCommander)
            {
            }

            public void ShowSentence(Dialogue dlg, ConfSentence stc, bool autoDisappear)
            {
                Dlg = dlg;
                Stc = stc;
                AutoDisappear = autoDisappear;
            }
        }

        float _wordShowedTime = 0f;
        int _wordShowedCount = 0;
        float _showWordSpeed = 15;
        string _word = string.Empty;
        bool _started = false;
        /// <summary>
        /// True while no sentence is active; it stops all per-frame work, including the dialogue's
        /// own update.
        /// </summary>
        bool _finished = true;

        //显示剧本的文字
        public UILabel lblText;
        public UILabel lblName;
        public UIUnifiedIcon icon;

        Dialogue _dlg;
        float _disappearTime = 3;
        bool _autoDisappear;

        void _Start()
        {
            if (_started)
            {
                return;
            }
            _started = true;
        }

        protected override void OnShow()
        {
            _Start();
            OnRefresh();
            Bean<UIMan>.Instance.UpdateCmd<GUIFightMain.Cmd>(cmd => cmd.HideLeftPanel());
        }
        protected override void OnHide()
        {
            _dlg = null;
            _finished = true;
            Bean<UIMan>.Instance.UpdateCmd<GUIFightMain.Cmd>(cmd => cmd.ShowLeftPanel());
        }

        protected override void OnRefresh()
        {
            _Start();
            var cmd = GetCmd<Cmd>();
            if (cmd != null && cmd.Dlg != null && cmd.Stc != null)
            {
                _ShowSentence(cmd.Dlg, cmd.Stc, cmd.AutoDisappear);
                if (cmd.Dlg.Finished == true)
                {
                    _finished = true;
                    Finish(null);
                }
            }
        }

        private bool _ShowSentence(Dialogue dlg, ConfSentence stc, bool autoDisappear)
        {
            _dlg = dlg;
            _finished = false;
            _autoDisappear = autoDisappear;
            // The localized text and speaker name are format strings whose {0} is replaced with
            // the host player's name.
            _word = string.Format(Locale.L(stc.word), Client.Character.PlayerManager.Instance.GetHostPlayer().Name);
            _wordShowedTime = 0;
            // -1 marks the full text as already shown, so the late update only counts toward the
            // disappear time.
            _wordShowedCount = -1;
            
            lblText.text = _word;
            if (stc.roleName == null)
            {
                lblName.text = string.Empty;
            }
            else
            {
                lblName.text = string.Format(Locale.L(stc.roleName), Client.Character.PlayerManager.Instance.GetHostPlayer().Name);
            }

            icon.Params.SetOnlyMain(true);
            icon.Show(stc);
            dlg.PlayAudio(stc.voice);

            _autoDisappear = autoDisappear;
            // The show time from the sentence config replaces the default of 3 seconds.
            _disappearTime = stc.showTime;

            return true;
        }

        protected override void _OnLateUpdate()
        {
            if (_finished == true)
                return;

            float fDetal = UnityEngine.Time.deltaTime;

            if (_dlg != null)
            {
                _dlg.Update(fDetal);
            }

            _wordShowedTime += fDetal;
            if (_wordShowedCount < 0)
            {
                // Without auto-disappear the line stays until something else advances or hides it,
                // though the timer keeps running.
                if (_autoDisappear == true && _wordShowedTime > _disappearTime)
                {
                    _finished = true;
                    // Set before advancing; a new sentence shown through OnRefresh sets it back to
                    // false in _ShowSentence.
                    _dlg.NextSentence(null);
                }
            }
            else
            {
                int nShowedCount = (int)(_wordShowedTime * _showWordSpeed);
                if (nShowedCount >= _word.Length)
                {
                    lblText.text = _word;
                    _wordShowedCount = -1;
                    _wordShowedTime = 0;
                }
                else
                {
                    if (nShowedCount != _wordShowedCount)
                    {
                        _wordShowedCount = nShowedCount;
                        lblText.text = _word.Substring(0, _wordShowedCount);
                    }
                }
            }
        }
    }
}
