/*
 * Keeps the scene's NPCs in a table keyed by id, creates plain and talking NPCs with scene skins,
 * ticks them each frame and destroys them on removal or disposal. SetCore must run before any
 * creation, because the stored fight core is handed to every new NPC. Tick also drives a repeating
 * timer that asks the fight UI to show NPC auto-speak dialogue.
 */
using System.Collections.Generic;
using CALTAVIA;
using CALTAVIA.Fight;
using CALTAVIA.Game;
using Unique;
using Unique.Collections;

namespace Client.Character
{
    public class NPCManager : ITickable, System.IDisposable
    {
        /// <summary>
        /// One shared instance, created statically rather than through the Singleton base the other
        /// managers use.
        /// </summary>
        public static readonly NPCManager Instance = new NPCManager();

        private FightCore core;
        public void SetCore(FightCore core)
        {
            this.core = core;
        }

        #region NPC Life Cycle
        public void Dispose()
        {
            _Dispose();
        }
        public bool IsNPC(int id)
        {
            return HasNPC(id);
        }
        public bool HasNPC(int id)
        {
            return _HasNPC(id);
        }
        public NPC GetNPC(int id)
        {
            return _GetNPC(id);
        }
        public NPC CreateNPC(int id, string name, Metadata.NPCTemplate template,
                             bool hasCollision = true, bool createView = true)
        {
            var skin = CharacterSkinManager.Instance.SetSkinForScene(template.Present);
            // The NPC is built before it is registered, and _AddNPC then stamps the given id onto
            // it.
            var npc = new NPC(core, id, name, template, skin, hasCollision, createView);
            // id by meta data
            _AddNPC(id, npc);

            return npc;
        }
        public TalkingNPC CreateTalkingNPC(int id, string name, Metadata.TalkingNPCTemplate template, bool createView = true)
        {
            var skin = CharacterSkinManager.Instance.SetSkinForScene(template.Present);
            var npc = new TalkingNPC(core, id, name, template, skin, createView);
            // id by meta data
            _AddNPC(id, npc);

            return npc;
        }
        
        public void DestroyNPC(NPC npc)
        {
            // Null or already destroyed NPCs are ignored, so a second call does nothing.
            if (npc == null || npc.destroyed) return;
            // Removed from the table before Destroy runs, so lookups by this id no longer find it
            // during destruction.
            _RemoveNPC(npc.ID);
            npc.Destroy();
        }
        /// <summary>
        /// 根据templateID获取NPC列表, 以便表现过程中使用
        /// </summary>
        public void GetNPCByTemplateID(int id, List<NPC> result)
        {
            // Appends matches to result without clearing it, so clearing between calls is up to
            // the caller.
            var iter = _npcs.GetEnumerator();
            while(iter.MoveNext())
            {
                if (iter.Current.Value.TemplateData.id == id)
                {
                    result.Add(iter.Current.Value);
                }
            }
        }
        public void Tick(float deltaTime)
        {
            // Values are copied into a reused list first, so an NPC tick that creates or removes
            // NPCs changes the table, not the list being walked.
            _tickingTempList.Clear();

            var enu = _npcs.GetEnumerator();
            while (enu.MoveNext())
                _tickingTempList.Add(enu.Current.Value);

            for (int i = 0; i < _tickingTempList.Count; ++i)
            {
                if (_tickingTempList[i] != null)
                    _tickingTempList[i].Tick(deltaTime);
            }

            // When the timer reports it has run out, the UI is asked to show auto-speak dialogue
            // and the timer is rearmed with the configured delay, or 0.5 when fight or NPC config
            // is missing.
            if(_autoSpeakDelayTimer.Increase(deltaTime))
            {
                FightUIManager.Instance.ShowNPCDialogueAutoSpeak();
                if(Config.fight != null && Config.fight.npc != null) {
                    _autoSpeakDelayTimer.Redefine(Config.fight.npc.autoSpeakDelayTime);
                } else {
                    _autoSpeakDelayTimer.Redefine(0.5f);
                }

            }
        }
        public void CheckDeath()
        {
            // Shares the snapshot list with Tick, so the two must not run nested.
            _tickingTempList.Clear();

            var enu = _npcs.GetEnumerator();
            while (enu.MoveNext())
                _tickingTempList.Add(enu.Current.Value);

            for (int i = 0; i < _tickingTempList.Count; ++i)
            {
                _tickingTempList[i].CheckDeath();
            }
        }

        void _AddNPC(int id, NPC npc)
        {
            npc.ID = id;
            _npcs.Add(id, npc);
        }
        void _RemoveNPC(int id)
        {
            _npcs.Remove(id);
        }
        #endregion
        #region   IEnumerator
        [System.Serializable]
        public struct Enumerator{
            private SortedTable<int, NPC>.Enumerator _npcsEnumerator;
            public Enumerator(NPCManager manager)
            {
                _npcsEnumerator = manager._npcs.GetEnumerator();
            }
            public KeyValuePair<int, NPC> Current { get { return _npcsEnumerator.Current; } }
            public bool MoveNext()
            {
                return _npcsEnumerator.MoveNext();
            }
            public void Reset()
            {
                _npcsEnumerator.Reset();
            }
        }
        public Enumerator GetEnumerator(){
            return new Enumerator(this);
        }
        #endregion
        /// <summary>
        /// Destroys every NPC while walking the table, then empties it in one step instead of
        /// removing entries during the walk.
        /// </summary>
        void _Dispose()
        {
            var npc_e = GetEnumerator();
            while (npc_e.MoveNext())
            {
                var npc = npc_e.Current.Value;
                npc.Destroy();
            }
            _npcs.Clear();
        }
        bool _HasNPC(int id)
        {
            return _npcs.ContainsKey(id);
        }
        NPC _GetNPC(int id)
        {
            // Returns null for an unknown id instead of throwing.
            if (_npcs.ContainsKey(id))
            {
                return _npcs[id];
            }
            else
                return null;
        }

        #region member fields:
        /// <summary>
        /// NPCs by id, constructed with 32 as the table's size argument.
        /// </summary>
        readonly SortedTable<int, NPC> _npcs = new SortedTable<int, NPC>(32);
        /// <summary>
        /// Scratch list reused by Tick and CheckDeath, so no new list is allocated per frame.
        /// </summary>
        readonly List<NPC> _tickingTempList = new List<NPC>();
        /// <summary>
        /// Repeating delay for the auto-speak broadcast; Tick rearms it each time it fires.
        /// </summary>
        Counter _autoSpeakDelayTimer = new Counter(0);
        #endregion
    }
}
