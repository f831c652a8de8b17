/*
 * Provides the concrete dialog controls that each render one kind of DialogContent, from plain
 * text and icons to timers, a number spinner, a text field and a clickable button. A control
 * accepts content only if the base exact-type check passes and the content also implements the
 * matching content interface. InterpreteContent casts the content, caches it where later callbacks
 * need it and writes it into NGUI widgets, while Clear blanks those widgets. Interactive controls
 * route user input and timer events back to the cached content through its callback methods.
 */
using System;
using System.Text;
using CALTAVIA.Unity;
using UnityEngine;


namespace CALTAVIA.Game
{
    public class GUIDialogButton : GUIDialogControl
    {
        [SerializeField]
        private Collider button;

        [SerializeField]
        private UILabel label;

        /// <summary>
        /// Cached at interpret time so a later click can call back into the content. It becomes
        /// null after non-button content, and clicks then do nothing.
        /// </summary>
        private IButtonContent buttonContent;

        protected Collider Button
        {
            get { return button; }
        }

        protected UILabel Label
        {
            get { return label; }
        }

        public override bool CanInterpreteContent(DialogContent content)
        {
            return base.CanInterpreteContent(content) && content is IButtonContent;
        }

        public override void InterpreteContent(DialogContent content)
        {
            buttonContent = content as IButtonContent;
            if (null == buttonContent)
            {
                Clear();
                return;
            }

            Label.SetTextEx(buttonContent.Text);
        }

        public override void Clear()
        {
            Label.SetTextEx(string.Empty);
        }

        /// <summary>
        /// Protected and virtual so subclasses can change click handling. The content callback runs
        /// before the optional close, so it runs while the window is still open.
        /// </summary>
        protected virtual void OnClickButton(EventArgs e)
        {
            if (null == buttonContent)
                return;

            buttonContent.OnClickButton(this, e);

            if (buttonContent.CloseWindowOnClick)
            {
                Window.Close();
            }
        }

        /// <summary>
        /// Hooks the collider's click to the parameterless overload below, which forwards the call
        /// with EventArgs.Empty.
        /// </summary>
        private void Start()
        {
            Button.OnClick(OnClickButton);
        }

        private void OnClickButton()
        {
            OnClickButton(EventArgs.Empty);
        }
    }

    public class GUIDialogCountdown : GUIDialogControl
    {
        [SerializeField]
        private GUICountdownLabel label;

        private ICountdownContent countdownContent;

        protected GUICountdownLabel Label
        {
            get { return label; }
        }

        public override bool CanInterpreteContent(DialogContent content)
        {
            return base.CanInterpreteContent(content) && content is ICountdownContent;
        }

        public override void InterpreteContent(DialogContent content)
        {
            // Without a countdown label the method returns before caching the content, so
            // OnTimeDue keeps whatever content it had before.
            if (null == label)
                return;

            countdownContent = content as ICountdownContent;
            if (null == countdownContent)
            {
                Clear();
                return;
            }

            // The remaining time is measured against TimeMan's clock. For example, now 1000 and
            // due 1600 starts the label with 600. When due is not later than now, the idle text is
            // shown instead.
            long now = Bean<TimeMan>.Instance.Now;
            long due = countdownContent.GetDue();

            if (now < due)
            {
                label.Customizer = countdownContent.GetCustomizer();
                label.Begin(due - now);
            }
            else
            {
                label.SetIdleText(countdownContent.GetIdleText());
            }
        }

        /// <summary>
        /// Stops any running countdown before blanking, so the countdown does not keep going behind
        /// an empty label.
        /// </summary>
        public override void Clear()
        {
            if (label)
            {
                label.End();
                label.SetIdleText(string.Empty);
            }
        }

        /// <summary>
        /// OnShow subscribes and OnHide unsubscribes, so the two must stay paired. Each unmatched
        /// OnShow adds another handler, and OnTimeDue would then run once per subscription.
        /// </summary>
        public override void OnShow()
        {
            if (label)
            {
                label.TimeDue += OnTimeDue;
            }
        }

