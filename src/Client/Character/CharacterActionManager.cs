/*
 * Builds per-character tables that map animation slot keys from CharacterComponentDefine to clip
 * names taken from pet, hero, character-view or action-group config, and overlays skin features
 * onto an existing table. Begin stores town, UI and pose flags in the shared singleton, the
 * SetActions overloads and PutOnSkin read them while building, and End clears them. Callers
 * therefore bracket a build with Begin and End, so one character's context does not carry into the
 * next. Hero and view overloads funnel down through ConfCharacterView to the action-group
 * overload, and hero-only slots are layered on afterwards.
 */
using System.Collections.Generic;
using CALTAVIA;
using Unique;

namespace Client.Character
{
    public class CharacterActionManager : Singleton<CharacterActionManager>
    {
        /// <summary>
        /// Context flags read during building; they keep their last Begin values until End runs.
        /// </summary>
        bool _inTown = false;
        bool _inUI = false;
        bool _pose = false;

        public void Begin(bool inTown, bool inUI, bool pose)
        {
            _inTown = inTown;
            _inUI = inUI;
            _pose = pose;
        }
        public void End()
        {
            _inTown = false;
            _inUI = false;
            _pose = false;
        }

        public DataCharacterAction EmptyAction()
        {
            return new DataCharacterAction();
        }

        public DataCharacterAction SetActions(int viewId)
        {
            return SetActions(Config.Get<ConfCharacterView>(viewId));
        }
        /// <summary>
        /// Pets fill only the four idle and move slots, and the simple and full variants share the
        /// same stand and run clips.
        /// </summary>
        public DataCharacterAction SetActions(ConfPet pet)
        {
            DataCharacterAction actions = new DataCharacterAction();
            var map = actions.map;
            map[CharacterComponentDefine.ANIMATION_SIMPLE_IDLE] = pet.stand_action;
            map[CharacterComponentDefine.ANIMATION_IDLE] = pet.stand_action;
            map[CharacterComponentDefine.ANIMATION_SIMPLE_MOVE] = pet.run_action;
            map[CharacterComponentDefine.ANIMATION_MOVE] = pet.run_action;
            return actions;
        }
        public DataCharacterAction SetActions(ConfHero hero)
        {
            // Starts from the view's action group, so the town rule from Begin is applied before
            // the hero-only slots are written over it.
            DataCharacterAction actions = SetActions(hero.CharacterView);
            var map = actions.map;
            map[CharacterComponentDefine.ANIMATION_WEAK] = hero.weak_action;
            map[CharacterComponentDefine.ANIMATION_VICTORY] = hero.victory_action;
            map[CharacterComponentDefine.ANIMATION_DEMOSELECT_LOOP] = hero.demo_selection_action;
            if (_inUI)
            {
                map[CharacterComponentDefine.ANIMATION_SIMPLE_IDLE] = hero.demo_stand_action;
                map[CharacterComponentDefine.ANIMATION_IDLE] = hero.demo_stand_action;
            }
            // Checked after the UI branch, so with both flags set the stand pose wins over the
            // demo stand clip for both idle slots.
            if (_pose)
            {
                map[CharacterComponentDefine.ANIMATION_SIMPLE_IDLE] = hero.stand_pose;
                map[CharacterComponentDefine.ANIMATION_IDLE] = hero.stand_pose;
            }
            return actions;
        }
        /// <summary>
        /// Changes only the full idle slot of an already built table in place; the simple idle slot
        /// keeps its earlier clip.
        /// </summary>
        public void SetFactionCourtesanAction(DataCharacterAction heroAction, ConfHero hero)
        {
            var map = heroAction.map;
            map[CharacterComponentDefine.ANIMATION_IDLE] = hero.courtesan_pose;
        }
        public DataCharacterAction SetActions(Metadata.NPCPresentTemplate template)
        {
            return SetActions(template.CharacterView);
        }
        public DataCharacterAction SetActions(ConfCharacterView view)
        {
            return SetActions(view.actions);
        }
        public DataCharacterAction SetActions(ConfActionGroup group)
        {
            DataCharacterAction actions = new DataCharacterAction();
            var map = actions.map;
            map[CharacterComponentDefine.ANIMATION_BORN] = group.born_action;
            map[CharacterComponentDefine.ANIMATION_IDLE] = group.stand_action;
            map[CharacterComponentDefine.ANIMATION_MOVE] = group.move_action;
            map[CharacterComponentDefine.ANIMATION_HURT] = group.damaged_action;
            map[CharacterComponentDefine.ANIMATION_FLYUP] = group.fly_action;
            map[CharacterComponentDefine.ANIMATION_DIE] = group.dead_action;
            map[CharacterComponentDefine.ANIMATION_DIZZY] = group.dizzy_action;
            map[CharacterComponentDefine.ANIMATION_GETUP] = group.getup_action;

            // In town the full idle and move slots also take the town clips, so with _inTown set
            // the full and simple slots end up identical.
            if (_inTown)
            {
                map[CharacterComponentDefine.ANIMATION_IDLE] = group.town_stand_action;
                map[CharacterComponentDefine.ANIMATION_MOVE] = group.town_move_action;
            }

            // The simple slots always get the town clips, whatever _inTown says.
            map[CharacterComponentDefine.ANIMATION_SIMPLE_IDLE] = group.town_stand_action;
            map[CharacterComponentDefine.ANIMATION_SIMPLE_MOVE] = group.town_move_action;
            return actions;
        }

