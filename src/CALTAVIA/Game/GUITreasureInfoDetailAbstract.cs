using CALTAVIA.Unity;
using UnityEngine;

namespace CALTAVIA.Game {
public class GUITreasureInfoDetailAbstract : GUIView {

    /// <summary>
    /// 描述
    /// </summary>
    public UILabel desc;

    /// <summary>
    /// 刷新
    /// </summary>
    /// <param name="data"></param>
    public void Refresh(DataItemTreasure data){
        // A null treasure leaves the old description on screen.
        if (data == null) return;
        desc.SetTextEx(Bean<TreasureMan>.Instance.GetTreasureDesc1(data.uuid));
    }

    /// <summary>
    /// 刷新
    /// </summary>
    /// <param name="conf"></param>
    public void Refresh(ConfItemTreasure conf) {
        if (conf == null) return;
        desc.SetTextEx(Bean<TreasureMan>.Instance.GetTreasureDesc1(conf));
    }
}

}
