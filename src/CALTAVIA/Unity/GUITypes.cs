/*
 * Enumerates when a UI animation plays and when it starts relative to the previous one, along with
 * SDK init outcomes and emoticon sets.
 */
using System.Xml.Serialization;
using UnityEngine;

namespace CALTAVIA.Unity {
    // 表示对象的播放状态
    public enum AnimationPlayCondition
    {
        None,
        Show,
        Hide,
        Custom,
        CustomPredefined,
        BackToSelf,
    }

    // 表示动画开始播放前的等待策略
    public enum AnimationStartCondition
    {
        /// <summary>
        /// FromTheVeryBeginning has the value 0, so it is what a default-initialised field holds.
        /// </summary>
        FromTheVeryBeginning,
        AfterPrevAnimationEnds,
        WhenPrevAnimationBegins,
    }   
    public enum SDKInitState
    {
        Initing,
        Success,
        Fail,
    }

    public enum ESymbolType
    {
        ChatEmoticon,
        TeamEmoticon,
        TeamRoomEmoticon,
        TeamRewardEmoticon,
        CommonEmoticon,
        Empty,
    }

}
