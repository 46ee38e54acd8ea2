// Replacement of the maker's ServerUtility logger, which can't be had: only the members the
// server calls. Each line is time-stamped and written to the log file and to the console, each
// at its own level (Debug, Info, Warn, Error, Fatal).
using System;
using System.IO;

namespace ServerUtility
{
    public class SvLogger
    {
        internal enum Level { Debug, Info, Warn, Error, Fatal }

        private static SvLogger _logger = new SvLogger();
        private StreamWriter _file = null;
        private Level _fileLevel = Level.Debug;
        private Level _consoleLevel = Level.Info;

        /// <summary>
        /// Opens (appends to) the log file; a backslash in its path is a directory separator. An
        /// unknown level name means Info.
        /// </summary>
        public static void Init(string file, string fileLevel, string consoleLevel)
        {
            lock (_logger)
            {
                _logger._fileLevel = ParseLevel(fileLevel);
                _logger._consoleLevel = ParseLevel(consoleLevel);
                if (_logger._file != null) _logger._file.Dispose();
                _logger._file = null;
                if (file != "")
                {
                    string path = file.Replace('\\', Path.DirectorySeparatorChar);
                    string dir = Path.GetDirectoryName(Path.GetFullPath(path));
                    Directory.CreateDirectory(dir);
                    _logger._file = new StreamWriter(path, true) { AutoFlush = true };
                }
            }
        }

        static Level ParseLevel(string name)
        {
            Level level;
            return Enum.TryParse(name, true, out level) ? level : Level.Info;
        }

        public static SvLogger GetLogger()
        {
            return _logger;
        }

        public static void Debug(string format, params object[] args) { _logger.Write(Level.Debug, format, args); }
        public static void Info(string format, params object[] args) { _logger.Write(Level.Info, format, args); }
        public static void Warn(string format, params object[] args) { _logger.Write(Level.Warn, format, args); }
        public static void Error(string format, params object[] args) { _logger.Write(Level.Error, format, args); }

        public static void Fatal(Exception e, string format, params object[] args)
        {
            _logger.Write(Level.Fatal, format, args);
            _logger.Write(Level.Fatal, e.ToString(), null);
        }

        /// <summary>
        /// Text given no args is written as it is, since callers pass finished text that may hold
        /// braces; text that does not format is written as it is too.
        /// </summary>
        internal void Write(Level level, string format, object[] args)
        {
            string text = format;
            if (args != null && args.Length > 0)
            {
                try { text = string.Format(format, args); }
                catch (FormatException) { }
            }
            string line = string.Format("{0:yyyy-MM-dd HH:mm:ss.fff} [{1}] {2}", DateTime.Now, level, text);
            lock (this)
            {
                if (_file != null && level >= _fileLevel) _file.WriteLine(line);
                if (level >= _consoleLevel) Console.WriteLine(line);
            }
        }
    }
}
