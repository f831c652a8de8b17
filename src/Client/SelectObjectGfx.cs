/*
 * Shows a marker on the enemy that the host player's current leader is attacking. InitGfx queues
 * the marker prefab load and caches the host player. The load callback replaces any earlier marker
 * and keeps it hidden. Each Tick compares the leader's current enemy with the cached id and
 * follows that character's position. The marker is hidden when there is no leader behaviour, or
 * when the enemy stops being targetable or active.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;
using Client.StageUnits;
using Client.Character;
using Client;
using Metadata;
using CALTAVIA;
using Unique;
using Unique.StageUnits;

namespace Client {

    public class SelectObjectGfx : Disposable
    {
        public static  readonly SelectObjectGfx Instance = new SelectObjectGfx();
        Client.Character.Character _currentEnemy;
        HostPlayer _hostPlayer;
        /// <summary>
        /// Holds the id last seen on the leader, so the character lookup runs only when the target
        /// changes.
        /// </summary>
        ObjectData _currentEnemyID = new ObjectData();
        private SelectObjectGfx() { }

        TransformObject _attackEnemyGfx;
        public void InitGfx(IList<CALTAVIA.Unity.IBundleLoadOperation> oplist)
        {
            oplist.Add(PrefabPoolMan.Spawn(Config.fight.gfx.attackEnemyGfxPath, _OnLoaded, PrefabQuality.High));
            _hostPlayer = PlayerManager.Instance.GetHostPlayer();
        }

        public void DestroyGfx()
        {
            _ClearEnemy();
            _DestroyEnemyGfx();
        }

        /// <summary>
        /// A second load destroys the previous marker first, so only one instance exists.
        /// </summary>
        void _OnLoaded(GameObject go)
        {
            _DestroyEnemyGfx();
            _attackEnemyGfx = new TransformObject(go);
            _attackEnemyGfx.SetActive(false);
        }
        void _ClearEnemy()
        {
            _currentEnemyID.Clear();
            if (_attackEnemyGfx != null)
                _attackEnemyGfx.SetActive(false);
            _currentEnemy = null;
        }
        void _DestroyEnemyGfx()
        {
            if (_attackEnemyGfx != null)
            {
                _attackEnemyGfx.Destroy();
                _attackEnemyGfx = null;
            }
        }

        public void Tick(float deltaTime)
        {
            // Nothing happens until the prefab has loaded.
            if (_attackEnemyGfx != null)
            {
                // 隐藏时的判断条件
                if (_hostPlayer.CurrentLeader != null && _hostPlayer.CurrentLeader.Behavior != null)
                {
                    if (!_currentEnemyID.Equals(_hostPlayer.CurrentLeader.Behavior.CurrentEnemy))
                    {
                        _currentEnemyID.Assign(_hostPlayer.CurrentLeader.Behavior.CurrentEnemy);
                        _currentEnemy = Client.StageUnits.ActionHelper.GetCharacter(_currentEnemyID);
                        // The marker is shown only if the id resolves to a character.
                        _attackEnemyGfx.SetActive(_currentEnemy != null);
                    }
                }
                else
                {
                    _ClearEnemy();
                }

                if (_currentEnemy != null)
                {
                    // An untargetable or inactive enemy clears the cached id and hides the marker;
                    // otherwise the marker moves to the enemy's position.
                    if (!_currentEnemy.Targetable || !_currentEnemy.IsActive())
                        _ClearEnemy();
                    else
                        _attackEnemyGfx.SetPosition(_currentEnemy.Position);
                }
            }
        }

        protected override void _DoDispose()
        {
            if (_attackEnemyGfx != null)
            {
                _ClearEnemy();
                _DestroyEnemyGfx();
            }
        }
    }

}
