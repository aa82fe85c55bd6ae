/*
 * Defines the Jce message structs this client exchanges with its server: an HTTP DNS query and its
 * domain-to-address reply, long-connection command and push packets, group register and unregister
 * calls, token verification, user identity and app update queries. Each struct's WriteTo writes
 * its fields to a JceOutputStream under fixed numeric tags, ReadFrom reads the same tags back, and
 * Display renders the fields by name into a StringBuilder. Structs nest: UserId sits inside
 * verification and update requests, HttpDnsItem inside the DNS reply map, and WSMsgItem inside
 * WSPushMessage_V2. WebSocketCommand carries its payload as a byte list beside a command type and
 * request id.
 */
using System.Collections.Generic;
using System.Text;

using Wup.Jce;

namespace ZENTERIX
{
	/// <summary>
	/// httpdns的ip
	/// </summary>
	public sealed class HttpDnsItem : JceStruct
	{
		/// <summary>
		/// ipv4
		/// </summary>
		public List<string> vIp
		{
			// List properties here have no initializer, so they stay null until assigned or read
			// from a stream, unlike the string fields, which start as "".
			get;
			set;
		}

		/// <summary>
		/// The address lifetime that the server sends under tag 1; it starts at 0 when the tag is
		/// absent or the item is new.
		/// </summary>
		public long iExpireTime
		{
			get
			{
				return _iExpireTime;
			}
			set
			{
				this._iExpireTime = value;
			}
		}
		/// <summary>
		/// ipv6
		/// </summary>
		public List<string> vIpv6
		{
			get;
			set;
		}

		/// <summary>
		/// Tags 0, 1 and 2 are the wire identity of each field, and the peer matches fields by tag,
		/// not by name. Renumbering or retyping one breaks decoding on the other side, while
		/// appending a field under a new tag leaves the old ones readable.
		/// </summary>
		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(vIp, 0);
			_os.Write(this.iExpireTime, 1);
			_os.Write(vIpv6, 2);
		}

		/// <summary>
		/// Every field is read as optional (false). If a tag is missing, Read returns the value
		/// passed in, so an absent iExpireTime keeps its current value, 0 on a fresh item.
		/// </summary>
		public override void ReadFrom(JceInputStream _is)
		{
			vIp = _is.Read<List<string>>(vIp, 0, false);
			this.iExpireTime = _is.Read(this.iExpireTime, 1, false);
			vIpv6 = _is.Read<List<string>>(vIpv6, 2, false);
		}

		/// <summary>
		/// Debug rendering only: each field is written under its name at nesting level _level. It
		/// does not touch the stream state used by WriteTo or ReadFrom.
		/// </summary>
		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer _ds = new JceDisplayer(_os, _level);

