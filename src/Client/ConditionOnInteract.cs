/*
 * A condition that becomes true once an interaction event arrives whose target equals the
 * descriptor's interact target.
 */
namespace Client
{
    using Unique;
    using CALTAVIA;
    using Metadata;
    using CALTAVIA.Fight;

	public class ConditionOnInteract : Condition<OnInteractDescriptor>
	{
        private ObjectData _targetObject = new ObjectData();
		protected override bool _CalculateImpl ()
		{
            return _targetObject == null;
		}


		protected override void _OnBuildCompleted()
		{
			base._OnBuildCompleted();
            _targetObject = _descriptor.interactTarget;
            Singleton<StageEventManager>.Instance.SubscribeEvent(StageEventType.OnInteract, _OnRequest);
        }

		protected override void _Stop()
		{
			Singleton<StageEventManager>.Instance.UnsubscribeEvent(StageEventType.OnInteract, _OnRequest);
		}

        private void _OnRequest(StageEvent args)
        {
            OnInteractEvent e = args as OnInteractEvent;
            if(e.target.Equals(_targetObject))
            {
                // Clearing the stored target is the latch, so from here on _CalculateImpl returns
                // true.
                _targetObject = null;
            }
        }
	}
}
