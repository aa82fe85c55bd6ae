/*
 * Checks that settings persist through SettingManager, both as named values in an XML config file
 * and as JCE structs stored in a config. Each test instance points SettingManager.RootDir at its
 * own new temporary folder and deletes it in Dispose. xUnit builds a new class instance for every
 * test, so no test sees another test's files.
 */
using System;
using System.IO;
using BelvaTra.LocalStorage.Settings;
using Wup.Jce;
using Xunit;

namespace Security.Tests
{
    public class SettingsTests : IDisposable
    {
        /// <summary>
        /// The GUID in "N" format is 32 hex digits with no hyphens, which gives each instance a
        /// folder name that no other instance uses.
        /// </summary>
        private readonly string _root = Path.Combine(Path.GetTempPath(), "SecurityTestSettings" + Guid.NewGuid().ToString("N"));

        public SettingsTests()
        {
            SettingManager.RootDir = _root;
        }

        public void Dispose()
        {
            if (Directory.Exists(_root)) Directory.Delete(_root, true);
        }

        /// <summary>
        /// Both override methods use the same tag numbers, 0 for the level and 1 for the device, so
        /// whatever WriteTo stores, ReadFrom finds again.
        /// </summary>
        private class Volume : JceSettingStruct
        {
            public int iLevel { get; set; }
            public string sDevice { get; set; } = "";

            public override void WriteTo(JceOutputStream _os)
            {
                _os.Write(iLevel, 0);
                _os.Write(sDevice, 1);
            }

            public override void ReadFrom(JceInputStream _is)
            {
                iLevel = _is.Read(iLevel, 0, false);
                sDevice = _is.Read(sDevice, 1, false);
            }
        }

        [Fact]
        public void SettingConfigUpdateSaveLoadDelete()
        {
            var config = new SettingConfig("Module", "Cfg");
            Assert.True(config.UpdateSetting("Name", "first"));
            // Overwriting an existing key also returns true, and the value saved is the later one,
            // "second".
            Assert.True(config.UpdateSetting("Name", "second"));
            Assert.True(config.Save());
            // The config lands at RootDir/ModuleName/ConfigName.xml.
            Assert.True(File.Exists(Path.Combine(_root, "Module", "Cfg.xml")));

            var loaded = new SettingConfig("Module", "Cfg");
            Assert.True(loaded.LoadConfig());
            Assert.Equal("second", loaded.GetSetting("Name"));
            Assert.True(loaded.DeleteSetting("Name"));
            // The second delete returns false because the key is already gone.
            Assert.False(loaded.DeleteSetting("Name"));
            // An absent key yields the supplied default instead of a stored value.
            Assert.Equal("none", loaded.GetSetting("Name", "none"));
            loaded.DeleteConfig();
            Assert.False(loaded.IsConfigFileExist());
        }

        [Fact]
        public void JceStructSaveKeepsOtherSettingsAndLoadReadsItBack()
        {
            var other = new SettingConfig("Module", "Jce");
            other.UpdateSetting("Other", "kept");
            other.Save();

            var saved = new Volume { ModuleName = "Module", ConfigName = "Jce", SettingName = "Volume", iLevel = 7, sDevice = "speaker" };
            // The struct is saved into the same Module/Jce config that already holds "Other",
            // which the last lines check was not lost.
            Assert.True(saved.Save());

            var loaded = new Volume { ModuleName = "Module", ConfigName = "Jce", SettingName = "Volume" };
            Assert.True(loaded.Load());
            Assert.Equal(7, loaded.iLevel);
            Assert.Equal("speaker", loaded.sDevice);

            var again = new SettingConfig("Module", "Jce");
            again.LoadConfig();
            Assert.Equal("kept", again.GetSetting("Other"));
        }

        [Fact]
        public void MissingFileLoadsAsFalse()
        {
            var missing = new Volume { ModuleName = "Module", ConfigName = "Absent", SettingName = "Volume" };
            // Both the struct Load and LoadConfig report false when no file exists, rather than
            // throwing.
            Assert.False(missing.Load());
            Assert.False(new SettingConfig("Module", "Absent").LoadConfig());
        }
    }
}
