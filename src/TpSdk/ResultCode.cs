/*
 * Declares the callback result codes with explicit values from 0 to 29, grouped by operation:
 * init, login, logout, pay, share, account switch, video, exit, verification, then the EG and
 * email pairs.
 */
namespace TpSdk
{
    /// <summary>
    /// The result codes the SDK bridge's callback carries, in the order TpSdkTools handles them.
    /// </summary>
    public enum ResultCode
    {
        /// <summary>
        /// The values are set explicitly, so reordering the members does not renumber them, while
        /// changing a number changes what that member matches.
        /// </summary>
        CODE_INIT_SUCCESS = 0,
        CODE_INIT_FAIL = 1,
        CODE_UNINIT = 2,
        CODE_LOGIN_SUCCESS = 3,
        CODE_LOGIN_FAIL = 4,
        CODE_LOGIN_TIMEOUT = 5,
        CODE_UNLOGIN = 6,
        CODE_LOGOUT_SUCCESS = 7,
        CODE_LOGOUT_FAIL = 8,
        CODE_PAY_SUCCESS = 9,
        CODE_PAY_FAIL = 10,
        CODE_PAY_REFUND_OR_CANCELED = 11,
        CODE_SHARE_SUCCESS = 12,
        CODE_SHARE_FAIL = 13,
        CODE_SWITCHACCOUNT_SUCCESS = 14,
        CODE_SWITCHACCOUNT_FAIL = 15,
        CODE_VIDEO_CLOSED = 16,
        CODE_VIDEO_COMPLETE_PLAY = 17,
        CODE_VIDEO_ERROR_LOAD = 18,
        CODE_VIDEO_FINISH_LOAD = 19,
        CODE_VIDEO_PLAY_ERROR = 20,
        CODE_VIDEO_START_LOAD = 21,
        CODE_VIDEO_VAILABLE = 22,
        CODE_VIDEO_WILL_PRESENT = 23,
        CODE_EXIT_SUCCESS = 24,
        CODE_VERIFIED = 25,
        CODE_EG_SUCCESS = 26,
        CODE_EG_FAIL = 27,
        CODE_EMAIL_SUCCESS = 28,
        CODE_EMAIL_FAIL = 29,
    }
}