        public override void OnHide()
        {
            if (label)
            {
                label.End();
                label.TimeDue -= OnTimeDue;
            }
        }

        /// <summary>
        /// Forwards the label's due event to the content last interpreted, and does nothing when
        /// there is none.
        /// </summary>
        private void OnTimeDue(object sender, EventArgs e)
        {
            if (null == countdownContent)
                return;

            countdownContent.OnTimeDue(this, e);
        }

    }


    public class GUIDialogIcon : GUIDialogControl
    {
        [SerializeField]
        private UISprite icon;

        private IIconContent iconContent;

        protected UISprite Icon
        {
            get { return icon; }
        }

        public override bool CanInterpreteContent(DialogContent content)
        {
            return base.CanInterpreteContent(content) && content is IIconContent;
        }

        /// <summary>
        /// Content of another type leaves the sprite as it was instead of hiding it. Only Clear
        /// sets alpha to zero, and a successful interpret restores full alpha.
        /// </summary>
        public override void InterpreteContent(DialogContent content)
        {
            iconContent = content as IIconContent;
            if (null == iconContent)
                return;

            Icon.SetAlphaEx(1.0f);
            Icon.SetSpriteEx(iconContent.Sprite);
        }

        public override void Clear()
        {
            Icon.SetAlphaEx(0.0f);
        }
    }


    public class GUIDialogIconWithCount : GUIDialogControl
    {
        [SerializeField] private GUIDialogIcon icon;

        [SerializeField]
        private UILabel label;

        private IIconWithCountContent iconWithCountContent;

        protected GUIDialogIcon Icon
        {
            get { return icon; }
        }

        protected UILabel Label
        {
            get { return label; }
        }

        public override bool CanInterpreteContent(DialogContent content)
        {
            return base.CanInterpreteContent(content) && content is IIconWithCountContent;
        }

        public override void InterpreteContent(DialogContent content)
        {
            iconWithCountContent = content as IIconWithCountContent;
            if (null == iconWithCountContent)
                return;

            // The nested icon control renders the icon part. The cast yields null when IconContent
            // is not a DialogContent, and the nested icon then keeps its current sprite.
            Icon.InterpreteContent(iconWithCountContent.IconContent as DialogContent);

            // With HideNonpositiveCount set, a count of 0 or below shows no text. Otherwise the
            // label reads "x" followed by the count, so 3 becomes x3, and -2 becomes x-2 when
            // hiding is off.
            if(iconWithCountContent.Count <= 0 && iconWithCountContent.HideNonpositiveCount)
            {
                Label.SetTextEx(string.Empty);
            }
            else
            {
                // A pooled builder may still hold earlier text, so its length is reset before use.
                // It goes back to the pool only after ToString has produced the string.
                StringBuilder sb = ObjectPool<StringBuilder>.Alloc();
                sb.Length = 0;
                sb.Append("x");
                sb.Append(iconWithCountContent.Count);
                Label.SetTextEx(sb.ToString());
                ObjectPool<StringBuilder>.Dealloc(sb);
            }
        }

        public override void Clear()
        {
            if (null != Icon)
            {
                Icon.Clear();
            }
            Label.SetTextEx(string.Empty);
        }
    }


    /// <summary>
    /// Fills the icon, name and text from IItemScriberContent. Acceptance also requires
    /// IScriberContent through the base check.
    /// </summary>
    public class GUIDialogItemScriber : GUIDialogScriber
    {
        public override bool CanInterpreteContent(DialogContent content)
        {
            return base.CanInterpreteContent(content) && content is IItemScriberContent;
        }

        public override void InterpreteContent(DialogContent content)
        {
            IItemScriberContent scriberContent = content as IItemScriberContent;
            if (null == scriberContent)
            {
                Clear();
                return;
            }

            Icon.ShowEx(scriberContent.IconData);
            LabelName.SetTextEx(scriberContent.Name);
            LabelText.SetTextEx(scriberContent.Text);
        }
    }


    public class GUIDialogLabel : GUIDialogControl
    {
        [SerializeField]
        private UILabel label;

