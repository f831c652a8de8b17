/*
 * Holds file-name constants for fight data and builds the paths of their exported copies.
 */
namespace Unique
{
    /// <summary>
    /// this class is created for fight data, but it will be used for other data maybe.
    /// </summary>
    public static class Constants
    {
        public const string FightDataExtension = ".fight";

        /// <summary>
        /// Puts fileName under a bin subfolder of folder, so each exported database path has the
        /// form folder, bin, fileName.
        /// </summary>
        public static string GetCustomExportedFileName(string folder, string fileName)
        {
            return os.path.join(folder, "bin", fileName);
        }


        public static readonly string GFXActionDatabaseFileName = "gfxactiondatabase.fight";
        public static readonly string SkillDatabaseFileName = "skilldatabase.fight";
        public static readonly string EffectDatabaseFileName = "effectdatabase.fight";

        /// <summary>
        /// These static readonly paths are computed once, before the class is first used, from the
        /// initial data folder.
        /// </summary>
        public static readonly string ExportedGFXActionDatabaseName =
            GetCustomExportedFileName(CALTAVIA.AppPathInit.InitDataFolder, GFXActionDatabaseFileName);

        public static readonly string ExportedSkillDatabaseName =
            GetCustomExportedFileName(CALTAVIA.AppPathInit.InitDataFolder, SkillDatabaseFileName);

        public static readonly string ExportedEffectDatabaseName =
            GetCustomExportedFileName(CALTAVIA.AppPathInit.InitDataFolder, EffectDatabaseFileName);

        /// <summary>
        /// The audio database sits one level deeper, in bin/audio, and its path is built directly
        /// rather than through GetCustomExportedFileName.
        /// </summary>
        public static readonly string ExportedAudioDatabaseName = os.path.join(CALTAVIA.AppPathInit.InitDataFolder,
            "bin/audio", "scenesfx.fight");
    }
}
