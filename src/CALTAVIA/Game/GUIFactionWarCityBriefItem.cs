/*
 * A small city tile that shows a city's icon and at most one faction flag.
 */
using CALTAVIA.Unity;
using UnityEngine;

namespace CALTAVIA.Game
{
    public class GUIFactionWarCityBriefItem : GUIView
    {
        public int CityId { get; set; }
        public UILabel cityName;
        public UISprite[] flags;
        public UISprite cityIcon;

        public void Init(int cityId)
        {
            CityId = cityId;
            cityIcon.SetSpriteEx(Config.Get<ConfFactionWarCity>(cityId).iconPath);
        }

        public void SetContent(int index)
        {
            // Only the flag at index is turned on, so -1 leaves the tile with no flag.
            for (int i = 0; i < flags.Length; i++)
                flags[i].SetActiveEx(i == index);
        }
    }
}