        protected UILabel Label
        {
            get { return label; }
        }

        public override bool CanInterpreteContent(DialogContent content)
        {
            return base.CanInterpreteContent(content) && content is ILabelContent;
        }

        public override void InterpreteContent(DialogContent content)
        {
            ILabelContent labelContent = content as ILabelContent;
            if (null == labelContent)
            {
                Clear();
                return;
            }

            Label.SetTextEx(labelContent.Text);
        }

        public override void Clear()
        {
            Label.SetTextEx(string.Empty);
        }
    }


    public abstract class GUIDialogScriber : GUIDialogControl
    {
        [SerializeField]
        private UIUnifiedIcon icon;

        [SerializeField]
        private UILabel labelName;

        [SerializeField]
        private UILabel labelText;

        protected UIUnifiedIcon Icon
        {
            get { return icon; }
        }

        protected UILabel LabelName
        {
            get { return labelName; }
        }

        protected UILabel LabelText
        {
            get { return labelText; }
        }

        public override bool CanInterpreteContent(DialogContent content)
        {
            return base.CanInterpreteContent(content) && content is IScriberContent;
        }

        /// <summary>
        /// The icon is optional and null-checked, but both labels must be assigned or Clear fails.
        /// </summary>
        public override void Clear()
        {
            if (null != icon)
            {
                icon.Clear();
            }
            labelName.SetTextEx(string.Empty);
            labelText.SetTextEx(string.Empty);
        }
    }


    public class GUIDialogSpinner : GUIDialogControl
    {
        public event EventHandler RangeHitsTop;

        public event EventHandler RangeHitsBottom;

        [SerializeField]
        private UILabel labelNumber;

        [SerializeField]
        private Collider buttonPlus;

        [SerializeField]
        private Collider buttonMinus;

        [SerializeField]
        private Collider buttonPlusLot;

        [SerializeField]
        private Collider buttonMinusLot;

        /// <summary>
        /// Step size used by the lot buttons. It comes from the content and is 0 until content is
        /// interpreted.
        /// </summary>
        private int lot = 0;
        /// <summary>
        /// Range taken from the content. Null means there is no content, which makes Value read 0
        /// and all four buttons do nothing.
        /// </summary>
        private RangedValue<int> range;

        public int Value
        {
            get { return null == range ? 0 : range.Value; }
        }

        private ISpinnerContent spinnerContent;

        public override bool CanInterpreteContent(DialogContent content)
        {
            return base.CanInterpreteContent(content) && content is ISpinnerContent; 
        }

        public override void InterpreteContent(DialogContent content)
        {
            spinnerContent = content as ISpinnerContent;
            // This checks spinnerContent, so content of another type clears the spinner.
            if (null == spinnerContent)
            {
                Clear();
                return;
            }

            lot = spinnerContent.Lot;
            range = spinnerContent.Range;

            UpdateNumber();
        }

        public override void Clear()
        {
            range = null;
            labelNumber.SetTextEx(string.Empty);
        }

        /// <summary>
        /// On press, passes the action to LongPressTool for the pressed object with Int32.MaxValue
        /// as the third argument. On release, it unregisters that object.
        /// </summary>
        private void InitLongPress(Component c, Action act)
        {
            c.gameObject.OnPress(() =>
            {
                LongPressTool.Register(c.gameObject, act, Int32.MaxValue);
            });
            c.gameObject.OnRelease(() =>
            {
                LongPressTool.Unregister(c.gameObject);
            });
        }

        private void Start()
        {
            InitLongPress(buttonPlus, OnClickButtonPlus);
            InitLongPress(buttonPlusLot, OnClickButtonPlusLot);
            InitLongPress(buttonMinus, OnClickButtonMinus);
            InitLongPress(buttonMinusLot, OnClickButtonMinusLot);
        }
        
        /// <summary>
        /// When ShowUpperLimit is set, the value is snapped to UpperLimit on every interpret before
        /// it is displayed.
        /// </summary>
        private void UpdateNumber()
        {
            if (null == range)
                return;

            if (range.ShowUpperLimit)
            {
                range.Value = range.UpperLimit;
            }
            labelNumber.SetTextEx(range.Value);
        }

