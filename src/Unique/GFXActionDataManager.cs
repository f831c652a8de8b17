namespace Unique
{
    /// <summary>
    /// The game's one GFX action database, loaded from the exported binary file: each model's
    /// action map is read the first time it is asked for.
    /// </summary>
    public class GFXActionDataManager
    {
        public static readonly GFXActionDataManager Instance = new GFXActionDataManager();

        private GFXActionDatabase _database = new GFXActionDatabase();

        public void LoadGFXActionDatabaseBinary(string file)
        {
            _database.Dispose();
            _database = GFXActionBinaryReader.ImportGFXActionDatabase(file);
        }

        public void LoadAll()
        {
            _database.LoadAll();
        }

        /// <summary>Null for a model the database does not hold.</summary>
        public GFXActionDataMap GetGFXActionDataMap(string model)
        {
            return model != null && _database.ContainsKey(model) ? _database.Get(model) : null;
        }

        /// <summary>
        /// The model's action of that name, or of the name its command maps to; null when neither
        /// is there.
        /// </summary>
        public GFXActionData GetGFXActionData(string model, string action)
        {
            GFXActionDataMap map = GetGFXActionDataMap(model);
            if (map == null || action == null) return null;
            GFXActionData data;
            string name;
            if (!map.DataMap.TryGetValue(action, out data) && map.ActionMap.TryGetValue(action, out name))
                map.DataMap.TryGetValue(name, out data);
            return data;
        }

        public void DisposeStreamReader()
        {
            _database.DisposeStreamReader();
        }

        public void Dispose()
        {
            _database.Dispose();
        }
    }
}
