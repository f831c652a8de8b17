/*
 * Action run by a vehicle unit that either loads characters as passengers or unloads the current
 * ones, depending on the descriptor's load flag. When loading, it gathers candidates while
 * StageUnitManager iterates characters and hands the list to the vehicle. If passengers may not
 * move, it then halts them and turns their AI off. When unloading, it turns each passenger's AI
 * back on before the vehicle releases them. An owner that is not a VehicleUnit interrupts the
 * action.
 */
using System.Collections.Generic;
using Unique;
using Unique.StageUnits;
using CALTAVIA;
using Client.Character;

namespace Client.StageUnits
{
    public class LoadPassenger : ActionBase<Metadata.LoadPassengerDescriptor>
    {
        public override CALTAVIA.ActionType type { get { return CALTAVIA.ActionType.LoadPassenger; } }

        protected override void _OnStart()
        {
            var unit = _owner as VehicleUnit;
            if (unit == null)
            {
                _Interrupt();
                return;
            }
            if (_descriptor.load)
            {
                var container = new List<Character.Character>();
                Singleton<StageUnitManager>.Instance.IterateCharacter(_descriptor.types.ToArray(),
                    (iterObject) =>
                    {
                        // Skips null entries, the vehicle's own character, and characters that are
                        // inactive or invisible. The rest must also pass the vehicle's Loadable
                        // check.
                        if (iterObject != null && iterObject != unit.Character && iterObject.IsActive() && iterObject.Visible)
                        {
                            if (unit.Loadable(iterObject))
                            {
                                container.Add(iterObject);
                            }
                        }
                        // The callback returns true for every character, rejected ones included;
                        // matches reach the caller only through container.
                        return true;
                    });

                unit.Vehicle.LoadPassenger(container);

                if (!_descriptor.passengerCanMove)
                {
                    // Frozen passengers stop moving, reset their state machine and have their
                    // stage unit's AI disabled. The unload branch is what turns the AI back on.
                    for (int i = 0; i < container.Count;++i)
                    {
                        container[i].StopMove();
                        container[i].ResetFSM();
                        Singleton<StageUnitManager>.Instance.GetStageUnitByCharacterID(container[i].ID).SetAIActive(false);
                    }
                }
            }
            else
            {

                // The passenger list is read and AI re-enabled before UnloadPassenger is called. A
                // null list skips the AI step but still unloads.
                var list = unit.Vehicle.passengers;
                if (list != null)
                {
                    for (int i = 0; i < list.Count; ++i )
                    {
                        Singleton<StageUnitManager>.Instance.GetStageUnitByCharacterID(list[i].ID).SetAIActive(true);
                    }
                }
                unit.Vehicle.UnloadPassenger();
            }
            _Complete();
        }

        protected override void _PrepareRecycle() { }
    }
}
