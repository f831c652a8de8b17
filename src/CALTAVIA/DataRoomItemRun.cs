/*
 * Holds the state of the room the player is in, including its member lists; ClearRoomData resets
 * it.
 */
using System.Collections.Generic;

namespace CALTAVIA
{
	public class DataRoomItemRun
	{
		public RoomType roomType = RoomType.None;
		public long roomID = 0;
		public int configID = 0;
		public int activityID = 0;
		public int hardness = 0;
		
		public PlayerId masterPlayerID;

		public List<DataRoomItem> items = new List<DataRoomItem>();

		public List<DataRoomItem> partItems = new List<DataRoomItem>();

		public void ClearRoomData()
		{
			this.roomType = RoomType.None;
			this.roomID = 0;
			this.configID = 0;
			this.activityID = 0;
			this.hardness = 0;
			// The lists are emptied in place; masterPlayerID is not reset here.
			this.items.Clear();
			this.partItems.Clear();
		}

	}
}
