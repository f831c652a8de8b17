/*
 * Joins IAnimCharacter and IAnimImplement into one type without adding members.
 */
using UnityEngine;

namespace Anim
{
    public interface IAnimNPC : IAnimCharacter, IAnimImplement
    {
    }
}
