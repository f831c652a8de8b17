/*
 * Keeps a registry of Hero instances keyed by an encoded instance id, builds each new hero with
 * the stored fight core, and removes a hero only after calling its Destroy. SetCore should run
 * before CreateHero, since every hero receives whatever core is stored at that moment. IsHero,
 * HasHero and GetHero all read the same dictionary. New ids come from the hero-type encoding of a
 * counter, stepped past any id already in use.
 */
using System.Collections.Generic;
using CALTAVIA;
using Client.StageUnits;
using Unique.StageUnits;

using CALTAVIA.Fight;


namespace Client.Character
{
    /// <summary>
    /// 英雄管理器
    /// </summary>
    public sealed class HeroManager : Singleton<HeroManager>
    {
        /// <summary>
        /// Fight core handed to every hero built by CreateHero; null until SetCore is called.
        /// </summary>
        private FightCore core;
        public void SetCore(FightCore core)
        {
            this.core = core;
        }

        /// <summary>
        /// 返回主角的英雄
        /// </summary>
        public Hero GetHostLeader()
        {
            return PlayerManager.Instance.GetHostPlayer().CurrentLeader;
        }

        /// <summary>
        /// 检查指定Id是否是英雄
        /// </summary>
        public bool IsHero(int id)
        {
            return HasHero(id);
        }

        /// <summary>
        /// 检查指定Id的英雄是否存在
        /// </summary>
        public bool HasHero(int id)
        {
            return _heros.ContainsKey(id);
        }

        /// <summary>
        /// 获取Id指定的英雄实例
        /// </summary>
        public Hero GetHero(int id)
        {
            if (HasHero(id))
            {
                return _heros[id];
            }

            return null;
        }

        /// <summary>
        /// 创建一个新的英雄实例
        /// </summary>
        /// <param name="data">创建英雄所需数据内容</param>
        /// <returns>创建后的英雄实例</returns>
        public Hero CreateHero(DataHero data, bool isMainHero, PlayerId roleid, DataCharacterSkin skin, bool isInTown = false, bool isAvatar = false)
        {
            // Without a skin no hero is built, no id is used and null is returned after logging.
            if (skin == null)
            {
                LogMan.Error("Create hero failed,no skin input!");
                return null;
            }

            var hero = new Hero(this.core, _GetNextHeroID(), data, isMainHero, roleid, isInTown, isAvatar, skin);
            // Stored under the hero's own ID, so an existing entry with the same key is replaced.
            _heros[hero.ID] = hero;

            return hero;
        }


        /// <summary>
        /// 销毁一个指定Id的英雄实例
        /// </summary>
        public bool DestroyHero(int id)
        {
            if (HasHero(id))
            {
                // Destroy runs while the entry is still in the dictionary, so the hero can still
                // be found during its teardown.
                _heros[id].Destroy();
                return _heros.Remove(id);
            }

            return false;
        }

        /// <summary>
        /// Gives foreach direct access to id/hero pairs; adding or removing heroes during that loop
        /// invalidates the enumerator.
        /// </summary>
        public Dictionary<int, Hero>.Enumerator GetEnumerator()
        {
            return _heros.GetEnumerator();
        }

        public int Count
        {
            get { return _heros.Count; }
        }

        private int _GetNextHeroID()
        {
            // Starts from the hero-type encoding of Count + 1 and raises the encoded id by one
            // while it is taken; for example, after one of three heroes is destroyed Count is 2,
            // so the encoding of 3 is tried first and skipped if that id is still in use.
            var nextId = UnitTypeHelper.EncodeInstanceId(UnitType.UnitTypeHero, _heros.Count + 1);
            while (HasHero(nextId))
            {
                nextId++;
            }
            return nextId;
        }

        private readonly Dictionary<int, Hero> _heros = new Dictionary<int, Hero>(4);
    }
}
