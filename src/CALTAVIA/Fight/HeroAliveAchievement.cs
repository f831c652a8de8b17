/*
 * Checks whether enough of the host player's own heroes are still alive, with the required number
 * taken from the descriptor's param. Every query rescans hero slots 0 to Player.HeroNum - 1 on the
 * host player, skipping empty slots and summoned heroes, so nothing is cached and ResultMayChange
 * stays true. The progress value and message also leave out story heroes that have disappeared, a
 * skip that IsCompleted does not apply.
 */
using UnityEngine;

using Client.Character;
using Metadata;
using Client.StageUnits;

namespace CALTAVIA.Fight
{
    public class HeroAliveAchievement : SubAchievement
    {
        private int _aliveCount;

        public HeroAliveAchievement( StageSubAchievementDescriptor descriptor ) : base( descriptor )
        {
            _aliveCount = descriptor.param;
        }

        public override bool IsCompleted
        {
            get
            {
                var count = 0;
                var hostPlayer = PlayerManager.Instance.GetHostPlayer();
                for ( int i = 0; i < Player.HeroNum; i++ )
                {
                    var hero = hostPlayer.GetHero(i);
                    if ( hero == null || hero.stageUnit is SummonedHero )
                        continue;

                    if (hero.HPIsZero()) 
                        continue;
                    
                    ++count;
                }

                // With a required count of 3, three or more living heroes complete the goal and
                // two do not.
                if ( count >= _aliveCount ) return true;
                
                return false;
            }
        }

        public override bool ResultMayChange
        {
            get { return true; }
        }

        public override string ToString()
        {
            return string.Format( "type={0}, completed={1}, alive count={2}", GetType().Name, IsCompleted, _aliveCount );
        }

        protected override float _GetProgress()
        {
            var deadCount = 0;
            var count = 0;
            var hostPlayer = PlayerManager.Instance.GetHostPlayer();
            for ( int i = 0; i < Player.HeroNum; i++ )
            {
                var hero = hostPlayer.GetHero(i);
                if ( hero == null || hero.stageUnit is SummonedHero ) 
                    continue;
                if (hero.IsDisapper() && hero.Data.isStoryHero) continue;

                if ( hero.HPIsZero() )  ++deadCount;
                ++count;
            }

            // This is the share of counted heroes still alive; 4 counted with 1 dead gives 3 / 4 =
            // 0.75.
            return (float)(count - deadCount) / count;
        }

        protected override string _GetProgressMessage()
        {
            var deadCount = 0;
            var count = 0;
            var hostPlayer = PlayerManager.Instance.GetHostPlayer();
            for ( int i = 0; i < Player.HeroNum; i++ )
            {
                var hero = hostPlayer.GetHero( i );
                if ( hero == null || hero.stageUnit is SummonedHero ) continue;
                if ( hero.IsDisapper() && hero.Data.isStoryHero ) continue;


                if ( hero.HPIsZero() ) ++deadCount;
                ++count;
            }

            // Uses the same count as the progress value, shown as living over counted, e.g.
            // "(3/4)".
            return string.Format("({0}/{1})", count - deadCount, count);
        }
    }
}
