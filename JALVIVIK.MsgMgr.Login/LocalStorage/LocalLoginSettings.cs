/*
 * Persists the auto-login flag and the last user's id and login type through the JceSettingStruct
 * base. The constructor names where the data lives and loads it. Each setter updates its fields
 * and then saves the whole struct.
 */
using System;
using BelvaTra.LocalStorage.Settings;
using Wup.Jce;

namespace JALVIVIK.MsgMgr.Login.LocalStorage
{
    /// <summary>
    /// The auto-login choice and the last logged-in user, kept in the settings folder.
    /// </summary>
    public class LocalLoginSettings : JceSettingStruct
    {
        private static readonly Lazy<LocalLoginSettings> _lazy = new Lazy<LocalLoginSettings>(() => new LocalLoginSettings());
        public static LocalLoginSettings Instance => _lazy.Value;

        public bool bAutoLogin { get; private set; }
        public long lLastUid { get; private set; }
        public string sLastLoginType { get; private set; } = "";

        public LocalLoginSettings()
        {
            ModuleName = "Login";
            ConfigName = "LocalLogin";
            SettingName = "LoginInfo";
            Load();
        }

        public void SetAutoLogin(bool bAuto)
        {
            bAutoLogin = bAuto;
            Save();
        }

        public void SetLastLogin(long lUid, string sLoginType)
        {
            lLastUid = lUid;
            sLastLoginType = sLoginType ?? "";
            Save();
        }

        /// <summary>
        /// Tags 0 to 2 tie WriteTo to ReadFrom; renumbering one breaks reading settings saved
        /// earlier. ReadFrom passes the current values as defaults and marks every tag optional, so
        /// an absent tag keeps false, 0 or "".
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(bAutoLogin, 0);
            _os.Write(lLastUid, 1);
            _os.Write(sLastLoginType, 2);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            bAutoLogin = _is.Read(bAutoLogin, 0, false);
            lLastUid = _is.Read(lLastUid, 1, false);
            sLastLoginType = _is.Read(sLastLoginType, 2, false);
        }
    }
}
