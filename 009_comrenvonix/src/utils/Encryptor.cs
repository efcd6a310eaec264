/*
 * Pairs two instances through a Diffie–Hellman style exchange to get a shared number. A string is
 * encrypted by reading its UTF-8 bytes as one big integer and multiplying it by that number, and
 * decrypted by dividing the number back out. Each instance picks a random base and exponent below
 * 2^16 and a 32-bit probable-prime modulus. The shared number always uses the encrypting side's
 * modulus and base. Ciphertext travels as a string with one char per byte.
 */
using System;
namespace com.renvonix.utils
{
	[com.ms.vjsharp.cor.JavaInterfaces(@"1;com/renvonix/utils/IEncryptor;")]
	public sealed class Encryptor
		: com.renvonix.utils.IEncryptor
	{
		private const string TEXT_ENCODING = "UTF8";
		private readonly java.util.Random random;
		private readonly java.math.BigInteger myKeyAgreementBase;
		private readonly java.math.BigInteger myKeyAgreementX;
		private readonly java.math.BigInteger myModulus;
		private readonly java.math.BigInteger myKeyAgreementY;
		/// <summary>
		/// Returns this side's modulus, base and base^x mod modulus, in that order, which decrypt
		/// relies on.
		/// </summary>
		public java.math.BigInteger[] doKeyAgreementWithRespectToSelf()
		{
			java.math.BigInteger[] triple = new java.math.BigInteger[] {myModulus, myKeyAgreementBase, myKeyAgreementY};
			return triple;
		}
		
		
		
		/// <summary>
		/// Raises the caller's base to this side's secret exponent under the caller's modulus, and
		/// encrypt then applies its own exponent to finish the exchange.
		/// </summary>
		public java.math.BigInteger doKeyAgreementWithRespectToCaller(java.math.BigInteger callerModulus, java.math.BigInteger callerKeyAgreementBase)
		{
			return callerKeyAgreementBase.modPow(myKeyAgreementX, callerModulus);
		}
		
		/// <summary>
		/// Call this on the receiving instance with the encrypting instance as peer. The key is the
		/// peer's Y raised to this side's exponent, mod the peer's modulus, which is base^(xA·xB),
		/// the same number encrypt built. Null or empty input is returned unchanged.
		/// </summary>
		public string decrypt(com.renvonix.utils.IEncryptor peer, string encryptedString)
		{
			Encryptor localThis = this;
			try
			{
				if (encryptedString == null || com.ms.vjsharp.lang.StringImpl.length(encryptedString) == 0)
				{
					return encryptedString;
				}
				java.math.BigInteger[] triple = peer.doKeyAgreementWithRespectToSelf();
				java.math.BigInteger peerModulus = triple[0];
				java.math.BigInteger peerKeyAgreementBase = triple[1];
				java.math.BigInteger peerKeyAgreementY = triple[2];
				java.math.BigInteger privateKey = peerKeyAgreementY.modPow(myKeyAgreementX, peerModulus);
				sbyte[] bytes = localThis.rawStringToBytes(encryptedString);
				java.math.BigInteger bytesBigInteger = new java.math.BigInteger(bytes);
				// Exact division recovers the plaintext integer because encrypt multiplied it by
				// this same key.
				java.math.BigInteger decryptedBigInteger = bytesBigInteger.divide(privateKey);
				bytes = decryptedBigInteger.toByteArray();
				return com.ms.vjsharp.lang.StringImpl.createString(bytes, 0, bytes.Length, TEXT_ENCODING);
			}
			catch (java.io.UnsupportedEncodingException go1)
			{
				java.io.UnsupportedEncodingException e = go1;
				{
					throw new java.lang.RuntimeException(e.getMessage());
				}
			}
		}
		
		public string encrypt(com.renvonix.utils.IEncryptor peer, string @string)
		{
			Encryptor localThis = this;
			try
			{
				if (@string == null || com.ms.vjsharp.lang.StringImpl.length(@string) == 0)
				{
					return @string;
				}
				// The peer raises this side's base to its exponent, and this side adds its own,
				// giving base^(xA·xB) mod myModulus.
				java.math.BigInteger encryptionKey = peer.doKeyAgreementWithRespectToCaller(myModulus, myKeyAgreementBase);
				java.math.BigInteger publicKey = encryptionKey.modPow(myKeyAgreementX, myModulus);
				sbyte[] bytes = com.ms.vjsharp.lang.StringImpl.getBytes(@string, TEXT_ENCODING);
				java.math.BigInteger bytesBigInteger = new java.math.BigInteger(bytes);
				java.math.BigInteger encryptedBigInteger = bytesBigInteger.multiply(publicKey);
				return localThis.rawBytesToString(encryptedBigInteger.toByteArray());
			}
			catch (java.io.UnsupportedEncodingException go1)
			{
				java.io.UnsupportedEncodingException e = go1;
				{
					throw new java.lang.RuntimeException(e.getMessage());
				}
			}
		}
		
		/// <summary>
		/// Each signed byte becomes one char. A negative byte such as -1 turns into char 0xFFFF,
		/// and rawStringToBytes keeps only the low 8 bits, so the round trip gives back -1.
		/// </summary>
		private string rawBytesToString(sbyte[] bytes)
		{
			string localResult = "";
			for (int i = 0; i < bytes.Length; i++)
			{
				localResult = new java.lang.StringBuffer().append(localResult).append((char)bytes[i]).ToString();
			}
			return localResult;
		}
		
		private sbyte[] rawStringToBytes(string @string)
		{
			int stringLength = com.ms.vjsharp.lang.StringImpl.length(@string);
			sbyte[] localResult = new sbyte[stringLength];
			for (int i = 0; i < stringLength; i++)
			{
				localResult[i] = (sbyte)com.ms.vjsharp.lang.StringImpl.charAt(@string, i);
			}
			return localResult;
		}
		
		public Encryptor()
		{
			random = new java.security.SecureRandom();
			myKeyAgreementBase = new java.math.BigInteger(16, random);
			myKeyAgreementX = new java.math.BigInteger(16, random);
			// BigInteger(32, 16, random) gives a probable prime of 32 bits with certainty 16. The
			// base and exponent are uniform in 0 to 2^16-1.
			myModulus = new java.math.BigInteger(32, 16, random);
			myKeyAgreementY = myKeyAgreementBase.modPow(myKeyAgreementX, myModulus);
		}
		
		[com.ms.vjsharp.cor.JavaFlags((uint)4227077), com.ms.vjsharp.cor.JavaThrownExceptions(@"1;java/lang/CloneNotSupportedException;")]
		public object MemberwiseClone()
		{
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
		
		[com.ms.vjsharp.cor.JavaFlags((uint)4227073)]
		public override string ToString()
		{
			return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
		}
	}
}
