/*
 * Singleton facade that forwards each effect request to the IGFXSystem handed to Setup. Fight code
 * can create, show, hide and destroy effects without depending on the concrete system. Setup must
 * run before any other method, since each one calls the stored system directly.
 */
using System.Xml.XPath;
using CALTAVIA;
using CALTAVIA.Fight;
using UnityEngine;

namespace Unique
{
    public class FightGFXManager:Singleton<FightGFXManager>
    {
        private IGFXSystem system;
        
        public void Setup(IGFXSystem system)
        {
            this.system = system;
        }

        public IGFX CreateGFX(string path, FFVector3 scale,float lifeTime,float disappearTime, ResourceGameObjectTag tag)
        {
            return system.CreateGFX(path, scale, lifeTime, disappearTime, tag);
        }

        public void Destroy(IGFX gfx)
        {
             system.Destroy(gfx);
        }

        public void ShowGFX(GfxEffectType effect, FFVector3 pos, FFRotation1 rot, bool restart)
        {
            system.ShowGFX(effect, pos, rot, restart);
        }

        public void HideGFX(GfxEffectType effect)
        {
            system.HideGFX(effect);
        }

        public ISubCasterGfx CreateSubCasterGFX()
        {
            return system.CreateSubCasterGFX();
        }
    }
}
