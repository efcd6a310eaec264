/*
 * Declares the Simple MAPI calls exported by mapi32, together with the flag, recipient-class,
 * store and return-code constants used with them. Six calls are exposed as static methods. Three
 * bind straight to the library, and three are public wrappers that forward to private externs.
 * Session handles and native pointers travel as plain ints. A session from MAPILogon is passed to
 * the other calls and ended with MAPILogoff. Buffers the library hands back, such as a resolved
 * recipient, go back through MAPIFreeBuffer.
 */
namespace com.renvonix.email.mapi
{
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Runtime;
    using System.Runtime.InteropServices;
    using com.ms.vjsharp.cor;
    using com.ms.vjsharp.lang;

    public class Mapi
    {
        /// <summary>
        /// Each call reads only its own flags, so several names share a number: MAPI_LOGON_UI and
        /// MAPI_LOGOFF_SHARED are both 1, and MAPI_DIALOG and MAPI_ALLOW_OTHERS are both 8. Flags
        /// for one call combine with bitwise OR, for example MAPI_LOGON_UI | MAPI_NEW_SESSION gives
        /// 3.
        /// </summary>
        public const int MAPI_LOGOFF_SHARED = 1;
        public const int MAPI_LOGON_UI = 1;
        public const int MAPI_LOGOFF_UI = 2;
        public const int MAPI_NEW_SESSION = 2;
        public const int MAPI_ALLOW_OTHERS = 8;
        public const int MAPI_DIALOG = 8;
        public const int MAPI_EXPLICIT_PROFILE = 0x10;
        public const int MAPI_EXTENDED = 0x20;
        public const int MAPI_UNREAD_ONLY = 0x20;
        public const int MAPI_ENVELOPE_ONLY = 0x40;
        public const int MAPI_USE_DEFAULT = 0x40;
        public const int MAPI_PEEK = 0x80;
        public const int MAPI_GUARANTEE_FIFO = 0x100;
        public const int MAPI_BODY_AS_FILE = 0x200;
        public const int MAPI_AB_NOMODIFY = 0x400;
        public const int MAPI_SUPPRESS_ATTACH = 0x800;
        public const int MAPI_FORCE_DOWNLOAD = 0x1000;
        public const int MAPI_SERVICE_UI_ALWAYS = 0x2000;
        public const int MAPI_LONG_MSGID = 0x4000;
        public const int MAPI_PASSWORD_UI = 0x20000;
        public const int MAPI_TIMEOUT_SHORT = 0x100000;
        /// <summary>
        /// Recipient class values, from 0 for the originator up to 3 for blind copy.
        /// </summary>
        public const  int MAPI_ORIG = 0;
        public const  int MAPI_TO = 1;
        public const  int MAPI_CC = 2;
        public const  int MAPI_BCC = 3;
        public const int MAPI_DEFAULT_STORE = 1;
        public const int MAPI_SIMPLE_STORE_TEMPORARY = 2;
        public const int MAPI_SIMPLE_STORE_PERMANENT = 3;
        public const int MAPI_PRIMARY_STORE = 4;
        public const int MAPI_SECONDARY_STORE = 5;
        public static int MAPI_UNREAD;
        public static int MAPI_RECEIPT_REQUESTED;
        public static int MAPI_SENT;
        public static int MAPI_POST_MESSAGE;
        public static int MAPI_NEW_MESSAGE;
        /// <summary>
        /// Return values of the native calls: 0 is success, and the other codes match the keys
        /// MapiException maps to message resource IDs. Some codes carry two names (3 is both
        /// MAPI_E_LOGON_FAILURE and MAPI_E_LOGIN_FAILURE), and 7 has no name here.
        /// </summary>
        public const  int SUCCESS_SUCCESS = 0;
        public const int MAPI_USER_ABORT = 1;
        public const int MAPI_E_USER_ABORT = 1;
        public const int MAPI_E_FAILURE = 2;
        public const int MAPI_E_LOGON_FAILURE = 3;
        public const int MAPI_E_LOGIN_FAILURE = 3;
        public const int MAPI_E_DISK_FULL = 4;
        public const int MAPI_E_INSUFFICIENT_MEMORY = 5;
        public const int MAPI_E_ACCESS_DENIED = 6;
        public const int MAPI_E_TOO_MANY_SESSIONS = 8;
        public const int MAPI_E_TOO_MANY_FILES = 9;
        public const int MAPI_E_TOO_MANY_RECIPIENTS = 10;
        public const int MAPI_E_ATTACHMENT_NOT_FOUND = 11;
        public const int MAPI_E_ATTACHMENT_OPEN_FAILURE = 12;
        public const int MAPI_E_ATTACHMENT_WRITE_FAILURE = 13;
        public const int MAPI_E_UNKNOWN_RECIPIENT = 14;
        public const int MAPI_E_BAD_RECIPTYPE = 15;
        public const int MAPI_E_NO_MESSAGES = 0x10;
        public const int MAPI_E_INVALID_MESSAGE = 0x11;
        public const int MAPI_E_TEXT_TOO_LARGE = 0x12;
        public const int MAPI_E_INVALID_SESSION = 0x13;
        public const int MAPI_E_TYPE_NOT_SUPPORTED = 20;
        public const int MAPI_E_AMBIGUOUS_RECIPIENT = 0x15;
        public const int MAPI_E_AMBIG_RECIP = 0x15;
        public const int MAPI_E_MESSAGE_IN_USE = 0x16;
        public const int MAPI_E_NETWORK_FAILURE = 0x17;
        public const int MAPI_E_INVALID_EDITFIELDS = 0x18;
        public const int MAPI_E_INVALID_RECIPS = 0x19;
        public const int MAPI_E_NOT_SUPPORTED = 0x1a;

