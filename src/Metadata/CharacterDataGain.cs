/*
 * Serializable per-monster-type attack, defense and HP gain values, all defaulting to zero.
 */
using System;
using CALTAVIA;

using Unique;
 
namespace Metadata
{
    [Serializable]
    public class CharacterDataGain
    {
        public MetadataMonsterType monsterType;
        public float atk = 0.0f;
        public float def = 0.0f;
        public float hp = 0.0f;        
    }  
}
