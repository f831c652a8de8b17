/*
 * Serializable pick configuration: a self flag plus an array of pick items.
 */
using System;

namespace Metadata
{
    [Serializable]
    public class AIPickData
    {
        public bool isSelf;
        public AIPickItem[] pickItems;
    }
}