			_ds.Display(vIp, "vIp");
			_ds.Display(this.iExpireTime, "iExpireTime");
			_ds.Display(vIpv6, "vIpv6");
		}

		long _iExpireTime = 0;

	}

	/// <summary>
	/// The HTTP DNS request: who is asking (uid, UA, app source, client IP) and which domains to
	/// resolve. The reply is QueryHttpDnsRsp.
	/// </summary>
	public sealed class QueryHttpDnsReq : JceStruct
	{
		public long lUid
		{
			get
			{
				return _lUid;
			}
			set
			{
				this._lUid = value;
			}
		}

		/// <summary>
		/// 客户端手机机型
		/// </summary>
		public string sUA
		{
			get
			{
				return _sUA;
			}
			set
			{
				this._sUA = value;
			}
		}
		/// <summary>
		/// 域名
		/// </summary>
		public List<string> vDomain
		{
			get;
			set;
		}
		/// <summary>
		/// 客户端APP来源
		/// </summary>
		public string sAppSrc
		{
			get
			{
				return _sAppSrc;
			}
			set
			{
				this._sAppSrc = value;
			}
		}
		/// <summary>
		/// 客户端IP
		/// </summary>
		public string sClientIp
		{
			get
			{
				return _sClientIp;
			}
			set
			{
				this._sClientIp = value;
			}
		}

		/// <summary>
		/// Write order follows tags 0 to 4; vDomain at tag 2 sits between the two strings, so any
		/// new field must take tag 5 or higher to keep existing tags stable.
		/// </summary>
		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(this.lUid, 0);
			_os.Write(this.sUA, 1);
			_os.Write(vDomain, 2);
			_os.Write(this.sAppSrc, 3);
			_os.Write(this.sClientIp, 4);
		}

		/// <summary>
		/// Missing tags fall back to the current values, so a request decoded from a stream that
		/// omits sUA still has "" rather than null.
		/// </summary>
		public override void ReadFrom(JceInputStream _is)
		{
			this.lUid = _is.Read(this.lUid, 0, false);
			this.sUA = _is.Read(this.sUA, 1, false);
			vDomain = _is.Read<List<string>>(vDomain, 2, false);
			this.sAppSrc = _is.Read(this.sAppSrc, 3, false);
			this.sClientIp = _is.Read(this.sClientIp, 4, false);
		}

		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer _ds = new JceDisplayer(_os, _level);

			_ds.Display(this.lUid, "lUid");
			_ds.Display(this.sUA, "sUA");
			_ds.Display(vDomain, "vDomain");
			_ds.Display(this.sAppSrc, "sAppSrc");
			_ds.Display(this.sClientIp, "sClientIp");
		}

		/// <summary>
		/// The defaults, 0 and "", are what a fresh request sends for any field the caller did not
		/// set.
		/// </summary>
		long _lUid = 0;

		string _sUA = "";

		string _sAppSrc = "";

		string _sClientIp = "";
	}	

	/// <summary>
	/// The DNS reply, keyed by domain. Each value is a nested HttpDnsItem, so changing
	/// HttpDnsItem's tags also changes how this reply decodes.
	/// </summary>
	public sealed class QueryHttpDnsRsp : JceStruct
	{
		/// <summary>
		/// 域名和IP映射关系, key域名 value httpDnsItem
		/// </summary>
		public Dictionary<string, HttpDnsItem> mDomain2Ip
		{
			get;
			set;
		}

		public override void WriteTo(JceOutputStream _os)
		{
			// The whole map goes out as one field under tag 0; its entries are encoded as key and
			// value pairs by the Jce stream.
			_os.Write(mDomain2Ip, 0);
		}

		public override void ReadFrom(JceInputStream _is)
		{
			// A reply without tag 0 leaves mDomain2Ip as it was, which is null on a new instance,
			// so callers check for null before looking up a domain.
			mDomain2Ip = _is.Read<Dictionary<string, HttpDnsItem>>(mDomain2Ip, 0, false);
		}

		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer _ds = new JceDisplayer(_os, _level);

			_ds.Display(mDomain2Ip, "mDomain2Ip");
		}

	}
	/// <summary>
	/// 长连推送消息结构体
	/// </summary>
	public sealed class WSMsgItem : JceStruct
	{
		/// <summary>
		/// 推送协议枚举
		/// </summary>
		public long iUri
		{
			// The number that tells the receiver which message type to decode sMsg as; the bytes
			// cannot be interpreted without it.
			get
			{
				return _iUri;
			}
			set
			{
				this._iUri = value;
			}
		}
		/// <summary>
		/// 推送协议序列化后的byte数组
		/// </summary>
		public List<byte> sMsg
		{
			get;
			set;
		}

		/// <summary>
		/// Tag 0 is a long and tag 1 a byte list, the same layout as WSPushMessage, so bytes
		/// written by one of these two structs read back as the other.
		/// </summary>
		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(this.iUri, 0);
			_os.Write(sMsg, 1);
		}

		/// <summary>
		/// sMsg comes back as raw bytes; decoding them into a concrete message is left to the
		/// caller based on iUri.
		/// </summary>
		public override void ReadFrom(JceInputStream _is)
		{
			this.iUri = _is.Read(this.iUri, 0, false);
			sMsg = _is.Read<List<byte>>(sMsg, 1, false);
		}

		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer _ds = new JceDisplayer(_os, _level);

			_ds.Display(this.iUri, "iUri");
			_ds.Display(sMsg, "sMsg");
		}

		long _iUri = 0;

	}
	/// <summary>
	/// 长连推送协议结构体
	/// </summary>
	public sealed class WSPushMessage_V2 : JceStruct
	{
		/// <summary>
		/// 区分监听推送的业务线
		/// </summary>
		public string sGroupId
		{
			// A fresh instance holds "" here, so a push decoded without tag 0 matches no group
			// name except an empty one.
			get
			{
				return _sGroupId;
			}
			set
			{
				this._sGroupId = value;
			}
		}
		/// <summary>
		/// 业务线监听的推送协议数组
		/// </summary>
		public List<WSMsgItem> vMsgItem
		{
			get;
			set;
		}

		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(this.sGroupId, 0);
			// Each WSMsgItem in the list is encoded with its own WriteTo, so a single push can
			// carry several differently typed messages for one group.
			_os.Write(vMsgItem, 1);
		}

		public override void ReadFrom(JceInputStream _is)
		{
			this.sGroupId = _is.Read(this.sGroupId, 0, false);
			// Items are rebuilt through WSMsgItem.ReadFrom; a push without tag 1 leaves vMsgItem
			// null on a new instance.
			vMsgItem = _is.Read<List<WSMsgItem>>(vMsgItem, 1, false);
		}

		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer _ds = new JceDisplayer(_os, _level);

			_ds.Display(this.sGroupId, "sGroupId");
			_ds.Display(vMsgItem, "vMsgItem");
		}

		string _sGroupId = "";

	}
	/// <summary>
	/// 注册请求结构体
	/// </summary>
	public sealed class WSRegisterGroupReq : JceStruct
	{
		/// <summary>
		/// 注册的业务线
		/// </summary>
		public List<string> vGroupId
		{
			get;
			set;
		}
		/// <summary>
		/// Token
		/// </summary>
		public string sToken
		{
			get
			{
				return _sToken;
			}
			set
			{
				this._sToken = value;
			}
		}

		public override void WriteTo(JceOutputStream _os)
		{
			// The group list goes first under tag 0 and the token follows under tag 1; this order
			// matches the tags that ReadFrom reads.
			_os.Write(vGroupId, 0);
			_os.Write(this.sToken, 1);
		}

		public override void ReadFrom(JceInputStream _is)
		{
			vGroupId = _is.Read<List<string>>(vGroupId, 0, false);
			this.sToken = _is.Read(this.sToken, 1, false);
		}

		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer _ds = new JceDisplayer(_os, _level);

			_ds.Display(vGroupId, "vGroupId");
			_ds.Display(this.sToken, "sToken");
		}

		string _sToken = "";

	}
	/// <summary>
	/// 注册业务线应答结构体
	/// </summary>
	public sealed class WSRegisterGroupRsp : JceStruct
	{
		/// <summary>
		/// 注册业务线结果
		/// </summary>
		public int iResCode
		{
			// The server's result code; a reply lacking tag 0 reads as 0 on a fresh instance, so 0
			// cannot tell an absent code from a sent one.
			get
			{
				return _iResCode;
			}
			set
			{
				this._iResCode = value;
			}
		}

		public override void WriteTo(JceOutputStream _os)
		{
			// Same single-int layout at tag 0 as WSUnRegisterGroupRsp and
			// WSVerifyZenterixTokenRsp, so the bytes alone do not say which reply they are.
			_os.Write(this.iResCode, 0);
		}

		public override void ReadFrom(JceInputStream _is)
		{
			this.iResCode = _is.Read(this.iResCode, 0, false);
		}

		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer _ds = new JceDisplayer(_os, _level);

			_ds.Display(this.iResCode, "iResCode");
		}

		int _iResCode = 0;

	}
	/// <summary>
	/// 反注册请求结构体
	/// </summary>
	public sealed class WSUnRegisterGroupReq : JceStruct
	{
		/// <summary>
		/// 取消注册业务线
		/// </summary>
		public List<string> vGroupId
		{
			get;
			set;
		}

		public override void WriteTo(JceOutputStream _os)
		{
			// Unlike WSRegisterGroupReq there is no token field; the request carries only the
			// group list at tag 0.
			_os.Write(vGroupId, 0);
		}

		public override void ReadFrom(JceInputStream _is)
		{
			vGroupId = _is.Read<List<string>>(vGroupId, 0, false);
		}

		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer _ds = new JceDisplayer(_os, _level);

			_ds.Display(vGroupId, "vGroupId");
		}

	}
	/// <summary>
	/// 反注册应答结构体
	/// </summary>
	public sealed class WSUnRegisterGroupRsp : JceStruct
	{
		/// <summary>
		/// 取消注册业务线结果
		/// </summary>
		public int iResCode
		{
			// Mirrors WSRegisterGroupRsp: one int at tag 0 with a default of 0.
			get
			{
				return _iResCode;
			}
			set
			{
				this._iResCode = value;
			}
		}

		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(this.iResCode, 0);
		}

		public override void ReadFrom(JceInputStream _is)
		{
			this.iResCode = _is.Read(this.iResCode, 0, false);
		}

		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer _ds = new JceDisplayer(_os, _level);

			_ds.Display(this.iResCode, "iResCode");
		}

		int _iResCode = 0;

	}
	/// <summary>
	/// 未认证请求结构
	/// </summary>
	public sealed class WSUNVerifyReq : JceStruct
	{
		/// <summary>
		/// 用户ID需要填入
		/// </summary>
		public UserId tId
		{
			get;
			set;
		}

		public override void WriteTo(JceOutputStream _os)
		{
			// The nested UserId is written with its own tags 0 to 3 inside this field's tag 0, so
			// both structs' tag sets must stay stable.
			_os.Write(tId, 0);
		}

		public override void ReadFrom(JceInputStream _is)
		{
			// A request without tag 0 leaves tId null on a new instance; nothing in this struct
			// fills in a default identity.
			tId = _is.Read<UserId>(tId, 0, false);
		}

		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer _ds = new JceDisplayer(_os, _level);

			_ds.Display(tId, "tId");
		}

	}
	/// <summary>
	/// 未认证应答
	/// </summary>
	public sealed class WSUNVerifyRsp : JceStruct
	{
		/// <summary>
		/// 函数处理后的返回值
		/// </summary>
		public string sMsg
		{
			get
			{
				return _sMsg;
			}
			set
			{
				this._sMsg = value;
			}
		}

		public override void WriteTo(JceOutputStream _os)
		{
			// The only field is a string at tag 0, and it starts as "" rather than null.
			_os.Write(this.sMsg, 0);
		}

		public override void ReadFrom(JceInputStream _is)
		{
			this.sMsg = _is.Read(this.sMsg, 0, false);
		}

		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer _ds = new JceDisplayer(_os, _level);

			_ds.Display(this.sMsg, "sMsg");
		}

		string _sMsg = "";

	}
	/// <summary>
	/// 验证请求结构体
	/// </summary>
	public sealed class WSVerifyZenterixTokenReq : JceStruct
	{
		/// <summary>
		/// 用户ID
		/// </summary>
		public UserId tId
		{
			get;
			set;
		}
		/// <summary>
		/// 是否自动注册用户
		/// </summary>
		public int bAutoRegisterUid
		{
			// Despite its prefix, this is an int on the wire and in code, written and read as an
			// int at tag 1.
			get
			{
				return _bAutoRegisterUid;
			}
			set
			{
				this._bAutoRegisterUid = value;
			}
		}

		public override void WriteTo(JceOutputStream _os)
		{
			// The identity goes first as a nested struct and the int flag second; a reader that
			// expects a bool at tag 1 would not match this layout.
			_os.Write(tId, 0);
			_os.Write(this.bAutoRegisterUid, 1);
		}

		public override void ReadFrom(JceInputStream _is)
		{
			tId = _is.Read<UserId>(tId, 0, false);
			this.bAutoRegisterUid = _is.Read(this.bAutoRegisterUid, 1, false);
		}

		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer _ds = new JceDisplayer(_os, _level);

			_ds.Display(tId, "tId");
			_ds.Display(this.bAutoRegisterUid, "bAutoRegisterUid");
		}

		int _bAutoRegisterUid = 0;

	}
	/// <summary>
	/// 验证应答结构体
	/// </summary>
	public sealed class WSVerifyZenterixTokenRsp : JceStruct
	{
		/// <summary>
		/// 验证是否通过
		/// </summary>
		public int iValidate
		{
			// The verification result as an int; a fresh or tag-less reply reads as 0.
			get
			{
				return _iValidate;
			}
			set
			{
				this._iValidate = value;
			}
		}

		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(this.iValidate, 0);
		}

		public override void ReadFrom(JceInputStream _is)
		{
			this.iValidate = _is.Read(this.iValidate, 0, false);
		}

		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer _ds = new JceDisplayer(_os, _level);

			_ds.Display(this.iValidate, "iValidate");
		}

		int _iValidate = 0;

	}
	/// <summary>
	/// 长连命令字; the values are this client's wire numbers and must not repeat 15, 17 or 19,
	/// which DoLaunchWsReceived routes to the Jce request map.
	/// </summary>
	public enum EWebSocketCommandType
	{
		/// <summary>
		/// Numbering starts at 2 and runs without gaps to 13. A cast value is what goes into
		/// WebSocketCommand.iCmdType, so a received number outside this list has no named member.
		/// </summary>
		EWSCmd_RegisterRsp = 2,
		EWSCmd_WupReq = 3,
		EWSCmd_WupRsp = 4,
		EWSCmd_HeartBeatReq = 5,
		EWSCmd_CmdReq = 6,
		EWSCmdS2C_MsgPushReq = 7,
		EWSCmdS2C_MsgPushReq_V2 = 8,
		EWSCmdC2S_RegisterGroupReq = 9,
		EWSCmdS2C_RegisterGroupRsp = 10,
		EWSCmdC2S_UnRegisterGroupReq = 11,
		EWSCmdS2C_UnRegisterGroupRsp = 12,
		EWSCmdS2C_RoomUpdateRsp = 13,
	}
	/// <summary>
	/// 长连命令包: the command type, the request id a reply is matched by, and the payload
	/// </summary>
	public sealed class WebSocketCommand : JceStruct
	{
		/// <summary>
		/// Kept as an int rather than the enum type, so any number can travel; callers cast to and
		/// from EWebSocketCommandType.
		/// </summary>
		public int iCmdType
		{
			get
			{
				return _iCmdType;
			}
			set
			{
				this._iCmdType = value;
			}
		}

		/// <summary>
		/// The command's payload; its struct type follows from iCmdType and has to be decoded
		/// separately.
		/// </summary>
		public List<byte> vData
		{
			get;
			set;
		}

		public long lRequestId
		{
			get
			{
				return _lRequestId;
			}
			set
			{
				this._lRequestId = value;
			}
		}

		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(this.iCmdType, 0);
			_os.Write(vData, 1);
			// lRequestId comes last under tag 2, so a packet from a peer that never sends it still
			// decodes, and the id reads as 0 on a fresh instance.
			_os.Write(this.lRequestId, 2);
		}

		public override void ReadFrom(JceInputStream _is)
		{
			// All three tags are optional; a packet missing tag 1 leaves vData null on a new
			// command.
			this.iCmdType = _is.Read(this.iCmdType, 0, false);
			vData = _is.Read<List<byte>>(vData, 1, false);
			this.lRequestId = _is.Read(this.lRequestId, 2, false);
		}

		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer _ds = new JceDisplayer(_os, _level);

			_ds.Display(this.iCmdType, "iCmdType");
			_ds.Display(vData, "vData");
			_ds.Display(this.lRequestId, "lRequestId");
		}

		int _iCmdType = 0;

		long _lRequestId = 0;

	}
	/// <summary>
	/// 长连推送消息
	/// </summary>
	public sealed class WSPushMessage : JceStruct
	{
		/// <summary>
		/// Same field and tags as WSMsgItem.iUri; see WSMsgItem for how sMsg depends on it.
		/// </summary>
		public long iUri
		{
			get
			{
				return _iUri;
			}
			set
			{
				this._iUri = value;
			}
		}

		public List<byte> sMsg
		{
			get;
			set;
		}

		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(this.iUri, 0);
			_os.Write(sMsg, 1);
		}

		public override void ReadFrom(JceInputStream _is)
		{
			this.iUri = _is.Read(this.iUri, 0, false);
			sMsg = _is.Read<List<byte>>(sMsg, 1, false);
		}

		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer _ds = new JceDisplayer(_os, _level);

			_ds.Display(this.iUri, "iUri");
			_ds.Display(sMsg, "sMsg");
		}

		long _iUri = 0;

	}
	/// <summary>
	/// 用户身份: the logged-in user, its token and the client's user-agent (product&version&channel)
	/// </summary>
	public sealed class UserId : JceStruct
	{
		/// <summary>
		/// The user id; 0 when unset or absent on the wire.
		/// </summary>
		public long lUid
		{
			get
			{
				return _lUid;
			}
			set
			{
				this._lUid = value;
			}
		}

		public string sGuid
		{
			get
			{
				return _sGuid;
			}
			set
			{
				this._sGuid = value;
			}
		}

		/// <summary>
		/// The token travels inside every request that embeds UserId, for example both verify
		/// requests and GetMobileUpdateInfoReq.
		/// </summary>
		public string sToken
		{
			get
			{
				return _sToken;
			}
			set
			{
				this._sToken = value;
			}
		}

		public string sZenteRixUA
		{
			get
			{
				return _sZenteRixUA;
			}
			set
			{
				this._sZenteRixUA = value;
			}
		}

		public override void WriteTo(JceOutputStream _os)
		{
			// Tags 0 to 3 follow the property order; any struct that nests UserId relies on these
			// tags when it decodes.
			_os.Write(this.lUid, 0);
			_os.Write(this.sGuid, 1);
			_os.Write(this.sToken, 2);
			_os.Write(this.sZenteRixUA, 3);
		}

		public override void ReadFrom(JceInputStream _is)
		{
			// Each string falls back to "" from its field initializer when its tag is missing, so
			// readers never get null from a fresh UserId.
			this.lUid = _is.Read(this.lUid, 0, false);
			this.sGuid = _is.Read(this.sGuid, 1, false);
			this.sToken = _is.Read(this.sToken, 2, false);
			this.sZenteRixUA = _is.Read(this.sZenteRixUA, 3, false);
		}

		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer _ds = new JceDisplayer(_os, _level);

			_ds.Display(this.lUid, "lUid");
			_ds.Display(this.sGuid, "sGuid");
			_ds.Display(this.sToken, "sToken");
			_ds.Display(this.sZenteRixUA, "sZenteRixUA");
		}

		long _lUid = 0;

		string _sGuid = "";

		string _sToken = "";

		string _sZenteRixUA = "";

	}
	/// <summary>
	/// 版本更新查询请求
	/// </summary>
	public sealed class GetMobileUpdateInfoReq : JceStruct
	{
		/// <summary>
		/// The embedded identity under tag 0; null until set, and written through UserId.WriteTo
		/// when present.
		/// </summary>
		public UserId tId
		{
			get;
			set;
		}

		public string sSystemMobileInfo
		{
			get
			{
				return _sSystemMobileInfo;
			}
			set
			{
				this._sSystemMobileInfo = value;
			}
		}

		/// <summary>
		/// A string at tag 2 that starts as ""; this struct does not compute or check it.
		/// </summary>
		public string sMd5
		{
			get
			{
				return _sMd5;
			}
			set
			{
				this._sMd5 = value;
			}
		}

		public override void WriteTo(JceOutputStream _os)
		{
			// The identity first, then the two strings under tags 1 and 2; ReadFrom reads the same
			// three tags.
			_os.Write(tId, 0);
			_os.Write(this.sSystemMobileInfo, 1);
			_os.Write(this.sMd5, 2);
		}

		public override void ReadFrom(JceInputStream _is)
		{
			tId = _is.Read<UserId>(tId, 0, false);
			this.sSystemMobileInfo = _is.Read(this.sSystemMobileInfo, 1, false);
			this.sMd5 = _is.Read(this.sMd5, 2, false);
		}

		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer _ds = new JceDisplayer(_os, _level);

			_ds.Display(tId, "tId");
			_ds.Display(this.sSystemMobileInfo, "sSystemMobileInfo");
			_ds.Display(this.sMd5, "sMd5");
		}

		string _sSystemMobileInfo = "";

		string _sMd5 = "";

	}
	/// <summary>
	/// 版本更新查询应答: iIsUpdate 1 when sNewVersion is newer, iTipType 0 shows the dialog at once and 2 a red dot, iIsUpdateType 2 forces the update
	/// </summary>
	public sealed class GetMobileUpdateInfoRsp : JceStruct
	{
		/// <summary>
		/// Each of the six fields has its own tag from 0 to 5, and ints and strings alternate, so a
		/// field's type at its tag must match the sender's.
		/// </summary>
		public int iIsUpdate
		{
			get
			{
				return _iIsUpdate;
			}
			set
			{
				this._iIsUpdate = value;
			}
		}

		public string sNewVersion
		{
			get
			{
				return _sNewVersion;
			}
			set
			{
				this._sNewVersion = value;
			}
		}

		public string sAppUrl
		{
			get
			{
				return _sAppUrl;
			}
			set
			{
				this._sAppUrl = value;
			}
		}

		public string sInfo
		{
			get
			{
				return _sInfo;
			}
			set
			{
				this._sInfo = value;
			}
		}

		/// <summary>
		/// An int at tag 4 that defaults to 0 when absent, and 0 is also one of the values the
		/// server can send, so an old reply and a sent 0 look the same here.
		/// </summary>
		public int iTipType
		{
			get
			{
				return _iTipType;
			}
			set
			{
				this._iTipType = value;
			}
		}

		public int iIsUpdateType
		{
			get
			{
				return _iIsUpdateType;
			}
			set
			{
				this._iIsUpdateType = value;
			}
		}

		public override void WriteTo(JceOutputStream _os)
		{
			// Written strictly in tag order from 0 to 5, the same order ReadFrom and Display use.
			_os.Write(this.iIsUpdate, 0);
			_os.Write(this.sNewVersion, 1);
			_os.Write(this.sAppUrl, 2);
			_os.Write(this.sInfo, 3);
			_os.Write(this.iTipType, 4);
			_os.Write(this.iIsUpdateType, 5);
		}

		public override void ReadFrom(JceInputStream _is)
		{
			// Missing tags keep the current values, so a reply that omits sAppUrl leaves "" and
			// not null.
			this.iIsUpdate = _is.Read(this.iIsUpdate, 0, false);
			this.sNewVersion = _is.Read(this.sNewVersion, 1, false);
			this.sAppUrl = _is.Read(this.sAppUrl, 2, false);
			this.sInfo = _is.Read(this.sInfo, 3, false);
			this.iTipType = _is.Read(this.iTipType, 4, false);
			this.iIsUpdateType = _is.Read(this.iIsUpdateType, 5, false);
		}

		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer _ds = new JceDisplayer(_os, _level);

			_ds.Display(this.iIsUpdate, "iIsUpdate");
			_ds.Display(this.sNewVersion, "sNewVersion");
			_ds.Display(this.sAppUrl, "sAppUrl");
			_ds.Display(this.sInfo, "sInfo");
			_ds.Display(this.iTipType, "iTipType");
			_ds.Display(this.iIsUpdateType, "iIsUpdateType");
		}

		int _iIsUpdate = 0;

		string _sNewVersion = "";

		string _sAppUrl = "";

		string _sInfo = "";

		int _iTipType = 0;

		/// <summary>
		/// With iIsUpdateType defaulting to 0, a reply without tag 5 never reads as the
		/// forced-update value.
		/// </summary>
		int _iIsUpdateType = 0;

	}

}
