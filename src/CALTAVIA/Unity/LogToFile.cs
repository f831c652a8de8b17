/*
 * Mirrors the log stream into two UTF-8 files, guarding both writers with one lock. Open creates
 * the writers and then subscribes OnLog to LogMan.EventReceiveLog. OnLog formats each entry once
 * and writes it to the verbose file and, for higher tags, also to the main file. Close
 * unsubscribes before disposing the writers. Clear truncates both files while they stay open, and
 * ReadMostVerboseLogFile flushes the verbose file, reopens it for reading and parses it back. All
 * access to the writers goes through mutex, so entries from several threads interleave as whole
 * entries.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace CALTAVIA.Unity
{
    /// <summary>
    /// Writes every LogMan entry to files in the external log folder: LogFile ("log_&lt;time&gt;.txt",
    /// which LogSender sends) gets the entries from Log up, VerboseLogFile
    /// ("verbose_&lt;time&gt;.txt") all of them. One entry is a header line
    /// "time [thread] Tag: message", the message's further lines and its stack lines after it
    /// start with a tab.
    /// </summary>
    public static class LogToFile
    {
        const string TimeFormat = "yyyy-MM-dd HH:mm:ss.fff";

        static readonly object mutex = new object();
        static StreamWriter writer;
        static StreamWriter verboseWriter;

        public static string LogFile { get; private set; }
        public static string VerboseLogFile { get; private set; }

        /// <summary>
        /// Creates the two files and starts listening; false (and nothing open) when the folder
        /// or the files can't be made.
        /// </summary>
        public static bool Open()
        {
            lock (mutex)
            {
                // A second Open while the files are open returns true without making new files or
                // adding a second subscription.
                if (writer != null)
                    return true;
                try
                {
                    var folder = AppConfig.path.ExternalLogFolder;
                    FileUtils.CreateDirectoryIfNeed(folder);
                    // Both names share one stamp with a resolution of one second; FileMode.Create
                    // overwrites an existing file of the same name, which a Close followed by an
                    // Open within the same second would reach.
                    var stamp = DateTime.Now.ToString("yyyyMMdd_HHmmss", CultureInfo.InvariantCulture);
                    LogFile = Path.Combine(folder, "log_" + stamp + ".txt");
                    VerboseLogFile = Path.Combine(folder, "verbose_" + stamp + ".txt");
                    writer = CreateWriter(LogFile);
                    verboseWriter = CreateWriter(VerboseLogFile);
                }
                catch (Exception e)
                {
                    // Disposes whichever writer was already made, so a failure on the second file
                    // leaves neither of them open.
                    CloseWriters();
                    LogFile = null;
                    VerboseLogFile = null;
                    LogMan.Warning("LogToFile: can't open the log files: {0}", e.Message);
                    return false;
                }
            }
            // The subscription is made outside the lock and only after both writers exist, so the
            // first entry that OnLog receives can be written.
            LogMan.EventReceiveLog += OnLog;
            return true;
        }

        static StreamWriter CreateWriter(string path)
        {
            // FileShare.ReadWrite lets ReadMostVerboseLogFile open the file for reading while this
            // writer still holds it.
            var stream = new FileStream(path, FileMode.Create, FileAccess.Write, FileShare.ReadWrite);
            // No byte order mark is written, and AutoFlush pushes each Write through to the file
            // stream, so a reader sees every entry without a Close.
            return new StreamWriter(stream, new UTF8Encoding(false)) { AutoFlush = true };
        }

        public static void Close()
        {
            // Unsubscribing comes first: an entry already inside OnLog finishes under the lock,
            // and any later one finds verboseWriter null and returns.
            LogMan.EventReceiveLog -= OnLog;
            lock (mutex)
                CloseWriters();
        }

        static void CloseWriters()
        {
            if (writer != null)
                writer.Dispose();
            if (verboseWriter != null)
                verboseWriter.Dispose();
            writer = null;
            verboseWriter = null;
        }

        /// <summary>
        /// Empties both files; they stay open.
        /// </summary>
        public static void Clear()
        {
            lock (mutex)
            {
                Truncate(writer);
                Truncate(verboseWriter);
            }
        }

        static void Truncate(StreamWriter w)
        {
            if (w == null)
                return;
            w.Flush();
            // The Flush comes first so that buffered text can't land after the cut; length and
            // position 0 make the next write start the file again.
            w.BaseStream.SetLength(0);
            w.BaseStream.Position = 0;
        }

        static void OnLog(LogLine line)
        {
            lock (mutex)
            {
                // Only verboseWriter is checked, because Open sets both writers together and
                // CloseWriters clears both together.
                if (verboseWriter == null)
                    return;
                var text = Format(line);
                verboseWriter.Write(text);
                // Relies on the order of the Tag enum: tags at or above Log go to both files, and
                // lower tags go only to the verbose file.
                if (line.tag >= LogMan.Tag.Log)
                    writer.Write(text);
            }
        }

        static string Format(LogLine line)
        {
            var sb = new StringBuilder();
            // The header is the fixed-width time, the thread id in brackets and the tag's enum
            // name; TryParseHeader reads these back from the same positions.
            sb.Append(line.time.ToString(TimeFormat, CultureInfo.InvariantCulture))
                .Append(" [").Append(line.thread).Append("] ").Append(line.tag).Append(": ");
            AppendIndented(sb, line.msg);
            if (!string.IsNullOrEmpty(line.stack))
            {
                // The tab starts the stack's first line, and AppendIndented tabs the rest of it,
                // so every stack line reads back as a continuation.
                sb.Append('\t');
                AppendIndented(sb, line.stack);
            }
            return sb.ToString();
        }

        static void AppendIndented(StringBuilder sb, string text)
        {
            // A null text becomes one empty line, and CRLF becomes LF; every piece ends in \n and
            // each piece after the first starts with a tab, so an entry always ends with a
            // newline.
            var lines = (text ?? string.Empty).Replace("\r\n", "\n").Split('\n');
            sb.Append(lines[0]).Append('\n');
            for (int i = 1; i < lines.Length; ++i)
                sb.Append('\t').Append(lines[i]).Append('\n');
        }

        /// <summary>
        /// The entries of the verbose file read back, oldest first; null when no file is open or
        /// it can't be read. Continuation lines are joined to their entry's message.
        /// </summary>
        public static List<LogLine> ReadMostVerboseLogFile()
        {
            string path;
            lock (mutex)
            {
                if (verboseWriter == null)
                    return null;
                // The flush happens under the lock, so the file holds every entry written so far
                // before it is read outside the lock.
                verboseWriter.Flush();
                path = VerboseLogFile;
            }
            string[] lines;
            try
            {
                // An IOException here makes the method return null; any other exception
                // propagates.
                using (var stream = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                using (var reader = new StreamReader(stream, Encoding.UTF8))
                    lines = reader.ReadToEnd().Split('\n');
            }
            catch (IOException)
            {
                return null;
            }

            var result = new List<LogLine>();
            foreach (var raw in lines)
            {
                // Empty pieces come from the final \n and from empty message lines, and they are
                // dropped rather than kept as blank continuations.
                if (raw.Length == 0)
                    continue;
                LogLine parsed;
                // An untabbed line that doesn't parse as a header is still joined to the previous
                // entry, and lines that come before the first header are dropped.
                if (raw[0] != '\t' && TryParseHeader(raw, out parsed))
                {
                    result.Add(parsed);
                }
                else if (result.Count > 0)
                {
                    var last = result[result.Count - 1];
                    // Stack lines are joined into msg as well, so an entry read back has no
                    // separate stack. Writing last back keeps the change when LogLine is a struct.
                    last.msg += "\n" + raw.TrimStart('\t');
                    result[result.Count - 1] = last;
                }
            }
            return result;
        }

        static bool TryParseHeader(string raw, out LogLine line)
        {
            line = new LogLine();
            // The time format is 23 characters, and a header needs at least 26, so the raw[open]
            // check at index 24 can't go out of range.
            if (raw.Length < TimeFormat.Length + 3)
                return false;
            DateTime time;
            if (!DateTime.TryParseExact(raw.Substring(0, TimeFormat.Length), TimeFormat, CultureInfo.InvariantCulture, DateTimeStyles.None, out time))
                return false;
            int open = TimeFormat.Length + 1;
            // As an example, take "<time> [12] Log: hi". open is 24, close is 27, and the thread
            // text is "12". The ": " search starts at close, finds 32, so the tag is "Log" and msg
            // starts at 34.
            int close = raw.IndexOf("] ", open, StringComparison.Ordinal);
            int colon = close < 0 ? -1 : raw.IndexOf(": ", close, StringComparison.Ordinal);
            if (raw[open] != '[' || colon < 0)
                return false;
            int thread;
            LogMan.Tag tag;
            if (!int.TryParse(raw.Substring(open + 1, close - open - 1), out thread))
                return false;
            // The tag must be a LogMan.Tag name as Format wrote it through ToString.
            if (!Enum.TryParse(raw.Substring(close + 2, colon - close - 2), out tag))
                return false;
            line.time = time;
            line.thread = thread;
            line.tag = tag;
            line.msg = raw.Substring(colon + 2);
            return true;
        }
    }
}
