/*
 * Briefly shows one player's pet captain icon when that player casts a pet skill. Init subscribes
 * to ShowPetSkill stage events and hides the view, and Destroy must unsubscribe the same handler.
 * Events in coop battles and events from other players are ignored. Tick counts how long the icon
 * has been visible and hides it after autoCloseTime.
 */
using Client;
using Client.Character;
using CALTAVIA.Fight;
using Metadata;
using UnityEngine;

namespace CALTAVIA.Game
{
    public class GUIFightPetSkill : MonoBehaviour
    {
        public UIUnifiedIcon icon;

        private float autoCloseTime = 2f;
        private bool isShow = false;
        private float time = 0f;

        private PlayerId owner;

        public void Init(PlayerId owner)
        {
            this.owner = owner;
            
            Singleton<Client.StageEventManager>.Instance.SubscribeEvent(StageEventType.ShowPetSkill, OnShowPetSkillEvent);
            gameObject.SetActive(false);
        }

        private void OnShowPetSkillEvent(StageEvent e)
        {
            if (CALTAVIA.Fight.StageManager.Instance.IsCoopBattle()) return;
                
            var evt = e as ShowPetSkillEvent;

            if (evt != null)
            {
                if (evt.casterPlayerId == owner)
                {

                    Player p = PlayerManager.Instance.GetPlayer(owner);
                    if (p != null)
                    {
                        ShowIcon(p.GetPetCaptainIconView());
                    }
                }
            }
        }

        /// <summary>
        /// The off-then-on toggle sends OnDisable and OnEnable to the components again even when
        /// the icon is already visible, and the timer restarts from 0.
        /// </summary>
        private void ShowIcon(DataPetIconView view)
        {
            icon.Show(view);

            isShow = true;
            time = 0;
            gameObject.SetActive(false);
            gameObject.SetActive(true);
        }

        public void Tick(float deltaTime)
        {
            if (isShow)
            {
                time += deltaTime;

                // With autoCloseTime at 2, the icon hides on the first Tick after more than 2
                // seconds have built up.
                if (time > autoCloseTime)
                {
                    HideIcon();
                }
            }
        }

        public void Destroy()
        {
            Singleton<Client.StageEventManager>.Instance.UnsubscribeEvent(StageEventType.ShowPetSkill, OnShowPetSkillEvent);
        }

        private void HideIcon()
        {
            gameObject.SetActive(false);
            isShow = false;
        }
    }
}
