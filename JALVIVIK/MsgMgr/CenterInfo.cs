using System;
using System.Reflection;
using ZENTERIX;

namespace JALVIVIK.MsgMgr
{
    /// <summary>
    /// What the whole client shares: the program's version, this run's guid and the logged-in
    /// user.
    /// </summary>
    public class CenterInfo
    {
        private static readonly Lazy<CenterInfo> _lazy = new Lazy<CenterInfo>(() => new CenterInfo());
        public static CenterInfo Instance => _lazy.Value;

        public string sAppVersion { get; } = (Assembly.GetEntryAssembly() ?? Assembly.GetExecutingAssembly()).GetName().Version?.ToString() ?? "1.0.0.0";
        public string sGuid { get; } = Guid.NewGuid().ToString("N");
        public long lUid { get; set; }
        public string sToken { get; set; } = "";

        /// <summary>
        /// The user-agent reads product&amp;version&amp;channel.
        /// </summary>
        public string sZenteRixUA => $"pc_exe&{sAppVersion}&web";

        public UserId UserId()
        {
            return new UserId { lUid = lUid, sGuid = sGuid, sToken = sToken, sZenteRixUA = sZenteRixUA };
        }
    }
}
