/*
 * Wraps a Windows CryptoAPI provider context to produce random bytes: the constructor acquires the
 * handle, getBytes fills new arrays from it, and dispose releases it once.
 */
using com.ms.dll;
using com.ms.vjsharp.lang;
using com.ms.win32;
using com.ms.wfc.core;
using System.Runtime;
namespace com.renvonix.crypt {
    public class RSA_CSP {
        private int handle;
        public RSA_CSP() {
            int[] _outInt = new int[1];
            // Any failing CryptoAPI call throws a WFCWin32Exception carrying the last Win32 error
            // code.
            if (!CryptoAPI.CryptAcquireContext(_outInt, null, "Microsoft Base Cryptographic Provider v1.0", 1, -268435456)) throw new WFCWin32Exception(DllLib.getLastWin32Error());
            handle = _outInt[0];
        }
        public virtual sbyte[] getBytes(int byteCount) {
            sbyte[] bytes = new sbyte[byteCount];
            if (!Advapi32.CryptGenRandom(handle, byteCount, bytes)) throw new WFCWin32Exception(DllLib.getLastWin32Error());
            return bytes;
        }
        public virtual void dispose() {
            if (handle != 0) {
                if (!Advapi32.CryptReleaseContext(handle, 0)) throw new WFCWin32Exception(DllLib.getLastWin32Error());
                // Zeroing the handle makes a second dispose call do nothing.
                handle = 0;
            }
        }
    }
}
