using System.Collections.Generic;
using CALTAVIA;

namespace Unique
{
    /// <summary>
    /// Length of a model's actions, by model bundle and action name: the action's GFX data
    /// (GFXActionDataManager) gives it, and a length set with AddTempActionLength (the GFX
    /// action editor trying an action out) goes before that.
    /// </summary>
    public class ActionLengthMan : Singleton<ActionLengthMan>
    {
        private readonly Dictionary<string, Dictionary<string, float>> _tempLengths = new Dictionary<string, Dictionary<string, float>>();

        private ActionLengthMan()
        {
        }

        public void AddTempActionLength(string model, string action, float length)
        {
            if (model == null || action == null)
                return;
            Dictionary<string, float> actions;
            if (!_tempLengths.TryGetValue(model, out actions))
            {
                actions = new Dictionary<string, float>();
                _tempLengths.Add(model, actions);
            }
            actions[action] = length;
        }

        public void ClearTempActionLength()
        {
            _tempLengths.Clear();
        }

        /// <summary>
        /// The action's length in seconds; 0 when the model has no such action.
        /// </summary>
        public float GetActionLength(string model, string action)
        {
            float length;
            if (_TryGetTemp(model, action, out length))
                return length;
            GFXActionData data = _GetData(model, action);
            return data != null ? data.EffectiveTime : 0f;
        }

        public bool HasAction(string model, string action)
        {
            float length;
            return _TryGetTemp(model, action, out length) || _GetData(model, action) != null;
        }

        private bool _TryGetTemp(string model, string action, out float length)
        {
            length = 0f;
            Dictionary<string, float> actions;
            return model != null && action != null && _tempLengths.TryGetValue(model, out actions) && actions.TryGetValue(action, out length);
        }

        private static GFXActionData _GetData(string model, string action)
        {
            if (string.IsNullOrEmpty(model) || string.IsNullOrEmpty(action))
                return null;
            return GFXActionDataManager.Instance.GetGFXActionData(model, action);
        }
    }
}
