using System.IO;

namespace Unique
{
    /// <summary>
    /// An in-memory stream for building large outputs (fight records) before they are exported at
    /// once; like MemoryStream, ToArray still works after the stream has been closed.
    /// </summary>
    public class MemoryTributary : MemoryStream
    {
        public MemoryTributary()
        {
        }

        public MemoryTributary(byte[] source)
        {
            Write(source, 0, source.Length);
            Position = 0;
        }
    }
}
