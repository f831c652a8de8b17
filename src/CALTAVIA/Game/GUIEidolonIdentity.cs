/*
 * Shows an eidolon's coloured name. Once the eidolon is unlocked it also shows the level, either
 * through the max-level format or as the level prefix followed by the number.
 */
using CALTAVIA.Unity;
using System.Text;
using UnityEngine;

namespace CALTAVIA.Game
{
    public class GUIEidolonIdentity : GUIView
    {
        [SerializeField]
        UILabel nameLabel;
        [SerializeField]
        UILabel levelLabel;

        const string MaxLevelText = "ui.eidolon.label.max_level";
        DataEidolon currentlyDisplaying;

        public void Setup(DataEidolon eidolon)
        {
            if (eidolon == null)
                return;
            currentlyDisplaying = eidolon;

            nameLabel.SetTextEx(eidolon.NameWithColor);
            if (!eidolon.Unlocked)
            {
                levelLabel.SetTextEx(string.Empty);
            }
            else
            {
                // The pooled StringBuilder may still hold text, so its length is reset to 0; it
                // goes back to the pool after ToString.
                var sb = ObjectPool<StringBuilder>.Alloc();
                sb.Length = 0;
                if (eidolon.IsLevelMax)
                {
                    // The localized max-level string is used as a format with the level as its
                    // argument.
                    sb.AppendFormat(Locale.L(MaxLevelText), eidolon.Level);
                }
                else
                {
                    sb.Append(StringConstants.Level);
                    sb.Append(eidolon.Level);
                }
                levelLabel.SetTextEx(sb.ToString());
                ObjectPool<StringBuilder>.Dealloc(sb);
            }
        }
    }
}
