// Stand-in for the J# runtime (com.ms.win32), written for this project: the crypto calls of Advapi32,
// over the .NET cryptographic random number generator.
namespace com.ms.win32
{
	public class Advapi32
	{
		private static readonly System.Security.Cryptography.RandomNumberGenerator random = System.Security.Cryptography.RandomNumberGenerator.Create();

		/// <summary>Fills the buffer's first length bytes with cryptographically strong random bytes.</summary>
		public static bool CryptGenRandom(int provider, int length, sbyte[] buffer)
		{
			byte[] bytes = new byte[length];
			lock (random)
			{
				random.GetBytes(bytes);
			}
			System.Buffer.BlockCopy(bytes, 0, buffer, 0, length);
			return true;
		}

		/// <summary>Lets a provider handle go; the stand-in keeps nothing for it.</summary>
		public static bool CryptReleaseContext(int provider, int flags)
		{
			return true;
		}
	}
}
