/*
 * Declares content contracts that GUI widgets read from. They cover button text and click
 * handling, a countdown with a due time and an expiry handler, text-field settings with an
 * optional pre-validation delegate, and a spinner range with edge handlers.
 */
using System;

namespace CALTAVIA.Game
{
    public interface IButtonContent
    {
        string Text { get; }
        bool CloseWindowOnClick { get; }
        void OnClickButton(object sender, EventArgs e);
    }

    public interface ICountdownContent
    {
        long GetDue();
        string GetIdleText();
        GUICountdownLabel.PostCustomizer GetCustomizer();
        void OnTimeDue(object sender, EventArgs e);
    }

    /// <summary>
    /// Receives the candidate string and returns a bool verdict; ITextFieldContent.PreValidateCheck
    /// holds one of these.
    /// </summary>
    public delegate bool CheckMethod(string x);

    public interface ITextFieldContent
    {
        string Text { get; set; }
        string DefaultText { get; set; }
        bool SelectAllByDefault { get; set; }

        bool EnableCharacterValidation { get; set; }
        int MaxCharacterNum { get; set; }  // 暂不支持
        CheckMethod PreValidateCheck { get; set; }
    }

    public interface ISpinnerContent
    {
        RangedValue<int> Range { get; }
        int Lot { get; }
        /// <summary>
        /// OnHitsTop and OnHitsBottom use the standard (sender, EventArgs) handler shape, so they
        /// can be attached to EventHandler events.
        /// </summary>
        void OnHitsTop(object sender, EventArgs e);
        void OnHitsBottom(object sender, EventArgs e);
    }

    public interface IFactionCabinContent
    {
        void SetIcon(UISprite sprite);
        void SetLabel(GUICountdownLabel label);

        void Open();
    }

    public interface IEidolonCoupleLevelListItem
    {
        void Recycle();
    }

    public enum GUI3DEventType
    {
        BUTTON_CLICK,
    }
}
