// Stand-in for the J# runtime (vjslib), written for this project.
namespace java.io
{
	public class InputStreamReader : NetReader
	{
		public InputStreamReader(InputStream @in) : base(new global::System.IO.StreamReader(@in.ToStream(), global::System.Text.Encoding.Default, false)) { }

		public InputStreamReader(InputStream @in, string enc) : base(new global::System.IO.StreamReader(@in.ToStream(), Encodings.get(enc), false)) { }
	}
}
