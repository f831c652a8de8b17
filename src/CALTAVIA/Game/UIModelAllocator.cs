using UnityEngine;

namespace CALTAVIA.Game
{
    /// <summary>
    /// 一个用于场景模型动态分配坐标的算法（用于ui整合模型脚本）
    /// </summary>
    public abstract class UIModelAllocator
    {
        //获得一个可用位置
        public abstract Vector3 Allocate();
    }
}
