/*
 * Label that, on start, replaces its text with the localized string for locale when that key is
 * set.
 */
namespace CALTAVIA.Game
{
    public class UILocaleLabel : UILabel
    {
        public string locale;

        protected override void OnStart()
        {
            base.OnStart();
            if (!string.IsNullOrEmpty(locale))
                text = Locale.L(locale);
        }
    }
}
