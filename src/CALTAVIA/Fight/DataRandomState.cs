/*
 * Serializable holder for two integers, count and curseed, describing a random number state.
 */
using System;
using CALTAVIA.Unity;

namespace CALTAVIA.Fight
{
    // 随机数状态
    [Serializable]
    public class DataRandomState
    {
        public int count;
        public int curseed;
    }
}
