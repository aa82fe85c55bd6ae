/*
 * Stores Jce-serialized structures as XML settings. Writing serializes a structure to bytes,
 * Base64-encodes them and stores the text under a setting name, and reading decodes that text back
 * into a structure the caller passes in. Both work on the inherited in-memory document, so call
 * LoadConfig before ReadSetting and Save after WriteSetting.
 */
using System;
using BelvaTra.Log;
using BelvaTra.LocalStorage.Settings;
using Wup.Jce;

// ReSharper disable once CheckNamespace
namespace BelvaTra.LocalStorage.Settings
{
    public class JceSettingConfig : SettingConfig
    {
        /// <summary>
        /// Uses the name of the assembly that called this constructor as the module name.
        /// </summary>
        public JceSettingConfig() : base(System.Reflection.Assembly.GetCallingAssembly().GetName().Name) { }

        public JceSettingConfig(string moduleName) : base(moduleName)
        {
        }

        public JceSettingConfig(string moduleName, string configName) : base(moduleName, configName)
        {
        }

        public bool ReadSetting(string settingName, JceStruct jceStruct)
        {
            try
            {
                // A missing setting gives null, which FromBase64String rejects, so a missing
                // setting lands in the catch and returns false.
                var data = Convert.FromBase64String(GetSetting(settingName));
                jceStruct.ReadFrom(new JceInputStream(data));
                return true;
            }
            catch (Exception e)
            {
                Logging.Impl.Exception($"Read Setting Exception. e=>{e}");
                return false;
            }
        }

        public bool WriteSetting(string settingName, JceStruct jceStruct)
        {
            try
            {
                var stream = new JceOutputStream();
                jceStruct.WriteTo(stream);
                var jceSettingVal = Convert.ToBase64String(stream.toByteArray());
                return UpdateSetting(settingName, jceSettingVal);
            }
            catch (Exception e)
            {
                Logging.Impl.Exception($"Write Setting Exception. e=>{e}");
                return false;
            }
        }
    }
}
