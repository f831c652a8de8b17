namespace CALTAVIA.Game
{
    /// <summary>
    /// Button aliases the tutorial asks a screen's GetButton for, as the other screens spell them.
    /// </summary>
    public static class GUITexts
    {
        public const string IntroduceArea1 = "IntroduceArea1";
        public const string IntroduceArea2 = "IntroduceArea2";
        public const string IntroduceArea3 = "IntroduceArea3";
        public const string IntroduceArea4 = "IntroduceArea4";
        public const string ClickBtnEnter = "ClickBtnEnter";
    }
}
