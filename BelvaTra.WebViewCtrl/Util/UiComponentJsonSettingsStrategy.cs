/*
 * Holds replaceable default JSON settings that omit null-valued members and escape HTML-sensitive
 * characters; assigning Default changes later serialization through UiComponentJson.
 */
using Newtonsoft.Json;

namespace BelvaTra.WebViewCtrl.Util
{
    internal class UiComponentJsonSettingsStrategy
    {
        public UiComponentJsonSettingsStrategy()
        {
        }

        public static JsonSerializerSettings Default { get; set; } = new JsonSerializerSettings
        {
            NullValueHandling = NullValueHandling.Ignore,
            StringEscapeHandling = StringEscapeHandling.EscapeHtml
        };
    }
}
