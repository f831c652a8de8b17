/*
 * Shows the player's own name, rank and fight power, and keeps this object following a scene
 * transform at a fixed offset. InitFollow sets the target that LateUpdate's follower ticks use.
 * UpdateUI reads data without a null check, so it needs non-null data.
 */
using UnityEngine;
using CALTAVIA.Unity;
using Unique;

namespace CALTAVIA.Game
{
	public class GUIArenaSelfItem : GUIView {
        public UILabel nameLabel;
        public UILabel rankLabel;
        public UILabel fightPowerLabel;
        public Vector3 offset;
        public bool isEditOffset;

        private TransformFollower2D follower = new TransformFollower2D();
		SimpleTransformObject _target = null;

        public void InitFollow(Transform target)
        {
            _target = new SimpleTransformObject(target);
            follower.Init(transform, _target, offset);
        }

        public void InitUI()
        {
            nameLabel.SetTextEx("");
            rankLabel.SetTextEx("");
            fightPowerLabel.SetTextEx("");
        }
        public void UpdateUI(DataArenaEnemyItem data)
        {
            nameLabel.SetTextEx(Locale.L("ui_trial_arena_homepage_enemy_player_name_show", data.playerName));
            rankLabel.SetTextEx(Locale.L("ui_trial_arena_homepage_enemy_rank", data.rank));
            fightPowerLabel.SetTextEx(Locale.L("ui_trial_arena_homepage_enemy_fight_power", data.fightPower)); 
        }
        public void LateUpdate()
        {
            // Re-initializing the follower every frame while isEditOffset is set applies changes
            // to offset immediately.
            if (isEditOffset)
            {
                follower.Init(transform, _target, offset); 
            }
            follower.LateTick();
        }
    }
}