        /// <summary>
        /// Overlays a skin onto an existing table: a non-zero viewId refills the group slots by the
        /// same rules as SetActions(ConfActionGroup), then explicit key/value pairs override single
        /// slots. Slots the view does not touch, such as weak or victory, keep their hero values.
        /// </summary>
        public void PutOnSkin(DataCharacterAction heroAction, FeatureBag feature)
        {
            if (feature.viewId != 0)
            {
                var view = Config.Get<ConfCharacterView>(feature.viewId);
                // An unknown view id leaves the table as it was, but the explicit pairs below
                // still apply.
                if (view != null)
                {
                    var group = view.actions;
                    var map = heroAction.map;
                    map[CharacterComponentDefine.ANIMATION_BORN] = group.born_action;
                    map[CharacterComponentDefine.ANIMATION_IDLE] = group.stand_action;
                    map[CharacterComponentDefine.ANIMATION_MOVE] = group.move_action;
                    map[CharacterComponentDefine.ANIMATION_HURT] = group.damaged_action;
                    map[CharacterComponentDefine.ANIMATION_FLYUP] = group.fly_action;
                    map[CharacterComponentDefine.ANIMATION_DIE] = group.dead_action;
                    map[CharacterComponentDefine.ANIMATION_DIZZY] = group.dizzy_action;
                    map[CharacterComponentDefine.ANIMATION_GETUP] = group.getup_action;

                    if (_inTown)
                    {
                        map[CharacterComponentDefine.ANIMATION_IDLE] = group.town_stand_action;
                        map[CharacterComponentDefine.ANIMATION_MOVE] = group.town_move_action;
                    }

                    map[CharacterComponentDefine.ANIMATION_SIMPLE_IDLE] = group.town_stand_action;
                    map[CharacterComponentDefine.ANIMATION_SIMPLE_MOVE] = group.town_move_action;
                }
            }

            var actions = feature.actions;
            if(actions != null) {
                // Pairs are applied in array order, so when two pairs share a key the later value
                // stays.
                for(int i = 0; i < actions.Length; ++i) {
                    var action = actions[i];
                    heroAction.map[action.key] = action.value;
                }
            }
        }

        /// <summary>
        /// Returns an empty string rather than throwing for a missing key; the dictionary itself
        /// must not be null.
        /// </summary>
        public string GetAction(Dictionary<int, string> actions, int key)
        {
            if (actions.ContainsKey(key))
                return actions[key];
            return "";
        }
    }

}
