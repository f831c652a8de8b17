namespace CALTAVIA.Game
{
    public class ModuleEntrance
    {
        public ModuleName module;
        public string name;
        public string icon;
        public int id;
        public int pos;
        public ConfSystemConst.Module conf;
        /// <summary>
        /// Child entries shown under this one.
        /// </summary>
        public ModuleEntrance[] subModules;
        /// <summary>
        /// 新开启功能数量，用于子菜单红点提示
        /// </summary>
        public int numOfNew;
    }
}
