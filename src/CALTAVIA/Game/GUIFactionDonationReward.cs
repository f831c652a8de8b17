/*
 * Shows one reward slot on the faction donation track. Setup stores the slot's ordinal, threshold
 * value and state, and copies the slot's bonus list from LocalUserFactionMan. A click opens an
 * award dialog whose award callback asks the manager to acquire this ordinal. While the component
 * is enabled, it listens for AcquiredDonationReward. When the event's ordinal matches this slot,
 * the slot is marked Consumed and an item dialog is shown.
 */
using System.Collections.Generic;
using CALTAVIA.Unity;
using System.Text;
using UnityEngine;

namespace CALTAVIA.Game
{
	public class GUIFactionDonationReward : GUIView
	{
		/// <summary>
		/// The numeric values are passed straight to transformStatus.SetStatus as status indices.
		/// Reordering or renumbering the values changes which visual status is shown.
		/// </summary>
		public enum State
		{
            Locked = 0,
			Available = 1,
			Consumed = 2,
		}
		
		[SerializeField] UILabel labelValue;
		[SerializeField] UITransformStatus transformStatus;
		[SerializeField] Collider button;
        [SerializeField] GameObject particlesClick;

        FactionDonationRewardBitmask ordinal;
		State currentState;
		int currentValue;
        List<ConfBonus> bonusList;

        public GUIFactionDonationReward() : base()
        {
            bonusList = new List<ConfBonus>(); 
        }

        /// <summary>
        /// Returns the world-space x of the status transform, or 0 when none is assigned.
        /// </summary>
        public float X 
		{
			get
			{
                if(transformStatus == null)
                    return 0f;

                return transformStatus.transform.position.x;
			}
		}

		void Start()
		{
			UIEventUtils.OnClick(button, OnClickButton);
		}

        /// <summary>
        /// Subscribing in OnEnable and unsubscribing in OnDisable limits reactions to acquisitions
        /// to the time the slot is enabled.
        /// </summary>
        void OnEnable()
        {
            var man = Bean<LocalUserFactionMan>.Instance;
            man.AcquiredDonationReward += OnAcquiredDonationReward;
        }

        void OnDisable()
        {
            var man = Bean<LocalUserFactionMan>.Instance;
            man.AcquiredDonationReward -= OnAcquiredDonationReward;
        }

        public void Setup(FactionDonationRewardBitmask ordinal, int value, State state)
		{
			this.ordinal = ordinal;
			this.currentValue = value;

			labelValue.SetTextEx(value);
			SetState(state);

            var actualOrdinal = ordinal;
            var rewards = Bean<LocalUserFactionMan>.Instance.GetReward(actualOrdinal);
            // The one list made in the constructor is cleared and refilled, so repeated Setup
            // calls replace the bonuses instead of appending to them.
            bonusList.Clear();

            bonusList.AddRange(rewards);
		}

		void OnClickButton()
		{
            if(currentState == State.Available && particlesClick != null)
            {
                // Switching the particle object off and then on restarts its effect on every click
                // of an Available slot.
                particlesClick.SetActive(false);
                particlesClick.SetActive(true);
            }

            var cmd = new GUIDialogAward.Cmd();
            cmd.title = FactionStrings.Donation.RewardDialogCaption;
            
            var sb = ObjectPool<StringBuilder>.Alloc();
            sb.Length = 0;
            var content = FactionStrings.Donation.RewardDialogContent;
            sb.AppendFormat(content, currentValue);
            cmd.desc = sb.ToString();
            ObjectPool<StringBuilder>.Dealloc(sb);

            // The dialog receives this slot's own list instance, not a copy.
            cmd.bonus_list = bonusList;

            // Locked slots cannot award, and Consumed slots are flagged as already awarded.
            // Available is the only state that offers the acquire action.
            cmd.can_award = currentState != State.Locked;
            cmd.has_awarded = currentState == State.Consumed;
            cmd.award_callback = OnClickButtonAcquire;
            Bean<UIMan>.Instance.NavigateShow(cmd);
        }

		void OnClickButtonAcquire()
		{
            Bean<LocalUserFactionMan>.Instance.AcquireReward(ordinal);
		}

        void OnAcquiredDonationReward(int ordinal)
        {
            // The event carries the ordinal as an int, so it is compared against the enum value
            // cast to int.
            if(ordinal != (int)this.ordinal)
                return;

            currentState = State.Consumed;
            SetState(State.Consumed);

            // A new list with the same bonuses is handed to the item dialog rather than bonusList
            // itself.
            var newList = new List<ConfBonus>();
            newList.AddRange(bonusList);
            DialogCreator.ShowGetItemDialog(newList);
        }

        void SetState(State state)
        {
            // The state is recorded even when there is no status visual to update.
            currentState = state;
            var index = (int)state;
            if (transformStatus == null)
                return;

            transformStatus.SetStatus(index);
        }
	}
}
