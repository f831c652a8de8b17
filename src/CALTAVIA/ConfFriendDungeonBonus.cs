/*
 * Keyed list of steps, each pairing an integer value with a float bonus.
 */
using System;
using System.Xml.Serialization;

namespace CALTAVIA
{
    [Serializable]
    [XmlType("frienddungeonbonus")]
    public class ConfFriendDungeonBonus
    {
        [ID]
        public int id;

        public Step[] steps;

        /// <summary>
        /// Nested type, so outside code names it ConfFriendDungeonBonus.Step.
        /// </summary>
        public class Step
        {
            public int value;

            public float bonus;
        }

    }
}
