/*
 * Action that makes the current dungeon's recommended player appear in battle. It interrupts when
 * there is no dungeon, no recommended player, or the spawn flag is off. Otherwise it completes,
 * whether or not PlayerManager knows the player.
 */
using CALTAVIA;
using Unique;
using Client.Character;

namespace Client.StageUnits
{
    public class SpawnRecommendPlayer : ActionBase<Metadata.SpawnRecommendPlayerDescriptor>
    {
        public override CALTAVIA.ActionType type { get { return CALTAVIA.ActionType.SpawnRecommendPlayer; } }

        protected override void _OnStart()
        {
            DataDungeon curDungeon = Singleton<DataRun>.Instance.dungeons.curDungeon;
            if (curDungeon == null || curDungeon.recommend_player == null || curDungeon.recommend_player_spawn==false)
            {
                //没有任何推荐玩家数据、或者上一个副本已经创建了推荐玩家实体但不被销毁，则取消这个ACTION
                _Interrupt();
            }
            else
            {
                long roleId = curDungeon.recommend_player.roleid;
                // The player is identified by role ID together with server ID.
                PlayerId playerId = new PlayerId(roleId, curDungeon.recommend_player.serverId);
                
                if (PlayerManager.Instance.HasPlayer(playerId))
                {
                    // Only when the player exists is the recommendation passed to CityMan and the
                    // hero at index 0 shown in battle.
                    Player player = PlayerManager.Instance.GetPlayer(playerId);

                    Bean<CityMan>.Instance.PushBattleRecommendFriend(Singleton<DataRun>.Instance.dungeons.curDungeon.recommend_player);
                    //只生成队长
                    Hero hero = player.GetHero(0);
                    hero.AppearOnBattle();
                }
                
                _Complete();
            }
        }

        protected override void _OnCompleted()
        {
        }

        protected override void _PrepareRecycle() { }
    }
}
