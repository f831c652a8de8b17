using System.Collections.Generic;

namespace CALTAVIA
{
    /// <summary>
    /// The hero awakening joints the role has opened (NetDataUtil.ToDataHeroAwaken).
    /// </summary>
    public class DataHeroAwakenRun
    {
        public List<int> awakenJoints = new List<int>();

        public void SetData(DataHeroAwakenRun income)
        {
            awakenJoints = income == null || income.awakenJoints == null ? new List<int>() : income.awakenJoints;
        }

        public void Clear()
        {
            awakenJoints = new List<int>();
        }
    }
}
