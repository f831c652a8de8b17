using System.Collections.Generic;
using System.IO;
using System.Text;

namespace Unique
{
    /// <summary>
    /// BinaryReader of the game's data files (UTF-8, the layout BinaryWriter writes). With
    /// BeeReaderMode.UseFilter the strings read go through a filter that hands back one shared
    /// instance for equal strings, so names repeated across a file are kept once.
    /// </summary>
    public class BeeReader : BinaryReader
    {
        private readonly BeeReaderMode _mode;
        private Dictionary<string, string> _strings;

        public BeeReader(Stream input, BeeReaderMode mode) : base(input, Encoding.UTF8)
        {
            _mode = mode;
        }

        public BeeReaderMode Mode
        {
            get { return _mode; }
        }

        public override string ReadString()
        {
            string s = base.ReadString();
            if (_mode != BeeReaderMode.UseFilter)
                return s;
            if (_strings == null)
                _strings = new Dictionary<string, string>();
            string shared;
            if (_strings.TryGetValue(s, out shared))
                return shared;
            _strings.Add(s, s);
            return s;
        }
    }
}
