/*
 * Loads fight data from the two paths in Param by reading the skill binary first and then the
 * effect binary, each into its own manager singleton.
 */
namespace CALTAVIA.Fight
{
    public class StandaloneFightLoader : Singleton<StandaloneFightLoader>
    {
        public class Param
        {
            public string skillPath;
            public string effectDataPath;
        }

        public void LoadFightConfig(Param param)
        {
            LoadSkillDatabase(param.skillPath);
            LoadEffectDatabase(param.effectDataPath);
        }

        void LoadSkillDatabase(string path)
        {
            SkillEditorDataManager.Instance.ReadBinary(path);
        }

        void LoadEffectDatabase(string path)
        {
            EffectDataManager.Instance.ReadBinary(path);
        }

    }
}
