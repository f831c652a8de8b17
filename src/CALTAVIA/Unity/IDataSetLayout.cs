using UnityEngine;

namespace CALTAVIA.Unity {
    /// <summary>
    /// 组件能够呈现一组数据
    /// </summary>
    public interface IDataSetLayout
    {
        // 得到组件的现有数据
        IDataProvider GetData();

        // 设置组件的数据
        void SetData(IDataProvider data);

        // 得到组件的现有子项
        UIListItem ItemAt(int index);
    }
}
