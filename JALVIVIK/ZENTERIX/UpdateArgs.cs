/*
 * Serializable update arguments: the user id, the server's update response and a test-mode flag,
 * written with Jce tags 0, 1 and 2. MainUP serializes them to Base64 for the external updater.
 */
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    public sealed class UpdateArgs: JceStruct
    {        
        public UserId tId { get; set; }

        public GetMobileUpdateInfoRsp tUpdateInfoRsp { get; set; }
        private int _iTestMode = 0;
        public int iTestMode
        {
            get => _iTestMode;
            set => _iTestMode = value;
        }

        public override void WriteTo(JceOutputStream _os)
        {
            // The tag numbers must match those in ReadFrom, or a reader would put fields in the
            // wrong places.
            _os.Write(tId, 0);
            _os.Write(tUpdateInfoRsp, 1);
            // 1 marks the test environment and 0 production, as set by MainUP.
            _os.Write(iTestMode, 2);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            tId = _is.Read(tId, 0, false);
            tUpdateInfoRsp = _is.Read(tUpdateInfoRsp, 1, false);
            iTestMode = _is.Read(iTestMode, 2, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            // Writes each field with its name into the given builder at the given nesting level,
            // producing readable text.
            JceDisplayer _disPlayer = new JceDisplayer(_os, _level);
            _disPlayer.Display(tId, "tId");
            _disPlayer.Display(tUpdateInfoRsp, "tUpdateInfoRsp");
            _disPlayer.Display(iTestMode, "iTestMode");
        }
    }
}
