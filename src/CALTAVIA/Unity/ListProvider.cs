/*
 * Exposes an IList as an IDataProvider, with an optional mapper applied each time an item is read
 * and an optional list of per-item heights. Set replaces the list and the mapper and turns the
 * heights off, so SetItemHeightList has to be called again after each Set.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using CALTAVIA.Unity;

namespace CALTAVIA.Unity {
public class ListProvider : IDataProvider
{
    private IList list;
    private System.Func<object, object> mapper;

    /// <summary>
    /// The list stays null until Set, so Count is 0 and the indexer gives null.
    /// </summary>
    public ListProvider()
    {
    }

    public ListProvider(IList list, System.Func<object, object> mapper = null)
    {
        this.list = list;
        this.mapper = mapper;
    }

    public void Set(IList list, System.Func<object, object> mapper = null)
    {
        this.list = list;
        this.mapper = mapper;
        useItemHeight = false;
    }
    public void SetItemHeightList(List<int> heightList)
    {
        useItemHeight = true;
        itemHeightList = heightList;
    }
    /// <summary>
    /// True only after SetItemHeightList, and it stays true until the next Set.
    /// </summary>
    public bool UseDifferentItemHight
    {
        get { return useItemHeight; }
    }

    private bool useItemHeight = false;
    private List<int> itemHeightList;

    public int Count
    {
        get { return list != null ? list.Count : 0; }
    }

    /// <summary>
    /// The mapper runs on every read and its result is not cached, so each read calls it again. An
    /// index out of range gives null rather than throwing.
    /// </summary>
    public object this[int index]
    {
        get {
            if(list != null && index >= 0 && index < list.Count)
            {
                if(mapper == null)
                    return list[index];
                else
                    return  mapper(list[index]);
            }
            return null;
        }
    }

    /// <summary>
    /// Gives 0 when heights are off, when no height list was given, or when the index is outside
    /// that list.
    /// </summary>
    public int GetItemHeight(int index)
    {
        if (useItemHeight)
        {
            if (itemHeightList != null && index >= 0 && index < itemHeightList.Count)
            {
                return itemHeightList[index];
            }
            else
            {
                return 0;
            }
        }
        else
        {
            return 0;
        }
    }
}
}
