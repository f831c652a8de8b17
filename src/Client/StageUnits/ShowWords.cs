/*
 * Action that hands its descriptor to the fight UI to show AI words when words is not null, then
 * completes in _OnStart either way.
 */
using CALTAVIA;
using Unique;

namespace Client.StageUnits
{
    public class ShowWords : ActionBase<Metadata.ShowWordsDescriptor>
    {
        public override CALTAVIA.ActionType type { get { return CALTAVIA.ActionType.ShowWords; } }

        protected override void _OnStart()
        {
            var arg = _descriptor;

            if (arg.words != null)
            {
                Singleton<FightUIManager>.Instance.ShowAIWords(arg);
            }

            _Complete();
        }

        protected override void _Tick(float deltaTime)
        {
        }

        protected override void _OnCompleted()
        {
        }

        protected override void _PrepareRecycle() { }
    }
}
