/*
 * Shows a talk button for the NPC that DialogueMan reports as nearby and starts a conversation
 * with it on a click or a Space key release. OnNearbyNPCChange refreshes the button and the NPC
 * portrait whenever the nearby NPC changes, and ForceHide hides the button.
 */
using UnityEngine;
using CALTAVIA.Unity;
using Client.StageUnits;
using Client.Character;

namespace CALTAVIA.Game
{
    public class GUIMainTownNPCTalk : GUIView
    {
        public Collider btnTalk;
        public GameObject chatFlag;
        public UIUnifiedIcon talkHeroIcon;

        private TransformFollower2D _follower = new TransformFollower2D();
        private TalkingNPCUnit talkingNpc = null;

        private bool started = false;
        private DialogueMan dialogueMan;

        /// <summary>
        /// Also called at the top of each public entry point, because OnShow or OnNearbyNPCChange
        /// can run before Unity's own Start; the started flag makes the setup run once.
        /// </summary>
        private void Start()
        {
            if (started)
            {
                return;
            }
            started = true;
            dialogueMan = Singleton<DialogueMan>.Instance;

            btnTalk.OnClick(OnClickBtnTalk);
        }

        public void OnShow()
        {
            Start();
            OnNearbyNPCChange();
        }

        public void OnNearbyNPCChange()
        {
            Start();
            talkingNpc = dialogueMan.NearbyNPCUnit;
            // SetTalkNPCIcon below may hide the button again, so this visibility must be set
            // first.
            btnTalk.SetActiveEx(talkingNpc != null && talkingNpc.ShowTalkButton());

            SetChatFlagBelongTo(talkingNpc);
            SetTalkNPCIcon(talkingNpc);
        }

        public void ForceHide()
        {
            btnTalk.SetActiveEx(false);
            SetChatFlagBelongTo(null);
        }

        void OnClickBtnTalk()
        {
            Start();
            dialogueMan.TryTalkToNearbyNPC(); //simple call.
        }

        protected void LateUpdate()
        {
            _follower.LateTick();

            CheckKeyBoard();
        }

        /// <summary>
        /// A Space key release triggers the same talk call as the button, checked each late update
        /// whether or not the button is visible.
        /// </summary>
        private void CheckKeyBoard()
        {
            if (Input.GetKeyUp(KeyCode.Space))
            {
                OnClickBtnTalk();
            }
        }

        void SetChatFlagBelongTo(TalkingNPCUnit target)
        {
        }

        void SetTalkNPCIcon(TalkingNPCUnit target)
        {
            if (talkHeroIcon != null && target != null && target.Character != null)
            {
                Client.Character.NPC npc = target.npc;
                talkHeroIcon.Params.OnlyMain = true;
                var template = npc.TemplateData;
                // NPCs whose template uses a ranking or partner presentation get no portrait and
                // lose the talk button.
                if (template != null
                    && (template.Present.useRankingPresent
                        || template.Present.useBattlePartnerView
                        || template.Present.useTroopPartnerView))
                {
                    btnTalk.SetActiveEx(false);
                }
                else
                    talkHeroIcon.Show(npc.TemplateData);
            }
        }
    }
}
