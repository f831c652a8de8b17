/*
 * Base result panel whose one hook, RefreshAttr, does nothing until a subclass fills in attribute
 * text for a drawn item.
 */
using UnityEngine;
using CALTAVIA.Unity;

namespace CALTAVIA.Game
{
	public class CustomBaseLotteryResult : GUIView 
	{
		public virtual void RefreshAttr(CompoundDataItem data)
		{
		}
	}
}
