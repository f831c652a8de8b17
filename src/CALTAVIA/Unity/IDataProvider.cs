/*
 * An indexed, read-only item source with a count and optional per-item heights.
 */
using System;
using UnityEngine;

namespace CALTAVIA.Unity
{
    public interface IDataProvider
    {
        int Count { get; }
        System.Object this[int index] { get;}
        int GetItemHeight(int index);
        bool UseDifferentItemHight { get; }
    }
}
