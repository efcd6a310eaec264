// Stand-in for the J# runtime (vjslib), written for this project.
namespace java.io
{
	public class StringReader : NetReader
	{
		public StringReader(string s) : base(new global::System.IO.StringReader(s)) { }
	}
}
