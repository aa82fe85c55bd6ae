/*
 * Declares delegate types that give the callback signatures for a login flow, covering success and
 * failure, registration, SMS sending, token, picture, slide and SMS-code verification steps,
 * kick-off, and data to send to a server. No logic lives here, so a change to any signature must
 * be matched by every handler and invoker of that delegate.
 */
namespace ElriliaLogin
{
	public delegate void EventAccountForceUpgrade(string description);
	public delegate void EventAnonymousLoginFinish(string uid);
	public delegate void EventCheckMobileRegResult(int iCode, int iAction);
	/// <summary>
	/// Several verification delegates start with the same action and strategy integers, then differ
	/// in their trailing strings.
	/// </summary>
	public delegate void EventHWToken(int action, int strategy, string sDesc);
	public delegate void EventJUMPURL(int action, int strategy, string sDesc, string url);
	public delegate void EventKickOff(string uid, int type, string tipText);
	public delegate void EventLoginFailed(string loginType, string description);
	public delegate void EventLoginInited();
	/// <summary>
	/// The request id is an unsigned 64-bit value, so handlers must not narrow it to int.
	/// </summary>
	public delegate void EventLoginSendToServer(ulong ReqId, string Data);
	public delegate void EventLoginSuccess(string loginType, int action, string yyid, string passport, string uid, int tokenType, string token, string thirdNickName, string thirdGender, string thirdLogoUrl, string des);
	public delegate void EventMobToken(int action, int strategy, string uid, string sDesc);
	public delegate void EventPicRefresh(string sImageData);
	public delegate void EventPicVerify(int action, int strategy, string uid, string sVerify, string sDescription, string sImageData);
	public delegate void EventRegisterFail(string loginType, string description);
	public delegate void EventSlide(int action, int strategy, string sDesc, string sUriData);
	public delegate void EventSMSUP(int action, int strategy, string sDesc, string url);
	/// <summary>
	/// The login and register variants share identical signatures, but in C# an instance of one
	/// delegate type cannot be assigned to another. One method can still serve both by being
	/// wrapped separately for each.
	/// </summary>
	public delegate void EventSendSmsFailedLogin(string loginType, string description);
	public delegate void EventSendSmsFailedRegister(string loginType, string description);
	public delegate void EventSendSmsJumpUrlLogin(string loginType, string url);
	public delegate void EventSendSmsJumpUrlRegister(string loginType, string url);
	public delegate void EventSendSmsSuccessLogin(string loginType, string description);
	public delegate void EventSendSmsSuccessRegister(string loginType, string description);
	public delegate void EventSmsCode(int action, int strategy, string uid, string sVerify, string sDesc, string phonenumber);
	public delegate void EventVerifyFailed(string uid, string sDescription);
}
