/*
 * Forwards gallery work to the Lua module FF.GalleryMan: config reloads, the point total, point
 * claims and syncs, and hero, eidolon, fashion and dungeon change notifications. No gallery state
 * is kept on the C# side, so every answer comes from that Lua module. OnInit must run before
 * config loads so that the Lua side hears about them.
 */
using LANRAREL;

namespace CALTAVIA
{
    public class GalleryMan : Bean<GalleryMan>
    {
        public override void OnInit()
        {
            Config.OnConfigLoadOrReload += OnConfigLoadOrReload;
        }

        private void OnConfigLoadOrReload(bool isFirstLoad) {
            Singleton<VirtualLuaMan>.Instance.CallStaticLuaFunc(@"FF.GalleryMan", @"OnConfigLoadOrReload", new object[] { isFirstLoad });
        }

        //1. 图鉴总点数
        public int TotalGalleryPoint()
        {
            // The Lua number is cast to int before it is returned.
            return (int)Singleton<VirtualLuaMan>.Instance.CallStaticLuaFuncAndReturnNumber(@"FF.GalleryMan", @"TotalGalleryPoint", new object[] { });
        }

        //2. 领取图鉴点数
        public void OnGalleryGotFrommBonus(int galleryId) {
            Singleton<VirtualLuaMan>.Instance.CallStaticLuaFunc(@"FF.GalleryMan", @"OnGalleryGotFrommBonus", new object[] { galleryId });
        }

        public void SetCanCheckActive(bool cancan)
        {
            Singleton<VirtualLuaMan>.Instance.CallStaticLuaFunc(@"FF.GalleryMan", @"SetCanCheckActive", new object[] { cancan });
        }

        //3. 同步总图鉴点数
        public void SyncTotalGalleryPoint(int point) {
            Singleton<VirtualLuaMan>.Instance.CallStaticLuaFunc(@"FF.GalleryMan", @"SyncTotalGalleryPoint", new object[] { point });
        }

        /// <summary>
        /// 副本完成事件
        /// </summary>
        /// <param name="dungeonId">副本ID</param>
        /// <param name="count">副本调用次数</param>
        /// <param name="win">副本是否胜利</param>
        public void OnDungeonOver(int dungeonId, int count, bool win) {
            // Lost dungeons are not forwarded; for wins the Lua side receives the dungeonId and
            // the win flag.
            if (!win) {
                return;
            }
            Singleton<VirtualLuaMan>.Instance.CallStaticLuaFunc(@"FF.GalleryMan", @"OnDungeonOver", new object[] { dungeonId, win });
        }

        /// <summary>
        /// The change notifications below pass only the changed id, leaving the Lua side to decide
        /// what to refresh.
        /// </summary>
        public void OnHeroChanged(int heroId) {
            Singleton<VirtualLuaMan>.Instance.CallStaticLuaFunc(@"FF.GalleryMan", @"OnHeroChanged", new object[] { heroId });
        }

        public void OnEidolonChanged(int eidolonId) {
            Singleton<VirtualLuaMan>.Instance.CallStaticLuaFunc(@"FF.GalleryMan", @"OnEidolonChanged", new object[] { eidolonId });
        }

        public void OnFashionhanged(int fashionId) {
            Singleton<VirtualLuaMan>.Instance.CallStaticLuaFunc(@"FF.GalleryMan", @"OnFashionhanged", new object[] { fashionId });
        }
    }
}
