/*
 * Judges how many of the host player's heroes have died against a limit from the descriptor's
 * param, with param2 choosing the direction of the test. Each query rescans hero slots 0 to
 * Player.HeroNum - 1 of the host player, skipping empty slots and summoned heroes, so the result
 * follows live HP and ResultMayChange stays true. The progress value and message also skip story
 * heroes that have disappeared, and they measure living heroes against the count minus the limit.
 */
using UnityEngine;

using Client.Character;
using Metadata;
using Client.StageUnits;

namespace CALTAVIA.Fight
{
    internal class HeroDeadCountAchievement : SubAchievement
    {
        private int _deadCount;
        /// <summary>
        /// Zero means at most _deadCount deaths pass; any other value means at least _deadCount
        /// deaths are needed.
        /// </summary>
        private int _tag;

        public HeroDeadCountAchievement( StageSubAchievementDescriptor descriptor ) : base( descriptor )
        {
            _deadCount = descriptor.param;
            _tag = descriptor.param2;
        }

        public override bool IsCompleted
        {
            get
            {
                var count = 0;
                var hostPlayer = PlayerManager.Instance.GetHostPlayer();
                for ( int i = 0; i < Player.HeroNum; i++ )
                {
                    var hero = hostPlayer.GetHero( i );
                    if ( hero == null || hero.stageUnit is SummonedHero )
                        continue;

                    if ( !hero.HPIsZero() )
                        continue;

                    ++count;
                    
                }

                if ( _tag == 0 )
                {
                    // With a limit of 1 and tag 0, one death completes the goal and two deaths do
                    // not.
                    if ( count <= _deadCount ) return true;
                }
                else
                {
                    if ( count >= _deadCount ) return true;
                }
                
                return false;
            }
        }

        public override bool ResultMayChange
        {
            get { return true; }
        }

        public override string ToString()
        {
            return string.Format( "type={0}, completed={1}, dead count {2} {3}", GetType().Name, IsCompleted,
                _tag == 0 ? "<=" : ">=", _deadCount );
        }

        protected override float _GetProgress()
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

            // Living heroes are measured over the heroes expected to survive the limit; 4 counted,
            // 1 dead and a limit of 1 give 3 / 3 = 1.
            return (float) ( count - deadCount ) / ( count - _deadCount );
        }

        protected override string _GetProgressMessage()
        {
            var deadCount = 0;
            var count = 0;
            var hostPlayer = PlayerManager.Instance.GetHostPlayer();
            for ( int i = 0; i < Player.HeroNum; i++ )
            {
                var hero = hostPlayer.GetHero(i);
                if ( hero == null || hero.stageUnit is SummonedHero ) continue;
                if ( hero.IsDisapper() && hero.Data.isStoryHero ) continue;


                if ( hero.HPIsZero() ) ++deadCount;
                
                ++count;
            }

            // A localized prefix from the stageachievements_hero_dead_count key, formatted with
            // the count minus the limit, is added only when the limit is not zero.
            if ( _deadCount != 0 )
            {
                var msg = Locale.L( "stageachievements_hero_dead_count", (count - _deadCount) );
                return string.Format( "{0}({1}/{2})", msg, count - deadCount, count - _deadCount );
            }

            return string.Format( "({0}/{1})", count - deadCount, count - _deadCount );
        }
    }
}
