/*
 * Base for Jce structures that store themselves in one named setting of a module's config file.
 * Each Load or Save builds a new JceSettingConfig from the three name properties, so set them
 * first.
 */
using BelvaTra.LocalStorage.Settings;
using BelvaTra.Log;
using Wup.Jce;

namespace BelvaTra.LocalStorage.Settings
{
    public abstract class JceSettingStruct : JceStruct
    {
        public string ModuleName { get; set; }
        public string ConfigName { get; set; }
        public string SettingName { get; set; }

        public bool Load()
        {
            try
            {
                var config = new JceSettingConfig(ModuleName, ConfigName);
                return config.LoadConfig() && config.ReadSetting(SettingName, this);
            }
            catch (System.Exception e)
            {
                Logging.Impl.Exception($"Load Setting Exception. e=>{e}");
                return false;
            }
        }

        public bool Save()
        {
            var config = new JceSettingConfig(ModuleName, ConfigName);
            if (!config.IsConfigFileExist())
            {
                return config.WriteSetting(SettingName, this) && config.Save();
            }

            // Loading the existing file first keeps its other settings. If the file cannot be
            // read, nothing is written and the file stays as it is.
            if (!config.LoadConfig())
            {
                return false;
            }

            return config.WriteSetting(SettingName, this) && config.Save();
        }
    }
}
