/*
 * A Character driven by a VehicleTemplate. Construction stores the template, creates the view and
 * runs the state machine, and data rebuilding takes the move speed from the template. Passengers
 * are held in a list that is set at most once and cleared on destroy.
 */
using UnityEngine;
using System.Collections.Generic;
using Metadata;
using CALTAVIA;

namespace Client.Character
{
    public class Vehicle : Character
    {
        public readonly VehicleTemplate template;
        public List<Client.Character.Character> passengers;

        /// <summary>
        /// The template is stored before CreateView and RunFsm run.
        /// </summary>
        public Vehicle(CALTAVIA.Fight.FightCore core, int id, string name, VehicleTemplate template, DataCharacterSkin skin)
            : base(core, id, name, skin, true)
        {
            this.template = template;

            CreateView();
            RunFsm();
        }

        /// <summary>
        /// Passengers are released after the base character has been destroyed.
        /// </summary>
        public override void Destroy()
        {
            base.Destroy();
            UnloadPassenger();
        }

        /// <summary>
        /// An existing list is kept, and a second call does nothing until UnloadPassenger clears
        /// it.
        /// </summary>
        public void LoadPassenger(List<Character> passengers)
        {
            if (this.passengers != null)
                return;
            this.passengers = passengers;
            LogMan.Crash("载具载人功能被删掉了，请找张三");
        }

        public void UnloadPassenger()
        {
            if (passengers == null)
                return;
            LogMan.Crash("载具载人功能被删掉了，请找张三");
            passengers = null;
        }

        /// <summary>
        /// Move speed is redefined from the template's move_speed_abs.
        /// </summary>
        protected override void _RebuildCharacterData()
        {
            CharacterBaseData data = GetCharacterBaseData();
            data.MoveSpeed.Redefine(this.template.move_speed_abs, 1, 0);
        }
    }
}
