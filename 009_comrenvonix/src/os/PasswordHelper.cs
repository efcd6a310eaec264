/*
 * Makes random alphanumeric passwords and turns a password into reversible Base64 text and back.
 * encryptPassword writes the password with its length prefix and pads it to whole 16-byte blocks.
 * It XORs every block with the MD5 digest of the padded data and appends that digest.
 * decryptPassword takes the digest from the last 16 bytes, XORs the rest with it and reads the
 * length-prefixed string, ignoring the padding.
 */
namespace com.renvonix.os
{
    
	public class PasswordHelper
	{
		
		public const int MAX_PASSWORD_LENGTH = 63;
		
		public const int DEFAULT_PASSWORD_LENGTH = 8;
		
		/// <summary>
		/// The size of an MD5 digest, which also serves as the block size for the XOR step.
		/// </summary>
		private const int DIGEST_LENGTH = 16;

		/// <summary>
		/// 62 characters. Each random byte picks one by modulo.
		/// </summary>
		private const System.String PASSWORD_CHARS = "ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz0123456789";
		private PasswordHelper()
		{
		}
		
		

		
		public static System.String makeRandomPassword()
		{
			return com.renvonix.os.PasswordHelper.makeRandomPassword(8);
		}


        
        /// <summary>
        /// Draws one random byte per character. Length 0 gives an empty string, and a negative
        /// length fails when the array is created. Example: byte 200 gives 200 % 62 = 14, which is
        /// 'O'.
        /// </summary>
        public static System.String makeRandomPassword(int length)
        {
            System.Security.Cryptography.RNGCryptoServiceProvider rng = new System.Security.Cryptography.RNGCryptoServiceProvider();

            int length2 = length;
            byte[] b = new byte[length2];
            rng.GetBytes(b);

            System.Text.StringBuilder stringBuffer = new System.Text.StringBuilder(length2);
            foreach (byte value in b)
                stringBuffer.Append(PASSWORD_CHARS[value % PASSWORD_CHARS.Length]);
            return stringBuffer.ToString();
        }
		
		
		
		
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/Exception;")]
		public static System.String encryptPassword(System.String plainTextPassword)
		{
			java.io.ByteArrayOutputStream baos = new java.io.ByteArrayOutputStream();
			java.io.DataOutputStream dos = new java.io.DataOutputStream(baos);
			// writeUTF writes a two-byte length and then the string's modified UTF-8 bytes, so
			// "abc" becomes 5 bytes.
			dos.writeUTF(plainTextPassword);
			sbyte[] text = baos.toByteArray();
			// Requests enough bytes to end on a block boundary with at least 17 to spare. Example:
			// 5 bytes give 32 - 5 = 27, which makes 32 in total.
			int length = DIGEST_LENGTH * 2 - text.Length % DIGEST_LENGTH;
			com.renvonix.crypt.RSA_CSP rsaBlowfish = new com.renvonix.crypt.RSA_CSP();
			sbyte[] message = rsaBlowfish.getBytes(length);
			dos.write(message);
			sbyte[] contents = baos.toByteArray();
			java.security.MessageDigest md = java.security.MessageDigest.getInstance("MD5");
			md.update(contents);
			sbyte[] digest = md.digest();
			baos = new java.io.ByteArrayOutputStream();
			dos = new java.io.DataOutputStream(baos);
			// The number of 16-byte blocks in the padded data, each XORed below with the same
			// digest.
			int length2 = contents.Length / digest.Length;
			for (int j = 0; j < length2; j++)
			{
				for (int i = 0; i < DIGEST_LENGTH; i++)
				{
					int var_a, var_b, var_c;
					// The masks turn the signed bytes into 0-255, so the XOR and write handle
					// unsigned values.
					var_a = 255 & contents[j * DIGEST_LENGTH + i];
					var_b = 255 & digest[i];
					var_c = 255 & (var_a ^ var_b);
					baos.write(var_c);
				}
			}
			// The digest goes last. decryptPassword relies on finding it in the final 16 bytes.
			baos.write(digest);
			sbyte[] newContents = baos.toByteArray();
			System.String @string = com.renvonix.utils.Base64.encode(newContents);
            System.String string2 = @string;
			return string2;
		}
		
		
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/Exception;")]
		public static System.String decryptPassword(System.String encryptedPassword)
		{
			sbyte[] buffer = com.renvonix.utils.Base64.decode(encryptedPassword);
			int length = DIGEST_LENGTH;

			sbyte[] digest = new sbyte[length];
			// The last 16 decoded bytes are the digest. A buffer shorter than that makes this copy
			// fail.
			java.lang.System.arraycopy(buffer, buffer.Length - DIGEST_LENGTH, digest, 0, DIGEST_LENGTH);
			java.io.ByteArrayOutputStream baos = new java.io.ByteArrayOutputStream();
			// Subtracting one excludes the trailing digest block from the XOR.
			int length2 = buffer.Length / DIGEST_LENGTH - 1;

			for (int j = 0; j < length2; j++)
			{
				for (int i = 0; i < DIGEST_LENGTH; i++)
				{
					int var_a, var_b, var_c = 255 & buffer[j * DIGEST_LENGTH + i];
					var_a = 255 & buffer[j * DIGEST_LENGTH + i];
					var_b = 255 & digest[i];
					var_c = 255 & (var_a ^ var_b);
					baos.write(var_c);
				}
			}
			sbyte[] text = baos.toByteArray();
			java.io.ByteArrayInputStream bais = new java.io.ByteArrayInputStream(text);
			java.io.DataInputStream dis = new java.io.DataInputStream(bais);
			// readUTF reads only as many bytes as the length prefix states, so the padding after
			// the password is ignored.
			System.String @string = dis.readUTF();
            System.String string2 = @string;
			return string2;
		}
		
		
		[com.ms.vjsharp.cor.JavaFlags(4227077)]
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		public virtual System.Object MemberwiseClone()
		{
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
		
		
		[com.ms.vjsharp.cor.JavaFlags(4227073)]
		public override System.String ToString()
		{
			return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
		}
	}
}
