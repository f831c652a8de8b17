/*
 * Extension methods that wrap a DataItem or an icon string in a new CommonDisplayIcon, so callers
 * always get an icon object back instead of null.
 */
#region


#endregion

namespace CALTAVIA.Game
{
    public static class IconUtils
    {
        /// <summary>
        /// when item == null, will return a new CommonDisplayIcon with 'Invisible' status
        /// </summary>
        public static IDisplayIcon ToDisplayIconEx(this DataItem item, bool showTip = false, int count = 1,
            DisplayIconFlag flag = DisplayIconFlag.None, DisplayIconStatus status = DisplayIconStatus.Normal)
        {
            // A null item gives an icon with only the Invisible status set. Data, Icon and Title
            // stay null, and the flag and status arguments are ignored.
            if (item == null) return new CommonDisplayIcon {Status = DisplayIconStatus.Invisible};
            return new CommonDisplayIcon
            {
                Data = item,
                Flag = flag,
                Status = status,
                Icon = item.Icon,
                Title = count.ToStringEx(),
            };
        }

        /// <summary>
        /// return a new CommonDisplayIcon with given icon
        /// </summary>
        public static IDisplayIcon ToDisplayIconEx(this string icon, DisplayIconFlag flag = DisplayIconFlag.None,
            DisplayIconStatus status = DisplayIconStatus.Normal)
        {
            // An empty or null icon string ignores the flag and status arguments and resets both
            // to None and Normal, with empty Icon and Title.
            if (string.IsNullOrEmpty(icon))
                return new CommonDisplayIcon
                {
                    Data = null,
                    Flag = DisplayIconFlag.None,
                    Status = DisplayIconStatus.Normal,
                    Icon = "",
                    Title = "",
                };
            // Data is not set on this path, so it stays null, and Title is always empty.
            return new CommonDisplayIcon
            {
                Flag = flag,
                Status = status,
                Icon = icon,
                Title = ""
            };
        }

    }
}
