/*
 * Creates and destroys the Unity-side views for stage units. Character views are wrapped and
 * stored in a dictionary keyed by character ID, so they can be found by character or by ID and are
 * removed when destroyed. Gadget and dropped-item views are built from the given data and are not
 * tracked, so destroying them only calls their Destroy.
 */
using LootViewInfo = Metadata.ConfFight.LootViewInfo;
using System.Collections.Generic;
using UnityEngine;

using Metadata;
using CALTAVIA.Unity;
using Unique;
using Unique.StageUnits;
using Client.Character;
using Client.StageUnits;

namespace CALTAVIA.Fight
{
    public class UnityStageModelViewSystem : Singleton<UnityStageModelViewSystem>, IStageModelViewSystem
    {
        private Dictionary<int, CharacterViewWrapper> views = new Dictionary<int, CharacterViewWrapper>();

        public CharacterView GetView(Client.Character.Character character)
        {
            // A null character gives a null view without a lookup.
            if (character == null)
                return null;

            return GetView(character.ID);
        }

        public CharacterView GetView(int id)
        {
            var wrapperView = views.GetEx(id);
            return wrapperView != null ? wrapperView.GetView() : null;
        }

        public ICharacterView CreateCharacterView(Client.Character.Character character)
        {
            // The character's resource tag is cast through int into ResourceGameObjectTag to pick
            // the view's resources.
            var view = new CharacterViewWrapper(new CharacterView((ResourceGameObjectTag)(character != null ? (int)character.ResourceTag : 0), character.name));
            view.InitParam(character);

            // Dictionary.Add throws if a view for this ID already exists, so each character ID can
            // hold one view until DestroyCharacterView removes it.
            views.Add(character.ID, view);

            return view;
        }

        public void DestroyCharacterView(ICharacterView view)
        {
            var viewWrapper = view as CharacterViewWrapper;
            Global.Assert(viewWrapper != null);

            // The entry is removed by the wrapper's own ID before the view is destroyed.
            views.Remove(viewWrapper.ID);

            viewWrapper.Destroy();
        }

        public IGadgetView CreateGadgetView(GadgetTemplate template, int stateIndex, int unitId, TransformableStageUnit tag, bool setHighlight, bool loadOnCreate)
        {
            return new GadgetView(template, stateIndex, unitId, tag, setHighlight, loadOnCreate);
        }

        public void DestroyGadgetView(IGadgetView view)
        {
            view.Destroy();
        }

        public IDroppedItemView CreateDroppedItemView(LootViewInfo info, Hero owner, float scale)
        {
            return new DroppedItemView(info, owner, scale);
        }

        /// <summary>
        /// Given a world position instead of an owning hero, this overload builds a
        /// DroppedItemUIView rather than a DroppedItemView.
        /// </summary>
        public IDroppedItemView CreateDroppedItemView(LootViewInfo info, FFVector3 owner, float scale)
        {
            return new DroppedItemUIView(info, owner, scale);
        }

        public void DestroyDroppedItemView(IDroppedItemView view)
        {
            view.Destroy();
        }
    }
}
