/*
 * Records one faction event: when it happened, its type, the player involved, numeric and string
 * parameters, and a rendered Text. Interpreted tracks whether Text matches the current inputs.
 * Every setter of an input field clears it, and only setting Text sets it, so a caller can test
 * Interpreted to decide whether Text must be rebuilt before display.
 */
namespace CALTAVIA
{
    public class DataFactionEventLog
    {
        private long happenedAt;
        private FactionEventType eventType;
        private long playerId;
        private string playerName;
        private long[] int64Params;
        private string[] stringParams;
        private string text;

        /// <summary>
        /// False on a new instance, since no Text has been set yet.
        /// </summary>
        public bool Interpreted { get; private set; }

        public long HappenedAt
        {
            get
            {
                return happenedAt;
            }

            set
            {
                happenedAt = value;
                Interpreted = false;
            }
        }

        public FactionEventType EventType
        {
            get
            {
                return eventType;
            }

            set
            {
                eventType = value;
                Interpreted = false;
            }
        }

        public long PlayerId
        {
            get
            {
                return playerId;
            }

            set
            {
                playerId = value;
                Interpreted = false;
            }
        }

        public string PlayerName
        {
            get
            {
                return playerName;
            }

            set
            {
                playerName = value;
                Interpreted = false;
            }
        }

        public long[] Int64Params
        {
            get
            {
                return int64Params;
            }

            set
            {
                int64Params = value;
                Interpreted = false;
            }
        }

        public string[] StringParams
        {
            get
            {
                return stringParams;
            }

            set
            {
                stringParams = value;
                Interpreted = false;
            }
        }

        public string Text
        {
            get
            {
                return text;
            }

            // Setting Text, even to null, marks the entry interpreted; set the inputs first and
            // Text last, or the input setters will clear the flag again.
            set
            {
                text = value;
                Interpreted = true;
            }
        }
    }
}
