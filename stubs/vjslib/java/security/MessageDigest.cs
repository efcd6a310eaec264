// Stand-in for the J# runtime (vjslib), written for this project.
namespace java.security
{
	/// <summary>java.security.MessageDigest over System.Security.Cryptography ("MD5", "SHA", "SHA-1", "SHA-256" …).</summary>
	public abstract class MessageDigest
	{
		private readonly string algorithm;

		protected MessageDigest(string algorithm) => this.algorithm = algorithm;

		public static MessageDigest getInstance(string algorithm)
		{
			string a = algorithm.ToUpperInvariant().Replace("-", "");
			System.Security.Cryptography.HashAlgorithm h;
			switch (a)
			{
				case "MD5": h = System.Security.Cryptography.MD5.Create(); break;
				case "SHA": case "SHA1": h = System.Security.Cryptography.SHA1.Create(); break;
				case "SHA256": h = System.Security.Cryptography.SHA256.Create(); break;
				case "SHA384": h = System.Security.Cryptography.SHA384.Create(); break;
				case "SHA512": h = System.Security.Cryptography.SHA512.Create(); break;
				default: throw new NoSuchAlgorithmException(algorithm + " MessageDigest not available");
			}
			return new Hash(algorithm, h);
		}

		public abstract void update(sbyte input);

		public abstract void update(sbyte[] input, int offset, int len);

		public void update(sbyte[] input) => update(input, 0, input.Length);

		public abstract sbyte[] digest();

		public sbyte[] digest(sbyte[] input)
		{
			update(input);
			return digest();
		}

		public abstract void reset();

		public static bool isEqual(sbyte[] a, sbyte[] b)
		{
			if (a == null || b == null || a.Length != b.Length)
			{
				return false;
			}
			for (int i = 0; i < a.Length; i++)
			{
				if (a[i] != b[i])
				{
					return false;
				}
			}
			return true;
		}

		private sealed class Hash : MessageDigest
		{
			private readonly System.Security.Cryptography.HashAlgorithm hash;

			private System.IO.MemoryStream data = new System.IO.MemoryStream();

			internal Hash(string algorithm, System.Security.Cryptography.HashAlgorithm hash) : base(algorithm) => this.hash = hash;

			public override void update(sbyte input) => data.WriteByte((byte)input);

			public override void update(sbyte[] input, int offset, int len) => data.Write((byte[])(System.Array)input, offset, len);

			public override sbyte[] digest()
			{
				byte[] r = hash.ComputeHash(data.ToArray());
				reset();
				return (sbyte[])(System.Array)r;
			}

			public override void reset() => data = new System.IO.MemoryStream();
		}
	}
}
