/*
 * Holds one module's settings as an XML document, stored at <module dir>/<ConfigName>.xml, whose
 * Root element has one child element per named setting. LoadConfig fills the document from disk.
 * GetSetting, UpdateSetting and DeleteSetting read and edit it in memory, and Save writes it back
 * only after an edit. Paths come from SettingManager, and ConfigName is All when no name is given.
 */
using System;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.XPath;
using BelvaTra.Log;

namespace BelvaTra.LocalStorage.Settings
{
    public class SettingConfig
    {
        private readonly XmlDocument _docConfig = new XmlDocument();
        /// <summary>
        /// Set by UpdateSetting and DeleteSetting and cleared by LoadConfig; Save skips writing
        /// while it is false.
        /// </summary>
        private bool _isConfigChanged;

        public string ModuleName { get; set; }
        public string ConfigName { get; set; }

        public string ModuleDir => SettingManager.GetModuleSettingDir(ModuleName);

        /// <summary>
        /// Example: module dir .../Setting/Chat with ConfigName All gives .../Setting/Chat/All.xml.
        /// The result is null when the module dir is null or empty.
        /// </summary>
        public string ConfigPath
        {
            get
            {
                return !string.IsNullOrEmpty(ModuleDir)
                    ? Path.Combine(ModuleDir, $"{ConfigName}.xml")
                    : null;
            }
        }

        public SettingConfig(string moduleName)
        {
            ModuleName = moduleName;
            ConfigName = "All";
        }

        public SettingConfig(string moduleName, string configName)
        {
            ModuleName = moduleName;
            ConfigName = configName ?? "All";
        }

        public bool LoadConfig()
        {
            try
            {
                if (!IsXmlFileExist())
                {
                    return false;
                }

                // Replaces the in-memory contents, so any unsaved edits are discarded.
                _docConfig.Load(ConfigPath);
                _isConfigChanged = false;

                return true;
            }
            catch (Exception e)
            {
                Logging.Impl.Exception($"Load Config Exception. path={ConfigPath}, e=>{e}");
                return false;
            }
        }

        private bool IsXmlFileExist()
        {
            return File.Exists(ConfigPath);
        }

        public string GetSetting(string settingName, string defaultSettingVal = null)
        {
            var root = _docConfig.DocumentElement;
            if (root == null)
            {
                return defaultSettingVal;
            }

            // Matches direct children of the document element by name, whatever that element is
            // called; only the first match's text is returned.
            var nodes = from XmlNode node in root
                where node.Name == settingName
                select node;

            foreach (XmlNode node in nodes)
            {
                return node.InnerText;
            }

            return defaultSettingVal;
        }

        public bool UpdateSetting(string settingName, string settingVal)
        {
            try
            {
                // A new or never-loaded document gets an XML declaration and a Root element before
                // its first setting.
                if (_docConfig.DocumentElement == null)
                {
                    var declaration = _docConfig.CreateXmlDeclaration("1.0", "utf-8", null);
                    _docConfig.AppendChild(declaration);
                    var rootNode = _docConfig.CreateElement("Root");
                    _docConfig.AppendChild(rootNode);
                }

                if (!(_docConfig.SelectSingleNode($"/Root/{settingName}") is XmlElement node))
                {
                    node = _docConfig.CreateElement(settingName);
                    // Reached when a loaded file's root element is not named Root, so the update
                    // returns false.
                    if (!(_docConfig.SelectSingleNode("/Root") is XmlElement parent))
                    {
                        return false;
                    }

                    parent.AppendChild(node);
                }

                node.InnerText = settingVal;
                _isConfigChanged = true;
                return true;
            }
            catch (Exception e)
            {
                Logging.Impl.Exception($"Update Setting Exception. path={ConfigPath}, settingName={settingName}, value={settingVal}, e=>{e}");
                return false;
            }
        }

        public bool DeleteSetting(string settingName)
        {
            try
            {
                // A missing setting returns false. Only XPath errors, such as a setting name that
                // is not a valid path step, are caught below.
                if (!(_docConfig.SelectSingleNode($"/Root/{settingName}") is XmlElement node))
                {
                    return false;
                }

                node.ParentNode?.RemoveChild(node);
                _isConfigChanged = true;

                return true;
            }
            catch (XPathException e)
            {
                Logging.Impl.Exception($"Update Setting Exception. path={ConfigPath}, settingName={settingName}, e=>{e}");
                return false;
            }
        }

        public bool Save()
        {
            // With no edits since loading or construction, this reports success without touching
            // the disk, so an unedited config never creates a file.
            if (!_isConfigChanged)
            {
                return true;
            }

            try
            {
                if (!SettingManager.CreateSettingConfigDir(ConfigPath))
                {
                    return false;
                }

                _docConfig.Save(ConfigPath);
                return true;
            }
            catch (Exception e)
            {
                Logging.Impl.Exception($"Save Setting Exception. path={ConfigPath}, e=>{e}");
            }

            return false;
        }

        /// <summary>
        /// Example: IsConfig("A") is true only for module A with ConfigName All, while
        /// IsConfig("A", "X") needs ConfigName X.
        /// </summary>
        public bool IsConfig(string moduleName, string configName = null)
        {
            if (moduleName != ModuleName)
            {
                return false;
            }

            if (configName != null && configName != ConfigName)
            {
                return false;
            }

            if (configName == null && ConfigName != "All")
            {
                return false;
            }

            return true;
        }

        public bool IsSettingExist(string settingName)
        {
            var root = _docConfig.DocumentElement;
            if (root == null)
            {
                return false;
            }

            // Like GetSetting, this checks only the direct children of the document element.
            return root.Cast<XmlNode>().Any(node => node.Name == settingName);
        }

        public bool IsConfigFileExist()
        {
            return ConfigPath != null && File.Exists(ConfigPath);
        }

        public void DeleteConfig()
        {
            // Removes only the file and leaves the in-memory document and change flag as they are.
            if (IsConfigFileExist())
            {
                File.Delete(ConfigPath);
            }
        }
    }
}
