/*
 * A character interface that adds two flags: IsFemale and ShouldCreateNew.
 */
using UnityEngine;

namespace Anim
{
    public interface IAnimHero : IAnimCharacter, IAnimImplement
    {
        bool IsFemale { get; }
        bool ShouldCreateNew { get; }
    }
}
