using Wup;
using Wup.Jce;

namespace BelvaTra.NetService.Net {
    /// <summary>
    /// Wraps a Jce request into a UniPacket for a servant and function, and reads the reply struct
    /// back out of the answer packet.
    /// </summary>
    public static class WupHelper {
        public const string ReqName = "tReq";
        public const string RspName = "tRsp";

        public static UniPacket MakeupPacket(JceStruct req, string servant, string func) {
            var pack = new UniPacket { ServantName = servant, FuncName = func };
            pack.Put(ReqName, req);
            return pack;
        }

        /// <summary>
        /// Null when there is no packet or it carries no reply struct.
        /// </summary>
        public static T PacketToResp<T>(UniPacket pack) where T : JceStruct, new() {
            return pack?.Get<T>(RspName, null);
        }
    }
}
