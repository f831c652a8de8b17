/*
 * Clones the template label set by Init, tracks each clone's GameObject in set, and destroys
 * clones one at a time through Despawn or all together through Clear.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
public class CopyLabel: ILabelCreater{
	public UILabel src;
	public void Init(UILabel org)
	{
		src = org;
	}
	
	public UILabel Spawn()
	{
		UILabel newItem = GameObject.Instantiate(src);
		if(!set.Contains(newItem.gameObject))
			set.Add(newItem.gameObject);
		return newItem;
	}
	
	public bool Despawn(UILabel lab)
	{
		// Any non-null label is destroyed whether it was tracked or not; only a null label returns
		// false.
		if(lab != null)
		{
			GameObject.Destroy(lab.gameObject);
			if(set.Contains(lab.gameObject))
				set.Remove(lab.gameObject);
			return true;
		}
		return false;
	}

	public void Clear()
	{
		foreach(var obj in set)
			GameObject.Destroy(obj);
		set.Clear();
	}
	public HashSet<GameObject> set = new HashSet<GameObject>();
	
}
