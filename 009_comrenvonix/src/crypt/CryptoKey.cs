/*
 * Holds a key's raw bytes together with the names of its hash and encryption algorithms, as
 * serializable data.
 */
using com.ms.vjsharp.lang;
using System;
using System.Runtime;
namespace com.renvonix.crypt {
    [System.Serializable]
    public class CryptoKey {
        private const long serialVersionUID = 92L;
        public readonly System.String hashAlgorithm;
        public readonly System.String encryptionAlgorithm;
        public readonly sbyte[] key;
        public CryptoKey(System.String hashAlgorithm, System.String encryptionAlgorithm, sbyte[] key) {
            this.hashAlgorithm = hashAlgorithm;
            this.encryptionAlgorithm = encryptionAlgorithm;
            // The array is kept as passed, not copied, so later changes by the caller show
            // through.
            this.key = key;
        }
    }
}
