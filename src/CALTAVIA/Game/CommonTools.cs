/*
 * General UI helpers: reparenting and resetting transforms, cloning a view under a parent, graying
 * widgets, and mapping goods types and quality levels to icons, colors and localized text. Quality
 * colors come through ColorPaletteTool, and quality descriptions come from common config arrays
 * indexed by quality minus one. Hot-fix notices share a static flag: one arriving outside the main
 * city is held until OnHotFixLateShow, which shows it once and clears the flag.
 */
using CALTAVIA.Unity;
using UnityEngine;

namespace CALTAVIA.Game
{
    public static class CommonTools
    {
        public static void SetParent(Transform transform, Transform parent)
        {
            if (transform == null)
            {
                LogMan.Crash("SetParent called but transform is null!");
                return;
            }

            // Sets the parent directly and then resets the local transform, so the child sits at
            // the parent's origin with unit scale instead of keeping its world placement.
            transform.parent = parent;
            ResetTransform(transform);
        }

        public static void SetParentWithLayer(Transform transform, Transform parent)
        {
            SetParent(transform, parent);
            if (transform != null && parent != null)
            {
                // Copies the parent's layer to the root object only, not to its children.
                transform.gameObject.layer = parent.gameObject.layer;
            }
        }

        public static void ResetTransform(this Transform transform)
        {
            if (transform == null)
                return;

            transform.localPosition = Vector3.zero;
            transform.localRotation = Quaternion.identity;
            transform.localScale = Vector3.one;
        }

        public static T CreateFromExample<T>(this Transform parent, T source) where T : GUIView
        {
            if (source == null)
            {
                LogMan.Crash("CreateItem called but source is null!");
                return null;
            }

            if (parent == null)
            {
                LogMan.Crash("CreateItem called but parent is null!");
                return null;
            }

            // The clone is placed and reset under the parent, and T is read from its root object;
            // null is returned if the root lacks that component.
            var itemObject = UnityEngine.Object.Instantiate(source.gameObject);
            if (itemObject == null)
            {
                LogMan.Crash("CreateItem called but UnityEngine.Object.Instantiate(source) as GameObject is null!");
                return null;
            }

            SetParent(itemObject.transform, parent);

            T item = itemObject.GetComponent<T>();
            return item;
        }

        //内容上灰
        public static void SetGray(UIWidget widget, bool needGray)
        {
            if (widget == null)
                return;
            // Includes inactive children; only labels and sprites change, other widget types are
            // left as they are.
            var widgets = widget.GetComponentsInChildren<UIWidget>(true);
            foreach (var va in widgets)
            {
                if (va is UILabel)
                    (va as UILabel).grayScale = needGray;
                else if (va is UISprite)
                    (va as UISprite).grayScale = needGray;
            }
        }

        public static string GetConcurrencyIcon(EGoodsType t)
        {
            switch (t)
            {
                case EGoodsType.GOODS_CASH:
                case EGoodsType.GOODS_MONEY:
                    // Cash and money icons come from the currency manager, the tower point icon
                    // from the system icon table; other types log and return an empty path.
                    return Bean<CurrencyMan>.Instance.GetCurrencyIconPath(t);
                case EGoodsType.GOODS_TOWER_POINT:
                    return Config.systemicons[SystemIconType.ICON_TOWER_POINT];
            }
            LogMan.Crash("unexpected bonus type! {0} set to money", t);
            return string.Empty;
        }

        public static Color GetCommonQualityColor(this int quality)
        {
            string key = string.Format("quality.color.lv{0}",quality);
            return ColorPaletteTool.GetColor(key);
        }

        public static string GetCommonQualityColorString(int quality)
        {
            string key =  string.Format("quality.color.lv{0}",quality);
            return ColorPaletteTool.GetColorHtmlString(key);
        }

        public static string GetCommonQualityColorShortDesc(int quality)
        {
            // Quality 1 maps to index 0; quality 0 or a quality past the array length returns an
            // empty string.
            int index = quality - 1;
            if(index > -1 && index < Config.commonconst.common_quality_color_short_desc.Length)
            {
                return Locale.L(Config.commonconst.common_quality_color_short_desc[index]);
            }
            
            return string.Empty;
        }

        public static string GetCommonQualityColorDesc(int quality)
        {
            int index = quality - 1;
            if(index > -1 && index < Config.commonconst.common_quality_color_desc.Length)
            {
                return Locale.L(Config.commonconst.common_quality_color_desc[index]);
            }
            
            return string.Empty;
        }

        public static string GetRomanNumber(int i)
        {
            // Clamped to 1 through 12, so 0 reads the key for 1 and 15 the key for 12.
            i = i < 1 ? 1 : i;
            i = i > 12 ? 12 : i;
            return Locale.L(string.Format("ui.roman.num.{0}", i));
        }

        /// <summary>
        /// Set when a hot-fix notice arrives away from the main city, waiting for the late show.
        /// </summary>
        static bool recvHotFix = false;
        
        // 热更新提示, 立即显示
        public static void OnHotFixImmediatelyShow()
        {
            if (Singleton<Game>.Instance.IsInMainCity())
            {
                ShowHotFixMessageBox();
            }
            else
            {
                recvHotFix = true;
            }
        }

        // 热更新提示, 延时显示,不打断玩家节奏
        public static void OnHotFixLateShow()
        {
            if (CommonTools.recvHotFix)
            {
                CommonTools.recvHotFix = false;
                ShowHotFixMessageBox();
            }
        }

        private static void ShowHotFixMessageBox()
        {
            // The message uses the reason text for a data serial mismatch, and its only button
            // logs the user out.
            string reason = ErrorMan.FormatRejectReason(new RejectReason(FFResult.Net_DataSerialMissMatch, 0, ""));
            Singleton<VirtualUIMan>.Instance.ShowYesMessageOverLockUI(Locale.L("boot.net.reconnect.logout", reason, string.Empty), Locale.L("boot.confirm"), Bean<Net.SyncLayer>.Instance.UserLogout);

        }
    }
}
