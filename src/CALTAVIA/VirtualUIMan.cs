/*
 * Routes user-facing calls from code below the presentation layer through the single IVirtualUI
 * kept in a private field. Until Init stores a non-null UI, messages only go to the log and every
 * other call does nothing, so a call that returns a window or a name gets null and a cost check
 * gets false. The static hyperlink half keeps one process-wide table of click callbacks per link
 * type. It also builds and splits the "TT:payload" text that names a link.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace CALTAVIA
{
    /// <summary>
    /// UI calls of the code below the presentation layer (managers, boot, Lua): each goes to the
    /// IVirtualUI given to Init (GameVirtualUI in the game). Before Init nothing is shown.
    /// Chat hyperlinks are "[url=TT:payload]": TT the two-digit ELabelHyperlinkType, payload the
    /// parameters joined by '_'.
    /// </summary>
    public class VirtualUIMan : Singleton<VirtualUIMan>
    {
        /// <summary>
        /// Both the joiner in StringFormatChatHyperlinkParameters and SplitData use this character,
        /// so the two stay in step. A parameter whose own text contains it splits into extra
        /// fields.
        /// </summary>
        private const char DataSeparator = '_';

        /// <summary>
        /// Holds one multicast delegate per link type. A type has no entry until a listener is
        /// added, and the entry is dropped again when its last listener is removed. The table is
        /// static, so Init does not reset it.
        /// </summary>
        public static Dictionary<ELabelHyperlinkType, Action<string>> labelHyperlinkTypeCallbackDic = new Dictionary<ELabelHyperlinkType, Action<string>>();

        private IVirtualUI ui;

        /// <summary>
        /// Init may be given null, which sends every later call back to its fallback. Each call
        /// with a non-null UI runs OnInit again, even when it is the same UI.
        /// </summary>
        public void Init(IVirtualUI virtualUI)
        {
            ui = virtualUI;
            if (ui != null) ui.OnInit();
        }

        public void ShowMessage(string msg)
        {
            // With no UI the message goes to the Info log as the argument of a "{0}" pattern, not
            // as the pattern itself.
            if (ui != null) ui.ShowMessage(msg);
            else LogMan.Info("{0}", msg);
        }

        public void ShowErrorMessage(string msg)
        {
            // Both error kinds fall back to the same Error log, so they can't be told apart there.
            if (ui != null) ui.ShowErrorMessage(msg);
            else LogMan.Error("{0}", (object)msg);
        }

        public void ShowNetworkErrorMessage(string msg)
        {
            if (ui != null) ui.ShowNetworkErrorMessage(msg);
            else LogMan.Error("{0}", (object)msg);
        }

        public IVirtualWindow ShowYesNoMessage(string title, string msg, string yes, string no, Action<bool> result)
        {
            // The last argument is the only difference from the OverLockUI variant. With no UI,
            // null is returned and result is never called, so callers must handle a null window.
            return ui != null ? ui.ShowYesNoMessage(title, msg, yes, no, result, false) : null;
        }

        public IVirtualWindow ShowYesNoMessageOverLockUI(string title, string msg, string yes, string no, Action<bool> result)
        {
            return ui != null ? ui.ShowYesNoMessage(title, msg, yes, no, result, true) : null;
        }

        public IVirtualWindow ShowYesMessage(string msg, string btn, Action result)
        {
            // The same rule applies to the one-button box: with no UI it returns null and result
            // never runs.
            return ui != null ? ui.ShowYesMessage(msg, btn, result, false) : null;
        }

        public IVirtualWindow ShowYesMessageOverLockUI(string msg, string btn, Action result)
        {
            return ui != null ? ui.ShowYesMessage(msg, btn, result, true) : null;
        }

        public void ShowReturnMainCityBoxOverLockUI(string msg, string btn)
        {
            // There is no plain variant of this box; the over-lock flag is always true.
            if (ui != null) ui.ShowReturnCityBox(msg, btn, true);
        }

        public void DarkScreen(bool darken)
        {
            if (ui != null) ui.DarkScreen(darken);
        }

        public void TryShowUrgentMessage()
        {
            if (ui != null) ui.TryShowUrgentMessage();
        }

        public void FindFaction(int alias)
        {
            if (ui != null) ui.FindFaction(alias);
        }

        public void ShowUI(CmdID cmd, object data = null)
        {
            if (ui != null) ui.ShowUI(cmd, data);
        }

        public void HideUIIfActived(CmdID cmd)
        {
            if (ui != null) ui.HideUIIfActived(cmd);
        }

        public void OpenModule(ModuleName module, int id = 0)
        {
            if (ui != null) ui.OpenModule(module, id);
        }

        public void CloseRoomUIByForce()
        {
            if (ui != null) ui.CloseRoomUIByForce();
        }

        public string GetRemoteName(IRemoteName r)
        {
            // Returns null when no UI is set, so callers that show or join the name must handle
            // null.
            return ui != null ? ui.GetRemoteName(r) : null;
        }

        public void NoticeAchievementOutside(ConfAchievementForOutside confOutside)
        {
            if (ui != null) ui.NoticeAchievementOutside(confOutside);
        }

        public void OpenUrl(string url)
        {
            if (ui != null) ui.OpenUrl(url);
        }

        public void DoAutoLogin()
        {
            if (ui != null) ui.DoAutoLogin();
        }

        /// <summary>
        /// Without a UI nothing can be checked against the player's goods, so the answer is no.
        /// </summary>
        public bool CheckCostAndCondition(ConfCost[] costs, bool prompt, int multiplicator)
        {
            return ui != null && ui.CheckCostAndCondition(costs, prompt, multiplicator);
        }

        #region hyperlink

        public static void OnClickLabelHyperlink(ELabelHyperlinkType type, string value)
        {
            Action<string> callback;
            // The callback != null check covers a table entry that holds null, which happens when
            // null is the first listener added for a type. An unknown type is a silent no-op.
            // Combined listeners run in the order they were added, and each gets the same value.
            if (labelHyperlinkTypeCallbackDic.TryGetValue(type, out callback) && callback != null)
                callback(value);
        }

        public static void AddLabelHyperlinkClickListener(ELabelHyperlinkType type, Action<string> callback)
        {
            Action<string> old;
            labelHyperlinkTypeCallbackDic.TryGetValue(type, out old);
            // Adding to a missing (null) delegate gives just callback, so the first listener needs
            // no special case. Adding the same callback twice makes it run twice per click.
            labelHyperlinkTypeCallbackDic[type] = old + callback;
        }

        public static void RemoveChatHyperlinkClickListener(ELabelHyperlinkType type, Action<string> callback)
        {
            Action<string> old;
            if (!labelHyperlinkTypeCallbackDic.TryGetValue(type, out old)) return;
            // Delegate removal takes out the last matching occurrence, so one Remove undoes one
            // earlier Add of the same callback. Removing a callback that was never added leaves
            // the set as it was.
            old -= callback;
            if (old == null) labelHyperlinkTypeCallbackDic.Remove(type);
            else labelHyperlinkTypeCallbackDic[type] = old;
        }

        public static bool CheckELabelHyperlinkTypeLegal(ELabelHyperlinkType type)
        {
            // Both bounds are exclusive, so None and Max themselves are rejected, as is any cast
            // integer outside them.
            return type > ELabelHyperlinkType.None && type < ELabelHyperlinkType.Max;
        }

        public static string StringFormatChatHyperlinkParameters(ELabelHyperlinkType type, IList<object> parameters)
        {
            StringBuilder sb = new StringBuilder();
            if (parameters != null)
            {
                for (int i = 0; i < parameters.Count; i++)
                {
                    if (i > 0) sb.Append(DataSeparator);
                    // Append(object) adds nothing for a null parameter, but the separator still
                    // keeps its slot. Example: type value 3 with parameters {12, "abc"} gives
                    // "03:12_abc". A null or empty list gives just the two digits and a colon.
                    sb.Append(parameters[i]);
                }
            }
            return StringFormatChatHyperlinkParameters(type, sb.ToString());
        }

        public static string StringFormatChatHyperlinkParameters(ELabelHyperlinkType type, string parameters)
        {
            // D2 pads to at least two digits, so 3 becomes "03". It never truncates, so 123 stays
            // "123".
            return ((int)type).ToString("D2") + ":" + parameters;
        }

        public static string[] SplitData(string value)
        {
            // A null value gives an empty array instead of throwing. Separators in a row give
            // empty fields, so "a__b" gives three parts.
            if (value == null) return new string[0];
            return value.Split(DataSeparator);
        }

        #endregion
    }
}
