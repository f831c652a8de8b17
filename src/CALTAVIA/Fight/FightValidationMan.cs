/*
 * Singleton around a FightValidationCore: loads a binary record through ResourceManAsync, loads
 * skill fight data from an XML file into the core's SkillFightDatas keyed by ID, and forwards
 * Validate and Reset to the core.
 */
using System;
using System.IO;
using System.Xml;
using Unique;
using Unique.Xml;
using FFFightServer;
using CALTAVIA.Unity;

namespace CALTAVIA.Fight
{
    // 战斗验证器
    public class FightValidationMan : Singleton<FightValidationMan>
    {
        private readonly FightValidationCore fightValidation = new FightValidationCore();

        public FightValidationCore GetCore()
        {
            return fightValidation;
        }

        public int GetVersion()
        {
            return fightValidation.GetVersion();
        }

        public void ReadBinary(string path)
        {
            // The core's ReadBinary is passed as the callback that receives the loaded file.
            Singleton<ResourceManAsync>.Instance.LoadBinaryFile(path, fightValidation.ReadBinary);
        }

        public void ReadFightDataXml(string path)
        {
            try
            {
                if (!File.Exists(path))
                {
                    LogMan.Error("无法读取XML：{0}", path);
                    return;
                }

                // Cleared only after the file is known to exist, so a missing path leaves the
                // earlier table in place.
                fightValidation.SkillFightDatas.Clear();

                XmlDocument doc = new XmlDocument();
                // With no resolver, the document loads without fetching external entities or DTDs.
                doc.XmlResolver = null;
                doc.Load(path);

                if (doc.DocumentElement != null)
                {
                    foreach (XmlNode node in doc.DocumentElement.ChildNodes)
                    {
                        XmlElement element = node as XmlElement;
                        if (element != null)
                        {
                            var value = new SkillFightData();

                            value.ReadXml(element);

                            // On duplicate IDs the first entry is kept and later ones are logged
                            // and skipped.
                            if (fightValidation.SkillFightDatas.ContainsKey(value.ID))
                            {
                                LogMan.Warning("技能列表'{0}'出现重复id： {1}", path, value.ID);
                            }
                            else
                            {
                                fightValidation.SkillFightDatas.Add(value.ID, value);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogMan.Error("无法读取XML：{0}", path);
                // The exception propagates after logging; entries added before the failure stay in
                // the table.
                throw ex;
            }
        }

        public void Validate()
        {
            fightValidation.Validate();
        }

        public void Validate(FightRecord record)
        {
            fightValidation.Validate(record);
        }

        public void Reset()
        {
            fightValidation.Reset();
        }
    }
}
