/*
 * Manages editable templates of one type spread over several XML files. It tracks two things:
 * which templates each file holds, and which templates currently share each id. ReadFromXML
 * rebuilds both indexes from the files found on disk. Edits such as adding, removing, changing ids
 * or removing files update the indexes and then call ApplyToConfig. That method rebuilds the
 * config dictionary field from ids held by exactly one template. Renaming, sorting and adding
 * empty files change only the in-memory file map. Nothing reaches disk until WriteFileToXML or
 * WriteAllFilesToXML is called.
 */
using System;
using System.IO;
using System.Linq;
using System.Collections.Generic;
using System.Reflection;
using CALTAVIA;

namespace Metadata {
    [Serializable]
    public abstract class Template {
        public int id;
    }

    public class FFEditorTemplateManager {

        private readonly Type type;
        private readonly string path;
        private readonly FieldInfo configField;

        /// <summary>
        /// Maps each id to every template currently using it. Removals leave empty lists behind
        /// rather than deleting the key.
        /// </summary>
        private readonly Dictionary<int, List<Template>> templateIds = new Dictionary<int, List<Template>>();
        /// <summary>
        /// Maps each file path to its templates in file order, which is the order they are written
        /// back.
        /// </summary>
        private readonly Dictionary<string, List<Template>> sourceFiles = new Dictionary<string, List<Template>>();

        public FFEditorTemplateManager(Type type, string path) {
            this.type = type;
            this.path = path;
            configField = Config.GetDictFieldForType(type);
        }

        public Type GetElementType() {
            return type;
        }

        public bool IsRemovable {
            get {
                return true;
            }
        }

        public string[] Files {
            get {
                var result = sourceFiles.Keys.ToArray();
                Array.Sort(result); // sorted by file name
                return result;
            }
        }

        public List<Template> GetFileTemplates(string file) {
            // Throws KeyNotFoundException for a file that is not tracked.
            return sourceFiles[file];
        }

        public void Clear() {
            templateIds.Clear();
            sourceFiles.Clear();
        }

        public void ReadFromXML() {
            Clear();
            foreach (var filePath in ConfigSerializer.GetXMLFiles(path, configField.Name)) {
                var templates = new List<Template>();
                sourceFiles.Add(filePath, templates);
                var objs = ConfigSerializer.ReadXML(filePath, configField, ignoreMissing: false);
                // The foreach casts each element to Template, so an element of another type throws
                // InvalidCastException.
                foreach (Template template in objs) {
                    templates.Add(template);
                    AddTemplateId(template);
                }
            }
            ApplyToConfig();
        }

        public void WriteAllFilesToXML() {
            // Remove old files
            foreach (var filePath in ConfigSerializer.GetXMLFiles(path, configField.Name)) {
                // Existing files are deleted first, so a file that was removed or renamed in
                // memory does not stay on disk.
                FileUtils.RemoveFileIfExists(filePath);
            }
            // Create files
            foreach (var pair in sourceFiles) {
                WriteFileToXML(pair.Key);
            }
        }

        public void WriteFileToXML(string file) {
            ConfigSerializer.WriteXML(file, sourceFiles[file].ToArray(), configField);
        }

        public bool AddFile(string file) {
            if (sourceFiles.ContainsKey(file)) {
                return false;
            }
            sourceFiles.Add(file, new List<Template>());
            return true;
        }

        public string GetNextValidNewFile() {
            for (var i = 0; i < 1000; ++i) {
                // For example, path "Data", field "ConfItem" and i = 3 give "Data/ConfItem/3.xml".
                // The first index from 0 to 999 that is free both in memory and on disk wins; if
                // none is free, an exception is thrown.
                var file = string.Concat(path, "/", configField.Name, "/", i, ".xml");
                if (!sourceFiles.ContainsKey(file) && !File.Exists(file)) {
                    return file;
                }
            }
            throw new Exception();
        }

        public void RemoveFile(string file) {
            if (sourceFiles.ContainsKey(file)) {
                foreach (Template template in sourceFiles[file]) {
                    RemoveTemplateId(template);
                }
                sourceFiles.Remove(file);
                ApplyToConfig();
            }
        }

        public bool RenameFile(string file, string income) {
            // The rename happens only in the map and the template ids do not change, so the config
            // field needs no refresh. The old file stays on disk until WriteAllFilesToXML.
            if (sourceFiles.ContainsKey(file) && !sourceFiles.ContainsKey(income) && !File.Exists(income)) {
                var templates = sourceFiles[file];
                sourceFiles.Remove(file);
                sourceFiles.Add(income, templates);
                return true;
            }
            return false;
        }

        public bool AddTemplateInFront(string file, Template income) {
            // Throws if the file was never added. Otherwise it always returns true.
            sourceFiles[file].Insert(0, income);
            AddTemplateId(income);
            ApplyToConfig();
            return true;
        }

        public void RemoveTemplate(Template template) {
            // An id key that exists with an empty list still passes this check.
            if (!templateIds.ContainsKey(template.id)) {
                return;
            }
            RemoveTemplateId(template);
            foreach (var pair in sourceFiles) {
                // Only the first file containing the template loses it.
                if (pair.Value.Remove(template)) {
                    break;
                }
            }
            ApplyToConfig();
        }

        public void ChangeTemplateId(Template template) {
            // The caller changes template.id before this call. The old id is therefore unknown, so
            // every id list is searched.
            foreach (var dict in templateIds) {
                dict.Value.Remove(template);
            }
            AddTemplateId(template);
            ApplyToConfig();
        }

        public void SortTemplateById(string file) {
            // Sorts ascending by id, in memory only. List.Sort is not stable, so templates with
            // equal ids may swap places.
            sourceFiles[file].Sort((a, b) => a.id - b.id);
        }

        public bool IsValidId(int id) {
            // A valid id is nonzero and held by exactly one template; an id that was never
            // registered throws KeyNotFoundException. For example, two templates with id 5 make 5
            // invalid, so neither appears in the config.
            return id != 0 && templateIds[id].Count == 1;
        }

        public string FindTemplateFile(Template template) {
            foreach (var pair in sourceFiles) {
                if (pair.Value.Contains(template)) {
                    return pair.Key;
                }
            }
            return null;
        }

        void AddTemplateId(Template template) {
            if (!templateIds.ContainsKey(template.id)) {
                templateIds.Add(template.id, new List<Template>());
            }
            templateIds[template.id].Add(template);
        }

        void RemoveTemplateId(Template template) {
            templateIds[template.id].Remove(template);
        }

        void ApplyToConfig() {
            // The field is cleared before refilling so that removed and duplicated ids drop out of
            // it.
            ConfigSerializer.ClearDictField(configField);
            foreach (var pair in templateIds) {
                if (IsValidId(pair.Key)) {
                    ConfigSerializer.SetDictField(configField, pair.Key, pair.Value[0]);
                }
            }
        }
    }
}
