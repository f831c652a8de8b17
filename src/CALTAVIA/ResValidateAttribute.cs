/*
 * Base for resource validators: the three-argument Validate reports to the ResAction first, then
 * returns the ordinary Validate result.
 */
using UnityEngine;

namespace CALTAVIA{
    public abstract class ResValidateAttribute : ValidateAttribute
    {
        public virtual bool Validate(object value,string path, ResAction attached)
        {
            if (attached!=null)
                attached.Invoke(this, path, value);
            return Validate(value, path);
        }
        protected static bool IsFileExistCaseSensitive(string file)
        {
            var exist_files = FileUtils.FindCaseSensitiveName(file);
            // Passes only when the name found on disk equals the requested file name with exact
            // case.
            return exist_files != null && exist_files == System.IO.Path.GetFileName(file);
        }
    }
}
