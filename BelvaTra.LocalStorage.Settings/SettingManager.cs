/*
 * Works out where setting files live: a root directory under the user's application data folder,
 * with one subdirectory per module. It also creates a config file's directory before the file is
 * saved. RootDir is shared static state, and SetRootDir must set it before any module path is
 * built.
 */
using System;
using System.IO;
using BelvaTra.Log;

namespace BelvaTra.LocalStorage.Settings
{
    public static class SettingManager
    {
        public static string RootDir { get; set; }

        public static void SetRootDir(string settingPath)
        {
            // Example: settingPath App gives <ApplicationData>/App/Setting.
            RootDir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), $"{settingPath}/Setting");
        }

        public static string GetModuleSettingDir(string moduleName)
        {
            // An empty or null module name maps to RootDir itself.
            return !string.IsNullOrEmpty(moduleName)
                ? Path.Combine(RootDir, moduleName)
                : RootDir;
        }

        public static bool CreateSettingConfigDir(string pathConfig)
        {
            try
            {
                if (string.IsNullOrEmpty(pathConfig))
                {
                    return false;
                }

                var dir = Path.GetDirectoryName(pathConfig);
                if (string.IsNullOrEmpty(dir))
                {
                    return false;
                }

                // An existing directory counts as success. CreateDirectory also creates any
                // missing parent directories.
                if (Directory.Exists(dir))
                {
                    return true;
                }

                Directory.CreateDirectory(dir);
                return true;
            }
            catch (Exception e)
            {
                Logging.Impl.Exception($"Create Setting Config Dir Exception! path={pathConfig} e=>{e}");
                return false;
            }
        }
    }
}
