/*
 * Binds one trade-history row. OnStart fills the fixed captions and initialises both card views
 * once. Each OnItemDataUpdated then shows the time row, the other player's abbreviated name, the
 * two traded cards and the server-formatted time from a DataHistoryInfo.
 */
using UnityEngine;
using CALTAVIA.Unity;

namespace CALTAVIA.Game {
public class GUICardTradeRecordListItem : UIListItem {
    public GameObject objTime;
    public UILabel labelTime;

    public UILabel labelPlayerName;
    public UILabel labelUse;
    public UILabel labelExchange;

    public GUICard playerCard;
    public GUICard myCard;
    // 如果显示时间则settingheight为这个高度｛界面偏移｝
    public const int timeHeight = 40;

    // 时间显示格式化
    private const string localeTimeFormat = "ui.card.trade.record.item.date.format";
    // 拿出卡片
    private const string localeUse = "ui.card.trade.record.item.use";
    // 交换卡
    private const string localeExhange = "ui.card.trade.record.item.exchange";
    protected override void OnStart() {
        base.OnStart();
        UIExtension.SetTextEx(labelExchange, Locale.L(localeExhange));
        UIExtension.SetTextEx(labelUse, Locale.L(localeUse));
        playerCard.Init();
        myCard.Init();
    }

	public override void OnItemDataUpdated (int index, object d) {
        base.OnItemDataUpdated(index, d);
        // Data that is not a DataHistoryInfo leaves the row as it was.
        DataHistoryInfo info = d as DataHistoryInfo;
        if (info != null)
        {
            objTime.SetActiveEx(info.showTime);
            UIExtension.SetTextEx(labelPlayerName, RemotePlayerTool.GetRemoteNameAbbr(info));
            // 换出卡
            var plyerCard = Config.Get<ConfItemCard>(info.receivedCardId, true);
            if (plyerCard != null)
            {
                this.playerCard.SetCardInfo(plyerCard);
            }
            // 换入卡
            var myCard = Config.Get<ConfItemCard>(info.lostCardId, true);
            if (myCard != null)
            {
                this.myCard.SetCardInfo(myCard);
            }
            // The time label is filled even when showTime is false and objTime is hidden.
            UIExtension.SetTextEx(labelTime, Bean<TimeMan>.Instance.ServerTime(info.time, Locale.L(localeTimeFormat)));
        }
	}
}

}
