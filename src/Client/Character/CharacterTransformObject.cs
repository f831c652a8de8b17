using CALTAVIA;
using Unique;

namespace Client.Character
{
    /// <summary>
    /// A character seen as an ITransformObject: its position and facing, active while the character
    /// is, destroyed with it.
    /// </summary>
    public class CharacterTransformObject : ITransformObject
    {
        private readonly Character _character;

        public CharacterTransformObject(Character character)
        {
            _character = character;
        }

        public FFVector3 GetPosition() { return _character.Position; }

        public FFRotation1 GetRotation() { return _character.Rotation; }

        public bool GetActive() { return _character.IsActive(); }

        public bool IsDestroyed { get { return _character.destroyed; } }
    }
}
