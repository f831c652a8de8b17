/*
 * Carries a tab index with an event and routes it to a TabEventListener. Dispatch ignores other
 * listener types and any name other than ClickTabItem, and a null onClickItem drops the event.
 */
namespace CALTAVIA.Unity
{
	public class TabEvent : EventBase
	{
		public const string ClickTabItem = "OnClickTabItem";

		public readonly int index;
		public TabEvent(string name, int index, object param = null) : base(name, param)
		{
			this.index = index;
		}

		public override void Dispatch(IEventListener listener)
		{
			if (!(listener is TabEventListener))
				return;

			TabEventListener handler = listener as TabEventListener;
			if (this.name == ClickTabItem) handler.OnClickItemEvent(this);
		}
	}

	public class TabEventListener : IEventListener
	{
		public EventCallbackAction<TabEvent> onClickItem;

		public void OnClickItemEvent(TabEvent evt)
		{
			if (onClickItem != null)
				onClickItem(evt);
		}
	}
}
