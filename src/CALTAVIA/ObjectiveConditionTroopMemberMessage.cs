/*
 * Abstract base whose constructor stores a condition type and a troop index for derived
 * troop-member conditions.
 */
namespace CALTAVIA
{
    public abstract class ObjectiveConditionTroopMemberMessage : ObjectiveConditionMessage
    {
        protected ObjectiveConditionTroopMemberMessage(ObjectiveConditionType target, int troopIndex) 
        {
            TroopIndex = troopIndex;
            Target = target;
        }

        public int TroopIndex { get; set; }
    }
}
