using System;
using System.IO;

namespace BelvaTra.Logging.Utils
{
    public static class LogFilePathHelper
    {
        /// <summary>
        /// Creates the folder that will hold the given file.
        /// </summary>
        public static void MakeSureDirExist(string path)
        {
            var dir = Path.GetDirectoryName(path);
            if (!string.IsNullOrEmpty(dir))
            {
                Directory.CreateDirectory(dir);
            }
        }

        /// <summary>
        /// &lt;AppData&gt;/&lt;repository&gt;/Log, beside the net service's own log folders.
        /// </summary>
        public static string DefaultLogDir(string repository)
        {
            return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), repository, "Log");
        }
    }
}
