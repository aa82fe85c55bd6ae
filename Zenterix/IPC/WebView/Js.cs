namespace Zenterix.IPC.WebView.Js
{
    /// <summary>
    /// A function of the page, handed to .NET by its id.
    /// </summary>
    public class JsFunction
    {
        public string Id { get; set; }

        public override string ToString() => Id;
    }

    /// <summary>
    /// A call across the pipe: the page calling a method of a .NET object (Caller is the object's
    /// script name), or .NET calling a page function. The callee fills RetValue or Exception.
    /// </summary>
    public class RpcCall
    {
        public enum CallType
        {
            GLOBAL_FUNCTION,
            SCRIPT_FUNCTION,
            DOTNET_METHOD,
        }

        public CallType Type { get; set; }
        public string Name { get; set; }
        public string Caller { get; set; }
        public object[] Args { get; set; }
        public object RetValue { get; set; }
        public string Exception { get; set; }

        public override string ToString() => $"{Caller}.{Name}";
    }

    /// <summary>
    /// What a scripting object's member is, as the page sees it.
    /// </summary>
    public class JsObjectPropertyInfo
    {
        public enum PropertyType
        {
            UNDEFINED,
            PROPERTY,
            FUNCTION,
            FIELD,
        }

        public PropertyType Type { get; set; }
        public object Value { get; set; }

        public static JsObjectPropertyInfo UndefinedProperty => new JsObjectPropertyInfo { Type = PropertyType.UNDEFINED };
        public static JsObjectPropertyInfo OfProperty(object value) => new JsObjectPropertyInfo { Type = PropertyType.PROPERTY, Value = value };
        public static JsObjectPropertyInfo OfFunction(string name) => new JsObjectPropertyInfo { Type = PropertyType.FUNCTION, Value = name };
        public static JsObjectPropertyInfo OfField(object value) => new JsObjectPropertyInfo { Type = PropertyType.FIELD, Value = value };
    }
}
