/*
 * Enters a single-player festival dungeon, sending the activity id and entry id taken from param.
 */
using LANRAREL;
using LANRAREL.Common;
using LANRAREL.Realm;
namespace CALTAVIA
{
    public class FestivalSingleDungeonProxy : DungeonProxy
    {
        /// <summary>
        /// Both values must be boxed doubles that are then truncated to int, so 12.0 becomes 12; a
        /// boxed int would fail the cast.
        /// </summary>
        public int activityId { get { return (int)(double)param[0]; } }
        public int id { get { return (int)(double)param[1]; } }

        public FestivalSingleDungeonProxy()
            : base(DungeonPlayType.FestivalSingleDungeon)
        {
        }

        protected override MarshalData EnterRequest
		{
			get
			{
				return new GFestivalSingleDungeonRequest
				{
					activityId = activityId,
					id = id
				};
			}
		}
    }
}
