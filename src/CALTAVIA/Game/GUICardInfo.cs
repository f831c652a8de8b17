using CALTAVIA.Unity;
using UnityEngine;

namespace CALTAVIA.Game
{
    /// <summary>
    ///     作业卡信息界面
    /// </summary>
    public class GUICardInfo : GUIView
    {
        /// <summary>
        ///     背景
        /// </summary>
        public UISprite spriteBg;

        /// <summary>
        ///     中间图标
        /// </summary>
        public UISprite spriteIcon;

        /// <summary>
        /// Card count shown on this card view.
        /// </summary>
        public UILabel labelCount;
    }
}
