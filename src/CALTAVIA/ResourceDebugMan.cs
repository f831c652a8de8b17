/*
 * Debug switches read from the boot config, letting loading of heroes, host, NPCs, scenes or other
 * resources be skipped, plus a factory for empty placeholder GameObjects. DontLoad maps a resource
 * tag to its flag, and every flag is ignored unless the character-loading debug flag is on.
 */
using UnityEngine;
using Unique;

namespace CALTAVIA
{
    public class ResourceDebugMan:Singleton<ResourceDebugMan>
    {
        /// <summary>
        /// Template cloned by DebugGameObject; it is created with the singleton instance.
        /// </summary>
        GameObject go_debug = new GameObject("debug");
        public bool IsDebug
        {
            get { return AppConfig.boot.debug_load_character; }
        }
        
        public bool DontLoadHero
        {
            get { return AppConfig.boot.dont_load_hero; }
        }
        
        public bool DontLoadNPC
        {
            get { return AppConfig.boot.dont_load_npc; }
        }
        
        public bool DontLoadHost
        {
            get { return AppConfig.boot.dont_load_host; }
        }
        
        public bool DontLoadOthers
        {
            get { return AppConfig.boot.dont_load_others; }
        }
        
        public bool DontLoadScene
        {
            get { return AppConfig.boot.dont_load_scene; }
        }
        public GameObject DebugGameObject
        {
            get 
            {
                // Each read makes a new clone with reset local transform; the caller owns it.
                GameObject obj = GameObject.Instantiate(go_debug); 
                   obj.transform.localPosition = Vector3.zero;
                   obj.transform.localRotation = Quaternion.identity;
                   obj.transform.localScale = Vector3.one;
                return obj; 
            }
        }
        
        public bool DontLoad(ResourceGameObjectTag tag)
        {
            // With debugging off, nothing is skipped for any tag.
            if( !IsDebug )
                return false;
                
            if( tag == ResourceGameObjectTag.Player )
                return DontLoadHero;
                
            if (tag == ResourceGameObjectTag.HostPlayer)
                return DontLoadHost;
                
            if (tag == ResourceGameObjectTag.NPC)
                return DontLoadNPC;
                
            if (tag == ResourceGameObjectTag.Scene)
                return DontLoadScene;
                
            // Any tag other than the four above uses the shared "others" flag.
            return DontLoadOthers;
        }
    }
}