        /// <summary>
        /// Raises the public RangeHitsTop event first and then notifies the content. Callers in
        /// this class pass null as the event args.
        /// </summary>
        private void OnHitUpperLimit(EventArgs e)
        {
            if (null != RangeHitsTop)
            {
                RangeHitsTop(this, e);
            }

            if (spinnerContent != null)
            {
                spinnerContent.OnHitsTop(this, e);
            }
        }

        private void OnHitLowerLimit(EventArgs e)
        {
            if (null != RangeHitsBottom)
            {
                RangeHitsBottom(this, e);
            }

            if (spinnerContent != null)
            {
                spinnerContent.OnHitsBottom(this, e);
            }
        }

        private void OnClickButtonPlus()
        {
            Plus(1);
        }

        private void OnClickButtonPlusLot()
        {
            Plus(lot);
        }

        private void OnClickButtonMinus()
        {
            Minus(1);
        }

        private void OnClickButtonMinusLot()
        {
            Minus(lot);
        }

        /// <summary>
        /// The top event fires only when HitsTop was already true before this step and is still
        /// true after it, meaning a press made while already at the top. A step that moves from
        /// below onto the top fires nothing. In that same case LongPressTool.EnableExecute receives
        /// false; otherwise it receives true.
        /// </summary>
        private void Plus(int num)
        {
            if (null == range)
                return;

            bool prevHits = range.HitsTop;
            range.Value += num;
            labelNumber.SetTextEx(range.Value);
            bool currHits = range.HitsTop;

            if (prevHits && currHits)
                OnHitUpperLimit(null);

            LongPressTool.EnableExecute(null, !(prevHits && currHits));
        }

        /// <summary>
        /// Mirrors Plus for the bottom limit, using HitsBottom and OnHitLowerLimit.
        /// </summary>
        private void Minus(int num)
        {
            if (null == range)
                return;

            bool prevHits = range.HitsBottom;
            range.Value -= num;
            labelNumber.SetTextEx(range.Value);
            bool currHits = range.HitsBottom;

            if (prevHits && currHits)
                OnHitLowerLimit(null);

            LongPressTool.EnableExecute(null, !(prevHits && currHits));
        }
    }


    public class GUIDialogTextField : GUIDialogControl
    {
        [SerializeField]
        private UIInput input; 

        private ITextFieldContent textFieldContent;

        private bool validationHooked = false;

        protected UIInput Input
        {
            get { return input; }
        }

        public string Text
        {
            get
            {
                return null == Input ? string.Empty : Input.value;
            }
            set
            {
                if (null == Input)
                    return;
                
                Input.value = value;
            }
        }

        public override bool CanInterpreteContent(DialogContent content)
        {
            return base.CanInterpreteContent(content) && content is ITextFieldContent;
        }

        public override void InterpreteContent(DialogContent content)
        {
            textFieldContent = content as ITextFieldContent;
            if (null == textFieldContent)
            {
                Clear();
                return;
            }

            if (null == Input)
            {
                return;
            }

            // A null DefaultText leaves the label and the placeholder untouched, but the value
            // below is still assigned from it.
            if (null != textFieldContent.DefaultText)
            {
                if (null != Input.label)
                {
                    Input.label.text = textFieldContent.DefaultText;
                }
                Input.defaultText = textFieldContent.DefaultText;
            }

            Input.value = textFieldContent.DefaultText;
            // The selection state comes from SelectAllByDefault, while Awake turns off NGUI's
            // select-all-on-focus so focusing does not override it.
            Input.isSelected = textFieldContent.SelectAllByDefault;
        }

        public override void Clear()
        {
            if (null == Input)
            {
                return;
            }

            Input.value = string.Empty;
                
            if (null == Input.label)
            {
                return;
            }

            Input.label.text = string.Empty;
        }

        private void Awake()
        {
            if (Input != null)
            {
                Input.selectAllTextOnFocus = false;
            }
        }

        public override void OnHide()
        {
        }
    }
}
