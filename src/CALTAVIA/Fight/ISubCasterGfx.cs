/*
 * Describes the visual side of a sub-caster: it is initialised with the sub-caster, caster,
 * receiver and a seed, flies through StartFly, then Fly with a time step, then StopFly, and loads,
 * exposes, ticks and unloads its effect object.
 */
using Metadata;
using FFFightServer;
using CALTAVIA.Unity;
using Unique.StageUnits;

namespace CALTAVIA.Fight
{
    public interface ISubCasterGfx
    {
        void Init(SubCaster subCaster, ISkillCaster caster, ISkillReceiver receiver, int seed, bool useUnityPos);
        void UpdateFollowTranform(SubCaster subCaster, ISkillCaster caster, ISkillReceiver receiver);

        void StartFly(float effectiveTime);
        void Fly(float deltaTime, SubCaster Content);
        void StopFly();

        void LoadGFX(Client.Character.Character character, float lifeTime, float disappearTime, FFVector3 scale, string path);
        void UnloadGFX();
        Unique.IGFX GetGFX();
        void Tick(FFVector3 scale);
    }

}
