using LitJson;

namespace CALTAVIA
{
    /// <summary>
    /// JSON text to and from objects through LitJson: public fields and properties, by name.
    /// </summary>
    public static class JsonUtil
    {
        public static T Parse<T>(string json)
        {
            return JsonMapper.ToObject<T>(json);
        }

        public static string Stringify(object obj)
        {
            return JsonMapper.ToJson(obj);
        }
    }
}
