/*
 * Maps model names to action data maps. Each map is either given directly or loaded lazily from a
 * binary stream. Set(header, reader) records each model's stream offset and keeps the reader. Get
 * seeks to that offset on first request, parses the map and caches it. The database owns the
 * reader: it closes the old reader when a new one is set, and closes it on Dispose.
 */
using System.Collections.Generic;
using System.IO;
using CALTAVIA;

namespace Unique {
    public class GFXActionDatabase {
        private class LazyReadActionData {
            public GFXActionDataMap data;
            public int offset;
        }

        private readonly Dictionary<string, LazyReadActionData> models = new Dictionary<string, LazyReadActionData>();

        private BinaryReader reader;
        
        /// <summary>
        /// Forces every lazy entry to load, so all data stays available after DisposeStreamReader.
        /// </summary>
        public void LoadAll() {
			foreach (var pair in models) {
				this.Get(pair.Key);
			}
		}

        public GFXActionDataMap Get(string model) {
            Global.Assert(models.ContainsKey(model));

            LazyReadActionData actionData = models[model];
            // Once the reader is disposed, an entry that was never read stays null and Get returns
            // null for it.
            if (actionData.data == null && reader != null) {
                // The header offsets are used as absolute stream positions.
                reader.BaseStream.Position = actionData.offset;
                actionData.data = GFXActionBinaryReader.ImportGFXActionDataMap(reader);
            }

            return actionData.data;
        }

        public int GetModelCount() {
            return models.Count;
        }

        public IEnumerable<string> GetModels() {
            foreach (KeyValuePair<string, LazyReadActionData> pair in models) {
                yield return pair.Key;
            }
        }

        /// <summary>
        /// Replaces any existing entry. The new entry already has data, so Get never reads the
        /// stream for it.
        /// </summary>
        public void Set(string model, GFXActionDataMap dataMap) {
			models[model] = new LazyReadActionData {
				data = dataMap
			};
        }

        public void Set(GFXActionBinaryHeader header, BinaryReader reader) {
            if (header == null || reader == null) return;
                
            if (this.reader != null) {
                this.reader.Close();
            }
            
            this.reader = reader;

            for (int i = 0; i < header.items.Length; i++) {
                GFXActionBinaryHeader.Item item = header.items[i];
                // A duplicate model name in the header overwrites the earlier entry. Entries under
                // other names that were added before are kept.
                models[item.model] = new LazyReadActionData {
                    offset = item.offset,
                };
            }
        }

        public void Dispose() {
            models.Clear();
            DisposeStreamReader();
        }
        
        public void DisposeStreamReader() {
            if (reader != null) {
                reader.Close();
                reader = null;
            }
        }

        public bool ContainsKey(string model) {
            return models.ContainsKey(model);
        }
    }
}
