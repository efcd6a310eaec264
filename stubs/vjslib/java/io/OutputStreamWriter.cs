// Stand-in for the J# runtime (vjslib), written for this project.
namespace java.io
{
	public class OutputStreamWriter : NetWriter
	{
		public OutputStreamWriter(OutputStream @out) : base(new global::System.IO.StreamWriter(@out.ToStream(), global::System.Text.Encoding.Default)) { }

		public OutputStreamWriter(OutputStream @out, string enc) : base(new global::System.IO.StreamWriter(@out.ToStream(), Encodings.get(enc))) { }
	}
}
