using UnityEngine;
using CALTAVIA.Unity;

namespace CALTAVIA.Game
{
    /// <summary>
    /// One side of the marriage page of the player details window: the player's name and level
    /// and the level of the wedding ring, reached from its experience through the ring level
    /// table (Config.weddingringlevels, in rising order of exp).
    /// </summary>
    public class GUIRemotePlayerMateInfo : GUIView
    {
        public UILabel labelName;
        public UILabel labelLevel;
        public UILabel labelRingLevel;

        public void Setup(DataRemotePlayerTroop player, int ringExp)
        {
            if (player == null)
            {
                Clear();
                return;
            }
            Show(player.PlayerName, player.Level, ringExp);
        }

        public void Setup(Client.PlayerInfo player, int ringExp)
        {
            if (player == null)
            {
                Clear();
                return;
            }
            Show(player.Name, player.Level, ringExp);
        }

        public void Clear()
        {
            labelName.SetTextEx(string.Empty);
            labelLevel.SetTextEx(string.Empty);
            labelRingLevel.SetTextEx(string.Empty);
        }

        private void Show(string name, int level, int ringExp)
        {
            labelName.SetTextEx(name);
            labelLevel.SetTextEx(level.ToString());
            labelRingLevel.SetTextEx(GetRingLevel(ringExp).ToString());
        }

        /// <summary>
        /// The highest level whose exp the ring has reached; 0 below the first.
        /// </summary>
        public static int GetRingLevel(int ringExp)
        {
            ConfWeddingRingLevel[] levels = Config.weddingringlevels;
            int level = 0;
            for (int i = 0; levels != null && i < levels.Length; ++i)
            {
                if (levels[i] != null && ringExp >= levels[i].exp) level = i + 1;
                else break;
            }
            return level;
        }
    }
}
