/*
 * Declares FurnaceMan, a Bean of itself, and its nested Data holder of a flag, a payload and an
 * index.
 */
using Client.Item;
using Client.Character;
using Client.Upgrades.Furnace;

namespace CALTAVIA
{
    public class FurnaceMan : Bean<FurnaceMan>
    {
        public class Data
        {
            public bool isChecked = false;
            public object data = null;
            public int luaItemIndex = 0;
        }
    }
}
