/*
 * Static helpers that open game dialogs: each builds a command object for one dialog type and
 * hands it to the shared UIMan instance through NavigateShow or NavigateShowOrUpdate. Overloads
 * that take an Action or Action<bool> wrap it in a UINodeEventListener whose onNodeFinish runs the
 * callback, then delegate to the listener overload. A null button label falls back to "OK" for the
 * message dialogs. The "OverLockUI" variants differ from their plain counterparts only in the
 * boolean flags passed to the command constructors. Where a command is returned, callers can keep
 * a reference to the dialog they opened.
 */
using CALTAVIA.Game;
using CALTAVIA.Unity;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace CALTAVIA.Game
{
public static class DialogCreator
{

	/// <summary>
	/// Both button labels and the optional left and right actions go straight into the command,
	/// which is shown without a listener and returned.
	/// </summary>
	public static GUIDialogPackageWarning.Cmd ShowPackageWarningDialog(string title, string content, string ok, string cancle
        , Action actionLeft = null, Action actionRight = null)
    {
		GUIDialogPackageWarning.Cmd cmd = new GUIDialogPackageWarning.Cmd(title, content, ok, cancle, actionLeft, actionRight);
		Bean<UIMan>.Instance.NavigateShow(cmd);
		return cmd;
	}

	public static GUIDialogMessage.Cmd ShowYesMessage(string content, string btn = null)
    {
		// The third argument is false here and true in ShowYesMessageOverLockUI, which is the only
		// difference between the two.
		GUIDialogMessage.Cmd cmd = new GUIDialogMessage.Cmd(content, btn ?? "OK", false);
		Bean<UIMan>.Instance.NavigateShow(cmd);
        return cmd;
    }

	/// <summary>
	/// Same command as the overload above, but the listener is attached to the navigation so the
	/// caller receives the dialog's node events.
	/// </summary>
	public static GUIDialogMessage.Cmd ShowYesMessage(string content, string btn, UINodeEventListener listener)
	{
		GUIDialogMessage.Cmd cmd = new GUIDialogMessage.Cmd(content, btn ?? "OK", false);
		Bean<UIMan>.Instance.NavigateShow(cmd, listener);
		return cmd;
    }

	public static GUIDialogMessage.Cmd ShowYesMessage(string content, string btn, Action clicked)
    {
        // A null clicked still produces a listener; finishing the dialog then does nothing.
        UINodeEventListener listener = new UINodeEventListener
        {
            onNodeFinish = (UINodeEvent o) =>
            {
                if (clicked != null)
                    clicked();
            }
        };

        return ShowYesMessage(content, btn, listener);
    }

    public static GUIDialogMessage.Cmd ShowYesMessageOverLockUI(string content, string btn = null, UINodeEventListener listener = null)
    {
        GUIDialogMessage.Cmd cmd = new GUIDialogMessage.Cmd(content, btn ?? "OK", true);
	    Bean<UIMan>.Instance.NavigateShow(cmd, listener);
	    return cmd;
    }

    public static GUIDialogMessage.Cmd ShowYesMessageOverLockUI(string content, string btn, Action clicked)
    {
        UINodeEventListener listener = new UINodeEventListener
        {
            onNodeFinish = (UINodeEvent o) =>
            {
                if (clicked != null)
                    clicked();
            }
        };

        return ShowYesMessageOverLockUI(content, btn, listener);
    }

	public static CmdBase ShowYesNoMessage(string title, string content, string yes, string no, UINodeEventListener listener = null)
    {
        // Flags are true, false here and false, true in ShowYesNoMessageOverLockUI.
        GUIDialogYesNoMessage.Cmd cmd = new GUIDialogYesNoMessage.Cmd(title, content, yes, no, true, false);
		Bean<UIMan>.Instance.NavigateShow(cmd, listener);
		return cmd;
    }

	public static CmdBase ShowYesNoMessage(string title, string content, string yes, string no, Action<bool> result /*yes and no callback */)
	{
		// The lambda below calls result without a null check, unlike the single-Action overloads,
		// so result is required.
		Global.Assert(result != null);
		UINodeEventListener listener = new UINodeEventListener
		{
			onNodeFinish = (UINodeEvent o) =>
			{
				// BoolenParam of the finishing event carries which button was chosen and is
				// forwarded as the yes/no answer.
				result(o.BoolenParam);
			}
		};
		return ShowYesNoMessage(title, content, yes, no, listener);
	}

	public static void ShowYesNoInput(string title, string content, string yes, string no, GUIDialogYesNoInputBox.YesCallback yesCallback, UINodeEventListener listener = null)
	{
		// yesCallback goes to the input-box command; the trailing flags true, false are reversed
		// in ShowYesNoInputBoxOverLockUI.
		Bean<UIMan>.Instance.NavigateShow(new GUIDialogYesNoInputBox.Cmd(title, content, yes, no, yesCallback, true, false), listener);
	}

    public static void ShowYesNoInputSingleLineWithCost(string title, string content, string yes, string no, GUIDialogYesNoInputBox.YesCallback yesCallback, EGoodsType goodsType, int goodsAmount, UINodeEventListener listener = null)
    {
	    // Single-line and multi-line variants differ only in the first flag after goodsAmount:
	    // true here, false in the multi-line one.
	    Bean<UIMan>.Instance.NavigateShow(new GUIDialogYesNoInputBox.Cmd(title, content, yes, no, yesCallback, goodsType, goodsAmount, true, true, false), listener);
    }

    public static void ShowYesNoInputMultiLineWithCost(string title, string content, string yes, string no, GUIDialogYesNoInputBox.YesCallback yesCallback, EGoodsType goodsType, int goodsAmount, UINodeEventListener listener = null)
    {
	    Bean<UIMan>.Instance.NavigateShow(new GUIDialogYesNoInputBox.Cmd(title, content, yes, no, yesCallback, goodsType, goodsAmount, false, true, false), listener);
    }

    public static CmdBase ShowYesNoMessageOverLockUI(string title, string content, string yes, string no, UINodeEventListener listener = null)
    {
        GUIDialogYesNoMessage.Cmd cmd = new GUIDialogYesNoMessage.Cmd(title, content, yes, no, false, true);
	    Bean<UIMan>.Instance.NavigateShow(cmd, listener);
        return cmd;
    }

    public static CmdBase ShowYesNoMessageOverLockUI(string title, string content, string yes, string no, Action<bool> result /*yes and no callback */)
    {
        Global.Assert(result != null);
        UINodeEventListener listener = new UINodeEventListener
        {
            onNodeFinish = (UINodeEvent o) =>
            {
                result(o.BoolenParam);
            }
        };
        return ShowYesNoMessageOverLockUI(title, content, yes, no, listener);
    }

    public static void ShowYesNoInputBoxOverLockUI(string title, string content, string yes, string no, GUIDialogYesNoInputBox.YesCallback yesCallback, UINodeEventListener listener = null)
    {
		Bean<UIMan>.Instance.NavigateShow(new GUIDialogYesNoInputBox.Cmd(title, content, yes, no, yesCallback,false, true), listener);
		
    }

    public static void ShowGetItemDialog(List<ConfBonus> bonusDatas, UINodeEventListener listener = null)
    {
	    // An empty bonus list opens no dialog at all.
	    if (bonusDatas.Count <= 0)
		    return;
		    
	    // The configuring lambda calls SetDatas with the bonus list on the command it receives;
	    // the final false is passed through unchanged.
	    Bean<UIMan>.Instance.NavigateShowOrUpdate<GUIGetItemPanel.Cmd>(new GUIGetItemPanel.Cmd(), cmd => { cmd.SetDatas(bonusDatas); }, listener, false);
    }

    public static void ShowGetItemDialogByArray(ConfBonus[] bonusDatas, UINodeEventListener listener = null)
    {
        // Copies the array into a new list and reuses ShowGetItemDialog, so an empty array also
        // shows nothing.
        ShowGetItemDialog(new List<ConfBonus>(bonusDatas), listener);
    }

    public static void ShowGetItemDialogForTask(List<ConfBonus> bonusDatas, UINodeEventListener listener = null)
    {
	    // Unlike ShowGetItemDialog, there is no empty-list check before showing.
	    Bean<UIMan>.Instance.NavigateShowOrUpdate<GUIGetItemPanelForTask.Cmd>(new GUIGetItemPanelForTask.Cmd(), cmd => { cmd.SetDatas(bonusDatas); }, listener, false);
    }

    public static void ShowModuleOpenDialog(ModuleName newModule, Vector3 targetPos, UINodeEventListener listener = null)
    {
	    // The count is fixed at 1 because exactly one module is announced, with its icon placed at
	    // targetPos.
	    Bean<UIMan>.Instance.NavigateShowOrUpdate<GUIMainTownModuleInfo.Cmd>(new GUIMainTownModuleInfo.Cmd(), cmd =>
	    {
		    cmd.SetNewModulesCount(1);
		    cmd.ShowModuleIcon(newModule, targetPos);
	    }, listener, false);
    }

    public static void ShowPathFindInfo(ConfPathFind[] pathFinds, UINodeEventListener listener = null)
    {    
    }
    
    public static void ShowAwardDialog(string title, string desc, List<ConfBonus> bonuses = null, Action action = null)
    {
	    // The list is passed as given, so bonus_list may be null; has_awarded and can_award are
	    // not set.
	    Bean<UIMan>.Instance.NavigateShow(new GUIDialogAward.Cmd()
	    {
		    title = title,
		    desc = desc,
		    bonus_list = bonuses,
            award_callback = action
	    });
    }

	public static void ShowAwardDialog(string title, string desc, ConfBonus [] bonuses = null, bool hasAwarded = false, bool canAward = false, Action action = null)
	{
		// A null array becomes an empty list, so this overload never sets bonus_list to null.
		var list = new List<ConfBonus>();
		if (bonuses != null)
			list.AddRange(bonuses);
		
		Bean<UIMan>.Instance.NavigateShow(new GUIDialogAward.Cmd()
		{
			title = title,
			desc = desc,
			bonus_list = list,
			has_awarded = hasAwarded,
			can_award = canAward,
			award_callback =action,
		});
	}

    public static void ShowAwardDialogEx(ConfBonus [] bonuses)
    {
        // The command takes an array of object lists; here it holds a single list containing all
        // bonuses, shown with the DrawHero type.
        List<object> [] lists = new List<object>[1];
        lists[0] = new List<object>();
        lists[0].AddRange(bonuses);
        Bean<UIMan>.Instance.NavigateShow(
            new GUIDialogAwardEx.Cmd(lists, GUIDialogAwardEx.Type.DrawHero, null, -1, CmdID.CmdDialogAwardEx));
    }
    
    public static void ShowCurrencyInfo(EGoodsType type)
    {
        Bean<UIMan>.Instance.NavigateShow(new GUICurrencyInfo.Cmd() { currencyType = type, });
    }
}
}
