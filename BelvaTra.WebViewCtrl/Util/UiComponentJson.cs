/*
 * Exposes the current default JSON settings, read afresh on each access.
 */
using Newtonsoft.Json;

namespace BelvaTra.WebViewCtrl.Util
{
    internal class UiComponentJson
    {
        public static JsonSerializerSettings Settings => UiComponentJsonSettingsStrategy.Default;
    }
}
