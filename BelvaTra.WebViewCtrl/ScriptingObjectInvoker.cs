/*
 * Keeps a name-keyed registry of objects exposed to page script and dispatches incoming RpcCall
 * requests to them by reflection. CreateScriptObject wires any JavascriptObject to the current
 * JavascriptObjectHost, so that host should be assigned before registering. Invoke finds the
 * caller by name, converts script arguments to the method's parameter types through a JSON round
 * trip, and writes the result or error message back onto the RpcCall.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using BelvaTra.Log;
using BelvaTra.WebViewCtrl.JS;
using Zenterix.IPC.WebView.Js;
using BelvaTra.WebViewCtrl.Util;
using Newtonsoft.Json;

namespace BelvaTra.WebViewCtrl
{
    /// <summary>
    /// A class used to encapsulate scripting objects that can be used as variables in the browser window's client side script
    /// </summary>
    internal class ScriptingObjectInvoker
    {
        /// <summary>
        /// Registry entry pairing a name with its object and a connected flag; entries start
        /// unconnected and only UpdateState changes the flag.
        /// </summary>
        internal class StatedScriptingObject
        {
            public string Name { get; set; }
            public object Object { get; set; }
            public bool IsConnected { get; set; }
            public void UpdateState(bool isConnected)
            {
                lock (this)
                {
                    IsConnected = isConnected;
                }
            }
        }

        public ScriptingObjectInvoker()
        {
            _scriptingObjects = new Dictionary<string, StatedScriptingObject>();
        }

        /// <summary>
        /// Read only at registration time, so objects registered before this is assigned keep the
        /// host they got then, possibly null.
        /// </summary>
        public IJavascriptObjectHost JavascriptObjectHost { get; set; }

        public StatedScriptingObject CreateScriptObject(string objectName, object scriptObject)
        {
            lock (_scriptingObjects)
            {
                // Runs before the duplicate check, so a replacement object under an existing name
                // is also wired to the host.
                ConnectScriptObject(scriptObject);
                if (_scriptingObjects.ContainsKey(objectName))
                {
                    // Re-registering a name swaps the object but keeps the entry and its
                    // IsConnected flag, so an already connected name is not listed again by
                    // GetUnConnectedObjects.
                    var statedScriptingObject = _scriptingObjects[objectName];
                    statedScriptingObject.Object = scriptObject;
                    return statedScriptingObject;
                }
                var scriptingObject = new StatedScriptingObject {Name = objectName, Object = scriptObject, IsConnected = false};
                _scriptingObjects.Add(objectName, scriptingObject);
                return scriptingObject;
            }
        }

        private void ConnectScriptObject(object scriptObject)
        {
            var javascriptObject = scriptObject as JavascriptObject;
            javascriptObject?.SetScriptHost(JavascriptObjectHost);
        }

        public bool DeleteScriptObject(string objectName)
        {
            lock (_scriptingObjects)
            {
                if (!_scriptingObjects.ContainsKey(objectName))
                    return false;

                _scriptingObjects.Remove(objectName);
                return true;
            }
        }

        /// <summary>
        /// Returns without touching RetValue or Exception when the caller name is unknown or the
        /// object's type has no public method of that name.
        /// </summary>
        public void Invoke(RpcCall rpcCall)
        {
            var scriptObject = GetScriptObject(rpcCall.Caller);
            if (scriptObject == null)
                return;

            var methodInfo = scriptObject.GetType().GetMethod(rpcCall.Name);
            if (methodInfo == null)
                return;

            try
            {
                // A parameter count mismatch throws inside the try, so it ends up as
                // rpcCall.Exception instead of escaping.
                var parameters = TranslateParameters(methodInfo.GetParameters(), rpcCall.Args);
                // Locking the target object serializes concurrent calls into the same object.
                lock (scriptObject)
                {
                    var retVal = methodInfo.Invoke(scriptObject, parameters);
                    if (methodInfo.ReturnParameter != null && methodInfo.ReturnParameter.ParameterType != typeof(void))
                        rpcCall.RetValue = retVal;
                }
            }
            catch (Exception ex)
            {
                rpcCall.Exception = ex.Message;
                Logging.Impl.Exception($"Invoke javascript Function Failed! fun=>{rpcCall}, exception=>{ex}");
            }
        }

        /// <summary>
        /// Builds the argument array in parameter order; for example a script number 3 for an int
        /// parameter is serialized to the text 3 and read back as an int.
        /// </summary>
        private static object[] TranslateParameters(IList<System.Reflection.ParameterInfo> parameterInfos, IList<object> jsArgs)
        {
            if (parameterInfos.Count != jsArgs.Count) {
                 throw new InvalidCastException($"Parameter Count Invalid! Needed=>{parameterInfos.Count}, Given=>{jsArgs.Count}");
            }

            var args = new ArrayList();
            for (var i = 0; i < parameterInfos.Count; i++)
            {
                var parameterInfo = parameterInfos[i];
                var jsArg = jsArgs[i];

                // This compares the parameter list's type, not the parameter's type, so a script
                // argument rarely takes this path; a null argument goes through the round trip.
                if (parameterInfos.GetType() == jsArg?.GetType())
                {
                    args.Add(jsArg);
                    continue;
                }

                // Round-trips through JSON with the shared settings so values such as nested
                // script objects become the declared parameter type.
                var arg = JsonConvert.DeserializeObject(JsonConvert.SerializeObject(jsArg, Formatting.None, UiComponentJson.Settings), parameterInfo.ParameterType);
                args.Add(arg);
            }

            return args.ToArray();
        }

        public object GetScriptObject(string objectName)
        {
            lock (_scriptingObjects)
            {
                return _scriptingObjects.ContainsKey(objectName)
                    ? _scriptingObjects[objectName].Object
                    : null;
            }
        }

        /// <summary>
        /// Returns a new list, so callers can iterate it after the lock is released even while
        /// entries change.
        /// </summary>
        public IList<StatedScriptingObject> GetUnConnectedObjects()
        {
            lock (_scriptingObjects)
            {
                return _scriptingObjects
                    .Where(statedScriptingObject => !statedScriptingObject.Value.IsConnected)
                    .Select(statedScriptingObject => statedScriptingObject.Value).ToList();
            }
        }

        /// <summary>
        /// Tries public properties first, then methods, then fields, so a property hides a method
        /// or field of the same name; property and field values are read at query time.
        /// </summary>
        public JsObjectPropertyInfo GetPropertyInfo(string objectName, string propertyName)
        {
            var obj = GetScriptObject(objectName);
            if (obj == null) return JsObjectPropertyInfo.UndefinedProperty;
            var objType = obj.GetType();
            var propertyInfo = objType.GetProperty(propertyName);
            if (propertyInfo != null) return JsObjectPropertyInfo.OfProperty(propertyInfo.GetValue(obj));

            var methodInfo = objType.GetMethod(propertyName);
            if (methodInfo != null) return JsObjectPropertyInfo.OfFunction(methodInfo.Name);

            var fieldInfo = objType.GetField(propertyName);
            if (fieldInfo != null) return JsObjectPropertyInfo.OfField(fieldInfo.GetValue(obj));

            Logging.Impl.Error("unimplemented property query. property=>" + objectName + "." + propertyName);

            return JsObjectPropertyInfo.UndefinedProperty;
        }

        private readonly IDictionary<string, StatedScriptingObject> _scriptingObjects;
    }
}
