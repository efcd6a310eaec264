/*
 * Internal root contract: initialize, or initialize in debug, with a server address, login,
 * password and secure-mode switch, plus hooks for application load and close.
 */
using System;
namespace com.renvonix.automation {
    public interface IRenvonixRootInternal {
        void Initialize(String serverURL, String loginID, String passwd, bool disableSecureMode, int unused);
        void InitializeDebug(String serverURL, String loginID, String passwd, bool disableSecureMode, int unused);
        void onApplicationLoad();
        void onApplicationClose();
    }

}
