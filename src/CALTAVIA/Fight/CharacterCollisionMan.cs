using Client.Character;

namespace CALTAVIA.Fight
{
    /// <summary>
    /// Finds characters standing inside each other: two active characters overlap when they are
    /// closer on the ground than their radii together, and collide when their layers do too.
    /// Collided characters are marked so their Tick pushes them apart.
    /// </summary>
    public class CharacterCollisionMan : Singleton<CharacterCollisionMan>
    {
        public void Init()
        {
        }

        /// <summary>Nothing to do per frame: characters are checked as they move.</summary>
        public void Tick(float deltaTime)
        {
        }

        /// <summary>Marks the character and those it collides with; true when there are any.</summary>
        public bool CheckCharacterCollision(Character character)
        {
            using (var list = TempList<Character>.Alloc())
            {
                GetCollidedCharacters(character, list);
                for (int i = 0; i < list.Count; i++) list[i].CollidedWithOtherCharacter = true;
                if (list.Count > 0) character.CollidedWithOtherCharacter = true;
                return list.Count > 0;
            }
        }

        public void GetCollidedCharacters(Character character, TempList<Character> list)
        {
            var heroes = HeroManager.Instance.GetEnumerator();
            while (heroes.MoveNext()) _AddIfOverlapped(character, heroes.Current.Value, true, list);
            var npcs = NPCManager.Instance.GetEnumerator();
            while (npcs.MoveNext()) _AddIfOverlapped(character, npcs.Current.Value, true, list);
        }

        /// <summary>Adds the heroes overlapping the character whatever their layers.</summary>
        public void GetOverlappedHeros(Character character, TempList<Character> list)
        {
            var heroes = HeroManager.Instance.GetEnumerator();
            while (heroes.MoveNext()) _AddIfOverlapped(character, heroes.Current.Value, false, list);
        }

        private static void _AddIfOverlapped(Character a, Character b, bool byLayer, TempList<Character> list)
        {
            if (b == null || b == a || b.destroyed || !b.IsActive() || list.Contains(b)) return;
            if (byLayer && !StageCollisionLayerMan.Instance.GetLayerCollision(a.GetLayer(), b.GetLayer())) return;
            float r = a.Radius + b.Radius;
            if (a.Position.SqrDistanceWithoutHeight(b.Position) < r * r) list.Add(b);
        }
    }
}
