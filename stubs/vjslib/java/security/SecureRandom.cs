// Stand-in for the J# runtime (vjslib), written for this project.
namespace java.security
{
	/// <summary>java.security.SecureRandom: a java.util.Random drawing from the system's cryptographic generator.</summary>
	public class SecureRandom : java.util.Random
	{
		private readonly System.Security.Cryptography.RandomNumberGenerator rng = System.Security.Cryptography.RandomNumberGenerator.Create();

		public SecureRandom() { }

		protected override int next(int bits)
		{
			byte[] b = new byte[4];
			rng.GetBytes(b);
			int v = System.BitConverter.ToInt32(b, 0);
			return bits >= 32 ? v : (int)((uint)v >> (32 - bits));
		}

		public override void nextBytes(sbyte[] bytes)
		{
			rng.GetBytes((byte[])(System.Array)bytes);
		}

		public virtual void setSeed(sbyte[] seed)
		{
		}
	}
}
