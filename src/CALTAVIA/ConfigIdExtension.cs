namespace CALTAVIA
{
    /// <summary>
    /// Config rows looked up from the id that names them: id.Get&lt;ConfDungeon&gt;().
    /// </summary>
    public static class ConfigIdExtension
    {
        /// <summary>
        /// Config.Get for this id; expectValid warns when no row has it.
        /// </summary>
        public static T Get<T>(this int id, bool expectValid = true) where T : class
        {
            return Config.Get<T>(id, expectValid);
        }
    }
}
