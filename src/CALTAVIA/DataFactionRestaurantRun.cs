using System.Collections.Generic;
using LANRAREL.Realm;

namespace CALTAVIA
{
    /// <summary>
    /// Faction Restaurant Run
    /// </summary>
    public class DataFactionRestaurantRun
    {
        DataFactionSeat[] seatList;

        /// <summary>
        /// reward
        /// </summary>
        public ConfBonus reward { get; set; }

        /// <summary>
        /// seatList
        /// </summary>
        public DataFactionSeat[] SeatList
        {
            get
            {
                if (null == seatList)
                {
                    // Sized once from config on first access. If seat_num later changes, the array
                    // keeps its old length.
                    seatList = new DataFactionSeat[Config.factionrestaurantconst.seat_num];
                }
                return seatList;
            }
        }

        /// <summary>
        /// The message list
        /// </summary>
        public List<GFactionRestaurantMessage> messageList { get; private set; }

        /// <summary>
        /// Is waiting?
        /// </summary>
        public bool isWaiting;

        /// <summary>
        /// Does the feast exist?
        /// </summary>
        public bool HasFeast
        {
            get
            {
                return Bean<RoleMan>.Instance.GetRole().faction_restaurant_feast > 0;
            }
        }

        /// <summary>
        /// Does it have ate the feast today?
        /// </summary>
        public bool HasEatenFeastToday
        {
            get
            {
                long resetTime
                    = Bean<TimeMan>.Instance.BeginningOfToday()
                    + Config.factionrestaurantconst.reset_time.Seconds;
                // Counts as eaten today only if the last meal came after today's configured reset
                // time. A meal before the reset time today does not count.
                return resetTime < Bean<RoleMan>.Instance.GetRole().last_eat_feast_time;
            }
        }


        /// <summary>
        /// Create
        /// </summary>
        public DataFactionRestaurantRun()
        {
            messageList  = new List<GFactionRestaurantMessage>();
            // A new run starts in the waiting state.
            isWaiting    = true;
        }

        /// <summary>
        /// Fill the message object
        /// </summary>
        public void FillMessage(List<GFactionRestaurantMessage> gMessageList)
        {
            // Appends without dropping older entries, so callers call Clear first when replacing
            // the list.
            messageList.AddRange(gMessageList);
        }

        /// <summary>
        /// Clear data
        /// </summary>
        public void Clear()
        {
            int count = SeatList.Length;
            // Clears every slot, including slot 0.
            for (int i = 0; i < count; ++i)
            {
                seatList[i] = null;
            }
            messageList.Clear();
        }
    }

    /// <summary>
    /// Faction seat
    /// </summary>
    public class DataFactionSeat
    {
        /// <summary>
        /// The index
        /// </summary>
        public int index;
        /// <summary>
        /// The role info
        /// </summary>
        public GSimpleRoleInfo info;
    }
}