        /// <summary>
        /// Private, so the class is only a holder of static members.
        /// </summary>
        private Mapi()
        {
        }

        /// <summary>
        /// The message argument is the address of a message structure already laid out in unmanaged
        /// memory, not a managed object. A nonzero result is one of the MAPI_E_ codes above.
        /// </summary>
        [DllImport("mapi32", EntryPoint="MAPISendMail", CharSet=CharSet.Ansi), JavaFlags(0x109)]
        public static extern int MAPISendMail(int session, int param, int message, int flags, int reserved);
        /// <summary>
        /// Releases memory the library allocated and returned, such as the recipient block written
        /// by MAPIResolveName.
        /// </summary>
        [DllImport("mapi32", EntryPoint="MAPIFreeBuffer", CharSet=CharSet.Ansi), JavaFlags(0x109)]
        public static extern int MAPIFreeBuffer(int buffer);
        /// <summary>
        /// Ends the session whose handle came back from MAPILogon, so that handle is not passed to
        /// later calls.
        /// </summary>
        [DllImport("mapi32", EntryPoint="MAPILogoff", CharSet=CharSet.Ansi), JavaFlags(0x109)]
        public static extern int MAPILogoff(int session, int uiParam, int flags, int reserved);
        /// <summary>
        /// Forwards every argument unchanged to the private extern. pSession needs at least one
        /// element, because on success the library writes the new session handle into pSession[0].
        /// The array is marked In, Out, so that value is copied back to the caller. The two strings
        /// go as ANSI text.
        /// </summary>
        [DebuggerHidden, PInvokeHelperNameAttribute("MAPILogon<PInvokeHelper>mapi32"), JavaFlags(0x109)]
        public static int MAPILogon(int uiParam, string profileName, string password, int flags, int reserved, [In, Out] int[] pSession)
        {
            return logonNative(uiParam, profileName, password, flags, reserved, pSession);
        }

        [EditorBrowsable(EditorBrowsableState.Never), DllImport("mapi32", EntryPoint="MAPILogon", CharSet=CharSet.Ansi), JavaFlags(0x810a)]
        private static extern int logonNative(int uiParam, string profileName, string password, int flags, int reserved, [In, Out] int[] pSession);
        /// <summary>
        /// Resolves name within the given session. On success, pMapiRecipient[0] receives the
        /// address of a recipient structure allocated by the library, which is later released
        /// through MAPIFreeBuffer. A name matching no entry or several entries gives a nonzero code
        /// such as MAPI_E_UNKNOWN_RECIPIENT or MAPI_E_AMBIGUOUS_RECIPIENT.
        /// </summary>
        [DebuggerHidden, PInvokeHelperNameAttribute("MAPIResolveName<PInvokeHelper>mapi32"), JavaFlags(0x109)]
        public static int MAPIResolveName(int session, int uiParam, string name, int flags, int reserved, [In, Out] int[] pMapiRecipient)
        {
            return resolveNameNative(session, uiParam, name, flags, reserved, pMapiRecipient);
        }

        [DllImport("mapi32", EntryPoint="MAPIResolveName", CharSet=CharSet.Ansi), JavaFlags(0x810a), EditorBrowsable(EditorBrowsableState.Never)]
        private static extern int resolveNameNative(int session, int uiParam, string name, int flags, int reserved, [In, Out] int[] pMapiRecipient);
        /// <summary>
        /// fullPaths can name several files split by the one-character delimiter. For example,
        /// delimiter ";" with "C:\a.txt;C:\b.txt" attaches two files, and fileNames gives their
        /// display names in the same order.
        /// </summary>
        [JavaFlags(0x109), PInvokeHelperNameAttribute("MAPISendDocuments<PInvokeHelper>mapi32"), DebuggerHidden]
        public static int MAPISendDocuments(int uiParam, string delimiter, string fullPaths, string fileNames, int reserved)
        {
            return sendDocumentsNative(uiParam, delimiter, fullPaths, fileNames, reserved);
        }

        [EditorBrowsable(EditorBrowsableState.Never), JavaFlags(0x810a), DllImport("mapi32", EntryPoint="MAPISendDocuments", CharSet=CharSet.Ansi)]
        private static extern int sendDocumentsNative(int uiParam, string delimiter, string fullPaths, string fileNames, int reserved);

        /// <summary>
        /// Declared able to throw CloneNotSupportedException. ObjectImpl.clone runs first and its
        /// result is ignored, so what comes back is base's shallow copy.
        /// </summary>
        [JavaFlags(0x408005), JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
        public virtual object MemberwiseClone()
        {
            ObjectImpl.clone(this);
            return base.MemberwiseClone();
        }

        /// <summary>
        /// Text comes from ObjectImpl.jloToString rather than the .NET default.
        /// </summary>
        [JavaFlags(0x408001)]
        public override string ToString()
        {
            return ObjectImpl.jloToString(this);
        }
    }
}
