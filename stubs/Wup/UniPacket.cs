// Stand-in for the outside WUP library's request/response packet: own code written from the
// project's callers. A packet carries a request id, a servant, a function and named values, each
// value stored as its own Jce encoding.
using System.Collections.Generic;
using Wup.Jce;

namespace Wup
{
    public class UniPacket
    {
        private Dictionary<string, byte[]> _values = new Dictionary<string, byte[]>();

        public int RequestId { get; set; }
        public string ServantName { get; set; } = "";
        public string FuncName { get; set; } = "";

        public void Put<T>(string name, T value)
        {
            var os = new JceOutputStream();
            os.Write(value, 0);
            _values[name] = os.toByteArray();
        }

        public T Get<T>(string name, T defaultValue)
        {
            return _values.TryGetValue(name, out var data)
                ? new JceInputStream(data).Read(defaultValue, 0, false)
                : defaultValue;
        }

        public byte[] Encode()
        {
            var os = new JceOutputStream();
            os.Write(RequestId, 1);
            os.Write(ServantName, 2);
            os.Write(FuncName, 3);
            os.Write(_values, 4);
            return os.toByteArray();
        }

        public void Decode(byte[] buffer)
        {
            Decode(buffer, 0);
        }

        public void Decode(byte[] buffer, int offset)
        {
            var data = new byte[buffer.Length - offset];
            System.Array.Copy(buffer, offset, data, 0, data.Length);
            var input = new JceInputStream(data);
            RequestId = input.Read(0, 1, true);
            ServantName = input.Read("", 2, false);
            FuncName = input.Read("", 3, true);
            _values = input.Read(new Dictionary<string, byte[]>(), 4, false);
        }
    }
}
