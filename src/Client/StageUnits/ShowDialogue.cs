/*
 * Action that opens an interactive fight dialogue for the owner's character, or for the host
 * leader when the owner has none, and can pick the dialogue by weight. With waitEnd set it stays
 * running and completes once the dialogue reports IsFinished; otherwise it completes right after
 * opening. If the dialogue fails to open, the action is interrupted, and an interrupt finishes any
 * dialogue that is open.
 */
using CALTAVIA;
using Unique;
using CALTAVIA.Fight;

namespace Client.StageUnits
{
    public class ShowDialogue : ActionBase<Metadata.ShowDialogueDescriptor>
    {
        public override CALTAVIA.ActionType type { get { return CALTAVIA.ActionType.ShowDialogue; } }

        IFightDialog dlg;


        protected override void _OnStart()
        {
            Character.Character character = null;
            if ((_owner as BattleStageUnit) != null)
                character = (_owner as BattleStageUnit).Character;

            if (character == null)
            {
                character = Singleton<Client.Character.HeroManager>.Instance.GetHostLeader();
            }

            int dialogueID = _descriptor.dialogueID;
            if (_descriptor.useRandomDialogue && _descriptor.randomDialogues != null)
            {
                // Weighted pick: a value drawn between 0 and the weight total selects the first
                // entry whose running sum reaches it. Example: weights 1 and 3 give a total of 4,
                // and a draw of 2.5 passes the first sum (1) and stops at the second (4), choosing
                // the second dialogue. If no entry is reached, dialogueID keeps the descriptor's
                // default.
                float totalWeight = 0.0f;
                for (int i = 0; i < _descriptor.randomDialogues.Length; ++i)
                {
                    var randomDialoge = _descriptor.randomDialogues[i];
                    totalWeight += randomDialoge.weight;
                }

                float randomVal = Singleton<FightRandomMan>.Instance.RandomSingleRange(0, totalWeight);

                float sumWeight = 0;
                for (int i = 0; i < _descriptor.randomDialogues.Length;++i )
                {
                    var randomDialoge = _descriptor.randomDialogues[i];
                    sumWeight += randomDialoge.weight;
                    if (randomVal <= sumWeight)
                    {
                        dialogueID = randomDialoge.dialogueID;
                        break;
                    }
                }
            }

            dlg = Singleton<FightUIManager>.Instance.ShowInteractiveDialog(dialogueID, character);

            if (dlg == null)
            {
                _Interrupt();
            }
            else if (!_descriptor.waitEnd)
                _Complete();
        }

        /// <summary>
        /// Finishes the open dialogue when the action is interrupted; nothing is done if opening
        /// failed.
        /// </summary>
        protected override void _OnInterrupt() {
            if (dlg != null)
                dlg.Finish();
        }

        protected override void _Tick(float deltaTime)
        {
            // Polls the dialogue opened in _OnStart each tick until it reports finished.
            if (dlg.IsFinished)
                _Complete();
        }

        protected override void _OnCompleted()
        {
        }

        protected override void _PrepareRecycle() { }
    }
}
