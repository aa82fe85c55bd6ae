/*
 * Connects a native crash-dump library with a handler for exceptions that no WPF UI code catches.
 * Init starts the native side and then subscribes the handler, while UnInit stops the native side.
 * When an uncaught exception reaches the handler, it writes the message, source and stack trace as
 * JSON to a timestamped file under Temp, then starts DumpServer.exe.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Text.Json;
using System.Diagnostics;

namespace DraviTec
{
    class DumpJson
    {
        public string StackTrace { get; set; }
        public string Source     { get; set; }
        public string Message    { get; set; }
    }

    class DumpClient
    {
        private const string dump_client_name = "DumpClient.dll";
        [DllImport(dump_client_name, EntryPoint = "DumpClient_Init")]
        private static extern int DumpClient_Init(string path = null);
        [DllImport(dump_client_name, EntryPoint = "DumpClient_UnInit")]
        private static extern int DumpClient_UnInit();

        public static void Init()
        {
            DumpClient_Init();
            // Application.Current must already exist, so Init has to run after the WPF Application
            // is created.
            System.Windows.Application.Current.DispatcherUnhandledException 
                += OnDispatcherUnhandledException;
        }

        public static void UnInit()
        {
            DumpClient_UnInit();
        }

        /// <summary>
        /// WPF全局异常捕获
        /// </summary>
        private static void OnDispatcherUnhandledException(object sender, System.Windows.Threading.DispatcherUnhandledExceptionEventArgs e)
        {
            Debugger.Log(3, null, "OnDispatcherUnhandledException");
            // Leaving Handled false lets the exception keep propagating after the report is
            // written.
            e.Handled = false;
            // The timestamp only resolves to the second, so two exceptions in the same second
            // write to the same file name.
            string fileApx   = DateTime.Now.ToString("yyyyMMddHHmmss");
            string DumpDir   = Environment.GetEnvironmentVariable("Temp") + "\\cloudplay_dump";
            Directory.CreateDirectory(DumpDir);

            string jsonFile  = DumpDir + "\\" + fileApx + ".json";

            string jString   = JsonSerializer.Serialize( new DumpJson
                {
                    StackTrace = e.Exception.StackTrace,
                    Source     = e.Exception.Source,
                    Message    = e.Exception.Message,
                } );
            using (StreamWriter sw = new StreamWriter(jsonFile))
            {
                sw.Write(jString);
            }

            // The argument reuses the timestamp of the JSON file written above.
            string jsonFileName  = "CloudPlayDumpServer_Json_" + fileApx + ".json";
            Process.Start("DumpServer.exe", jsonFileName);
        }
    }
}
