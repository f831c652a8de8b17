/*
 * Holds one configuration object of a given type, backed by a single XML file named after the
 * matching config field. ReadFromXML clears the held value, loads the file, and copies the result
 * into that static field. WriteToXML saves the held object back to the same file.
 */
using System;
using System.Reflection;
using CALTAVIA;

namespace Metadata {

    public class FFEditorConfigManager {

        private readonly Type type;
        private readonly FieldInfo configField;
        private readonly string sourceFile;

        private object config;

        public FFEditorConfigManager(Type type, string path) {
            this.type = type;
            configField = Config.GetFieldForType(type);
            // For example, path "Data" and a field named "ConfGame" give "Data/ConfGame.xml".
            sourceFile = string.Concat(path, "/", configField.Name, ".xml");
        }

        public Type GetConfigType() {
            return type;
        }

        public string File {
            get {
                return sourceFile;
            }
        }

        public object GetConfig() {
            return config;
        }

        public void Clear() {
            config = null;
        }

        public void ReadFromXML() {
            Clear();
            var values = ConfigSerializer.ReadXML(sourceFile, configField, ignoreMissing: false);
            // Zero or several elements leave config null, and ApplyToConfig then writes null into
            // the field.
            if (values != null && values.Length == 1) {
                config = values.GetValue(0);
            }
            ApplyToConfig();
        }

        public void WriteToXML() {
            if (sourceFile != null) {
                ConfigSerializer.WriteXML(sourceFile, new object[] { config }, configField);
            }
        }

        void ApplyToConfig() {
            // The null target means the field must be static.
            configField.SetValue(null, config);
        }
    }
}
