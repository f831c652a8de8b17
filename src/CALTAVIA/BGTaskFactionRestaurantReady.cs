/*
 * Forwards the feast status carried by a FactionRestaurantReady message to the shared
 * FactionRestaurantMan instance, without finishing any task.
 */
using LANRAREL.Realm;

namespace CALTAVIA
{
    public class BGTaskFactionRestaurantReady : BackgroundSingletonTask<BGTaskFactionRestaurantReady>
    {
        void OnFactionRestaurantReady(LANRAREL.Realm.FactionRestaurantReady p)
        {
            Bean<FactionRestaurantMan>.Instance.RefreshFeastState(p.restaurant_feast_status);
        }
    }
}
