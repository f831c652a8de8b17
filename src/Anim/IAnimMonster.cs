/*
 * A character interface that adds one extra command, DoSuicide.
 */
using UnityEngine;

namespace Anim
{
    public interface IAnimMonster : IAnimCharacter, IAnimImplement
    {
        void DoSuicide();
    }
}
