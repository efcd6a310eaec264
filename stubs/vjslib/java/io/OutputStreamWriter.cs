// Stand-in for the J# runtime (vjslib), written for this project.
namespace java.io
{
	public class OutputStreamWriter : NetWriter
	{
		// The platform's encoding, without the byte-order mark that .NET's UTF-8 writes first: Java writes none.
		public OutputStreamWriter(OutputStream @out) : base(new global::System.IO.StreamWriter(@out.ToStream(), global::System.Text.Encoding.Default is global::System.Text.UTF8Encoding ? new global::System.Text.UTF8Encoding(false) : global::System.Text.Encoding.Default)) { }

		public OutputStreamWriter(OutputStream @out, string enc) : base(new global::System.IO.StreamWriter(@out.ToStream(), Encodings.get(enc))) { }
	}
}
