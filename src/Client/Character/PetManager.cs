/*
 * Singleton that creates, finds, ticks and destroys pets for the fight core given through SetCore.
 * SpawnPet builds a pet from its config id and a scene skin and keeps it in a list. Pets whose
 * master is gone call DestroyPet from their own tick. GetNextPetID gives out instance ids encoded
 * with the pet unit type, taken from a counter that starts at 1.
 */
using System.Collections.Generic;
using CALTAVIA;
using Client.StageUnits;

namespace Client.Character
{
    public class PetManager : Singleton<PetManager>, System.IDisposable
    {
        private CALTAVIA.Fight.FightCore core;
        private List<Pet> pets = new List<Pet>();
        private int pet_auto_increasement = 1;

        public void SetCore(CALTAVIA.Fight.FightCore core)
        {
            // SpawnPet passes whatever core is held at that moment to each new pet.
            this.core = core;
        }


        public Pet SpawnPet(Character master, int id, string name, int confId, int star)
        {
            ConfPet conf = Config.Get<ConfPet>(confId);
            DataCharacterSkin skin = Singleton<CharacterSkinManager>.Instance.SetSkinForScene(conf);
            // Pets spawned here are always created without collision.
            Pet pet = new Pet(core, id, name, conf, skin, master, star, false);
            pets.Add(pet);
            return pet;
        }

        public Pet GetPet(int id)
        {
            for (int i = 0; i < pets.Count; i++) { if (pets[i].ID == id) { return pets[i]; } }
            return null;
        }

        public bool HasPet(int id)
        {
            for (int i = 0; i < pets.Count; i++) { if (pets[i].ID == id) { return true; } }
            return false;
        }

        public void DestroyPet(Pet pet)
        {
            // An already destroyed pet is skipped, so a second call for the same pet does nothing.
            if (pet.destroyed)
            {
                return;
            }
            pets.Remove(pet);
            // A pet with a stage unit is destroyed through StageUnitManager; a pet without one is
            // destroyed directly.
            if (pet.stageUnit != null)
            {
                Singleton<Unique.StageUnits.StageUnitManager>.Instance.DestroyStageUnit(pet.stageUnit);
            }
            else
            {
                pet.Destroy();
            }
            pet = null;
        }

        public void Tick(float deltaTime)
        {
            // Ticks run over a copy, because a pet's tick can call DestroyPet and remove itself
            // from pets during the loop.
            using (TempList<Pet> list = TempList<Pet>.Alloc())
            {
                for (int i = 0; i <pets.Count; i++)
                {
                    list.Add(pets[i]);
                }
                for (int i = 0; i < list.Count; i++)
                {
                    list[i].Tick(deltaTime); 
                }
            }
            
        }

        public void Dispose()
        {
            
            for (int i = 0; i < pets.Count; i++)
            {
                pets[i].Destroy();
            }
          
            // Dispose destroys each pet directly and then forgets them all.
            pets.Clear();
        }

        public int GetNextPetID()
        {
            // Post-increment means the first id encodes 1, the next 2, and so on.
            int id = UnitTypeHelper.EncodeInstanceId(Unique.StageUnits.UnitType.UnitTypePet, pet_auto_increasement++);
            return id;
        }
    }
}
