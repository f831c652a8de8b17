/*
 * Adapts activity-type faction cabins to the common cabin model. A static factory maps a cabin
 * config to one of five activity subclasses and stores the config on it. The base members derive
 * lock state, unlock level and unlock text from the subclass's module through ModuleMan. Open
 * checks the lock and only then calls the subclass's OpenModule, so a subclass supplies just the
 * module name, the open action and any badge count.
 */
using System.Text;
using UnityEngine;
using CALTAVIA.Unity;

namespace CALTAVIA.Game
{
    /// <summary>
    /// 帮派设施展板，代表特定活动设施的内容模型
    /// 派生自`FactionCabinContent`
    /// </summary>
    public abstract class FactionActivityCabinContent : FactionCabinContent
    {
        /// <summary>
        /// 基类，派生类必须指明活动所属模块名
        /// </summary>
        /// <value>The module.</value>
        protected abstract ModuleName Module { get; }

        /// <summary>
        /// 找到设施展板配置所对应的展板所改编的活动内容
        /// </summary>
        /// <returns>展板所改编的活动内容</returns>
        /// <param name="conf">展板配置</param>
        public static FactionActivityCabinContent FindActivityContentForConfig(ConfFactionCabin conf)
        {
            if (null == conf)
            {
                return null;
            }

            FactionActivityCabinContent content = null;

            // Only five functionalities get an instance here. Any other value, including
            // FactionBoss and FortuneDungeon, which the general factory routes here, leaves
            // content null, and the method returns null.
            switch (conf.funtionality)
            {
                case FactionCabinFunctionality.CrystalTransport:
                    content = new CrystalTransportCabinContent();
                    break;

                case FactionCabinFunctionality.Gambling:
                    content = new FactionGamblingCabinContent();
                    break;

                case FactionCabinFunctionality.FactionWar:
                    content = new FactionWarCabinContent();
                    break;

                case FactionCabinFunctionality.RoutineDungeon:
                    content = new FactionRoutineDungeonCabinContent();
                    break;

				case FactionCabinFunctionality.ReinforcementHire:
					content = new FactionReinforcementHireCabinContent();
					break;
            }

            // Conf is set only on a created instance, so callers get either a configured content
            // or null, never a content without config.
            if (null != content)
            {
                content.Conf = conf;
            }

            return content;
        }

        //---------------------------------
        // Impl. of FactionCabinContent
        //---------------------------------

        public override bool Locked
        {
            get
            {
                // Locked is the inverse of the module's unlock state as ModuleMan reports it at
                // read time; nothing is cached here.
                return !Bean<ModuleMan>.Instance.IsModuleUnlocked(Module);
            }
        }

        public override string UnlockCondition
        {
            get
            {
                string template = FactionStrings.Cabin.UnlockCondition;

                var sb = ObjectPool<StringBuilder>.Alloc();
                // The pooled builder may still hold text from a previous user, so its length is
                // reset before formatting. It goes back to the pool only after ToString has
                // produced the result.
                sb.Length = 0;
                sb.AppendFormat(template, UnlockLevel);

                string rslt = sb.ToString();

                ObjectPool<StringBuilder>.Dealloc(sb);

                return rslt;
            }
        }

        sealed public override int UnlockLevel
        {
            get
            {
                return Bean<ModuleMan>.Instance.GetModuleUnlockedFactionLevel(Module, 1);
            }
        }

        /// <summary>
        /// Sealed so every activity cabin applies the same lock check; subclasses change behaviour
        /// only through OpenModule.
        /// </summary>
        sealed public override void Open()
        {
            if (Locked)
            {
                return;
            }

            OpenModule();
        }

        public override void SetName(UILabel label)
        {
            string name = string.Empty;

            if (null != Conf)
            {
                // The config's display name is a locale key passed through Locale.L. With no
                // config the label is set to an empty string.
                name = Locale.L(Conf.display_name);
            }

            label.SetTextEx(name);
        }

        //---------------------------------
        // impl.
        //---------------------------------

        protected virtual void OpenModule()
        {
        }
    }
}
