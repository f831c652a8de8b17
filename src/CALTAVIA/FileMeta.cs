namespace CALTAVIA
{
    /// <summary>
    /// One file to download: the local file name it is saved as and the url (or server path) it
    /// comes from.
    /// </summary>
    public class FileMeta
    {
        public string filename;
        public string url;

        public FileMeta(string filename, string url)
        {
            this.filename = filename;
            this.url = url;
        }
    }
}
