/*
 * Seals and opens messages with RC2 under a 128-bit key and a SHA-1 digest. createKey makes a
 * fresh key on the shared provider. wrap hashes the plaintext, frames digest and message in a
 * length-prefixed block padded to a multiple of 8 bytes, and encrypts it. unwrap decrypts, reads
 * the frame back and checks the stored digest against a newly computed one. All data crosses
 * between Java-style signed byte arrays and .NET unsigned ones through bit-for-bit copies. Any
 * failure inside wrap or unwrap reaches the caller as a CryptoException.
 */
using com.renvonix.utils;
using com.ms.vjsharp.cor;
using System;
using System.IO;
using System.Runtime;
using System.Security.Cryptography;
namespace com.renvonix.crypt {
    public class SymmetricalCrypto {
        /// <summary>
        /// The IV given to every encryptor and decryptor; unwrap can only read what wrap made
        /// because both use it.
        /// </summary>
        private static readonly byte[] NULL_IV = new byte[8];
        /// <summary>
        /// Names stored in each CryptoKey; wrap and unwrap read only the key bytes from it, never
        /// these names.
        /// </summary>
        private const System.String HASH_ALGORITHM = "SHA";
        private const System.String ENCRYPTION_ALGORITHM = "RC2";
        private const int KEY_SIZE_BITS = 128;
        private const int BLOCK_SIZE_BYTES = 8;
        /// <summary>
        /// Zero bytes that wrap takes its padding from.
        /// </summary>
        private static readonly sbyte[] PADDING = new sbyte[8];
        private readonly System.Security.Cryptography.RC2CryptoServiceProvider rc2CryptoServiceProvider;
        /// <summary>
        /// The RC2 provider that makes the keys and ciphers, with the key size the keys are made in.
        /// </summary>
        public SymmetricalCrypto() {
            rc2CryptoServiceProvider = new System.Security.Cryptography.RC2CryptoServiceProvider();
            rc2CryptoServiceProvider.KeySize = KEY_SIZE_BITS;
        }
        public virtual CryptoKey createKey() {
            // The lock keeps GenerateKey and the read of Key paired, so two threads cannot swap
            // each other's fresh key.
            lock (rc2CryptoServiceProvider) {
                rc2CryptoServiceProvider.GenerateKey();
                byte[] key = rc2CryptoServiceProvider.Key;
                sbyte[] keyStore = this.ubyteToByte(key);
                return new CryptoKey(HASH_ALGORITHM, ENCRYPTION_ALGORITHM, keyStore);
            }
        }
        public virtual sbyte[] wrap(sbyte[] plaintextMessage, CryptoKey key) {
            java.io.ByteArrayOutputStream msgStore = null;
            java.io.DataOutputStream msg = null;
            try {
                msgStore = new java.io.ByteArrayOutputStream();
                msg = new java.io.DataOutputStream(msgStore);
                // The digest is SHA-1, so 20 bytes, and it is written after a two-byte big-endian
                // length.
                sbyte[] digest = this.computeHash(plaintextMessage, key);
                msg.writeShort(digest.Length);
                msg.write(digest);
                msg.writeInt(plaintextMessage.Length);
                msg.write(plaintextMessage);
                // With a 20-byte digest and a 10-byte message, length is 2+20+4+10 = 36, 36 % 8 =
                // 4, so padlen is 4 and the frame grows to 40.
                int length = 2 + digest.Length + 4 + plaintextMessage.Length;
                int padlen = 8 - length % 8;
                // When length is already a multiple of 8, padlen comes out as 8 and nothing is
                // added; otherwise 1 to 7 zero bytes are.
                if (padlen != 8) msg.write(PADDING, 0, padlen);
                msg.flush();
                return this.encryptMessage(msgStore.toByteArray(), key);
            } catch (System.Exception ex) {
                // The cause is printed and then wrapped, so callers see one exception type.
                java.lang.Throwable cause = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(ex);
                cause.printStackTrace();
                throw new com.renvonix.crypt.CryptoException(cause);
            } finally {
                com.renvonix.utils.FileHelper.closeStream(msg);
                com.renvonix.utils.FileHelper.closeStream(msgStore);
            }
        }
        public virtual sbyte[] unwrap(sbyte[] encryptedMessage, CryptoKey key) {
            java.io.ByteArrayInputStream msgStore = null;
            java.io.DataInputStream msg = null;
            try {
                sbyte[] dtext = this.decryptMessage(encryptedMessage, key);
                msgStore = new java.io.ByteArrayInputStream(dtext);
                msg = new java.io.DataInputStream(msgStore);
                // Fields are read in the order wrap wrote them; the zero padding after the message
                // is never read and so is dropped here.
                int digestLength = msg.readShort();
                sbyte[] digest = new sbyte[digestLength];
                msg.readFully(digest);
                int messageLength = msg.readInt();
                sbyte[] message = new sbyte[messageLength];
                msg.readFully(message);
                sbyte[] currentDigest = this.computeHash(message, key);
                // A mismatch throws inside the try and so reaches the caller as a CryptoException,
                // like any decrypt or read error.
                if (currentDigest.Length != digest.Length) throw new java.lang.Exception("The computed digest length did not match the message digest length.");
                for (int i = 0; i < digest.Length; i++) {
                    if (currentDigest[i] != digest[i]) throw new java.lang.Exception("The computed digest value did not match the message digest value.");
                }
                return message;
            } catch (System.Exception ex) {
                java.lang.Throwable cause = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(ex);
                throw new com.renvonix.crypt.CryptoException(cause);
            } finally {
                com.renvonix.utils.FileHelper.closeStream(msg);
                com.renvonix.utils.FileHelper.closeStream(msgStore);
            }
        }
        [JavaThrownExceptions("1;java/lang/Exception;")]
        private sbyte[] computeHash(sbyte[] message, CryptoKey key) {
            byte[] _message = this.byteToUByte(message);
            // A new SHA1Managed per call, so no hashing state is shared between calls or threads.
            System.Security.Cryptography.SHA1 sha1 = new System.Security.Cryptography.SHA1Managed();
            byte[] _digest = sha1.ComputeHash(_message);
            return this.ubyteToByte(_digest);
        }
        [JavaThrownExceptions("1;java/lang/Exception;")]
        private sbyte[] encryptMessage(sbyte[] message, CryptoKey key) {
            byte[] rawKey = this.byteToUByte(key.key);
            // The key bytes come from the CryptoKey, not from the provider's own Key, so whatever
            // key createKey last generated does not matter here.
            System.Security.Cryptography.ICryptoTransform encryptor = rc2CryptoServiceProvider.CreateEncryptor(rawKey, SymmetricalCrypto.NULL_IV);
            System.IO.MemoryStream memoryStream = new System.IO.MemoryStream();
            System.Security.Cryptography.CryptoStream encodeStream = new System.Security.Cryptography.CryptoStream(memoryStream, encryptor, System.Security.Cryptography.CryptoStreamMode.Write);
            byte[] encodingBytes = this.byteToUByte(message);
            encodeStream.Write(encodingBytes, 0, encodingBytes.Length);
            // FlushFinalBlock encrypts the last block; without it the output would lack its final
            // bytes.
            encodeStream.FlushFinalBlock();
            byte[] encodedBytes = memoryStream.ToArray();
            return this.ubyteToByte(encodedBytes);
        }
        [JavaThrownExceptions("1;java/lang/Exception;")]
        private sbyte[] decryptMessage(sbyte[] message, CryptoKey key) {
            byte[] rawKey = this.byteToUByte(key.key);
            System.Security.Cryptography.ICryptoTransform decryptor = rc2CryptoServiceProvider.CreateDecryptor(rawKey, SymmetricalCrypto.NULL_IV);
            byte[] encryptedBytes = this.byteToUByte(message);
            System.IO.MemoryStream memoryStream = new System.IO.MemoryStream(encryptedBytes);
            System.Security.Cryptography.CryptoStream decodeStream = new System.Security.Cryptography.CryptoStream(memoryStream, decryptor, System.Security.Cryptography.CryptoStreamMode.Read);
            java.io.ByteArrayOutputStream output = new java.io.ByteArrayOutputStream();
            byte[] bite = new byte[2048];
            sbyte[] bytes = new sbyte[bite.Length];
            // Reads in 2048-byte chunks, writing each chunk to the output, and stops at the first
            // read that returns fewer bytes than the buffer holds.
            for (; ; ) {
                int len = decodeStream.Read(bite, 0, bite.Length);
                // The chunk is copied into a signed array because the Java output stream takes
                // sbyte.
                System.Buffer.BlockCopy(bite, 0, bytes, 0, len);
                output.write(bytes, 0, len);
                if (len < bite.Length) break;
            }
            return output.toByteArray();
        }
        /// <summary>
        /// Bit-for-bit copy with the length unchanged: sbyte -1 becomes byte 255 and 127 stays 127.
        /// </summary>
        private byte[] byteToUByte(sbyte[] bytes) {
            byte[] ubytes = new byte[bytes.Length];
            System.Buffer.BlockCopy(bytes, 0, ubytes, 0, bytes.Length);
            return ubytes;
        }
        /// <summary>
        /// Reverse of byteToUByte: byte 200 becomes sbyte -56.
        /// </summary>
        private sbyte[] ubyteToByte(byte[] ubytes) {
            sbyte[] bytes = new sbyte[ubytes.Length];
            System.Buffer.BlockCopy(ubytes, 0, bytes, 0, ubytes.Length);
            return bytes;
        }
    }
}
