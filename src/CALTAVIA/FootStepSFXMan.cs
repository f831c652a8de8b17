/*
 * Keeps the host player's footstep sound event attached to whichever avatar the host currently
 * controls. ChangeFootStepSFX stores the event name and builds the footstep action on the current
 * avatar's model. When the host changes avatar, the action is removed from the previous avatar and
 * rebuilt on the new one with the stored name. Both paths look up the character's model through
 * the stage view system and do nothing for a character with no view or no model.
 */
using Client.Character;
using Client;
using Metadata;

namespace CALTAVIA
{
    public class FootStepSFXMan : Singleton<FootStepSFXMan>
    {
        /// <summary>
        /// Stored so an avatar swap can rebuild the action with the same event; it stays null until
        /// ChangeFootStepSFX is first called.
        /// </summary>
        private string _footStepSFXEventName;
        public FootStepSFXMan()
        {
            // The subscription is made in the constructor, so it starts when the singleton
            // instance is first created.
            Singleton<StageEventManager>.Instance.SubscribeEvent(StageEventType.HostPlayerChangeAvatar, _OnHostPlayerChangeAvatar);
        }

        public void ChangeFootStepSFX(string sfxEvent)
        {
            _footStepSFXEventName = sfxEvent;
            Hero avatar = PlayerManager.Instance.GetHostPlayer().Avatar;
            _CreateFootStepGFXAction(avatar);
        }

        private void _CreateFootStepGFXAction(Character character)
        {
            // Character to view to model; either lookup returning null ends the call with no
            // action built.
            var targetView = Singleton<Fight.UnityStageModelViewSystem>.Instance.GetView(character);
            if (targetView == null)
                return;
            var targetModel = targetView.GetModel();
            if (targetModel != null)
                targetModel.CreateFootStepGFXAction(character.MoveAction, _footStepSFXEventName);
        }
        
        private void _DestroyFootStepGFXAction(Character character)
        {
            var targetView = Singleton<Fight.UnityStageModelViewSystem>.Instance.GetView(character);
            if (targetView == null)
                return;
            var targetModel = targetView.GetModel();
            if (targetModel != null)
                targetModel.DestroyFootStepGFXAction(character.MoveAction);
        }

        private void _OnHostPlayerChangeAvatar(StageEvent stageEvent)
        {
            // Events of any other type are ignored, so no destroy and no rebuild happens for them.
            Fight.HostPlayerChangeAvatarEvent e = stageEvent as Fight.HostPlayerChangeAvatarEvent;
            if (e != null)
            {
                _DestroyFootStepGFXAction(e.PreAvatar);
                // The new avatar is read from the player manager, not from the event, which
                // supplies only the previous avatar.
                _CreateFootStepGFXAction(PlayerManager.Instance.GetHostPlayer().Avatar);
            }
        }
    }
}
