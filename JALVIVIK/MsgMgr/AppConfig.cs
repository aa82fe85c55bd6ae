using System;
using System.IO;
using System.Text.Json;

namespace JALVIVIK.MsgMgr
{
    /// <summary>
    /// The app's settings, read from appconfig.json beside the program. test_env points the net
    /// service at the local back end given by the URIs (its dev mode).
    /// </summary>
    public class AppConfig
    {
        public const string FileName = "appconfig.json";

        public bool test_env { get; set; }
        public string ws_uri { get; set; } = "";
        public string http_uri { get; set; } = "";
        public string log_upload_uri { get; set; } = "";
        public string home_url { get; set; } = "";

        /// <summary>
        /// A missing file gives the defaults (test_env off).
        /// </summary>
        public static AppConfig Load(string path)
        {
            return File.Exists(path) ? JsonSerializer.Deserialize<AppConfig>(File.ReadAllText(path)) : new AppConfig();
        }
    }
}
