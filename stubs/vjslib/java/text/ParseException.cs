// Stand-in for the J# runtime (vjslib), written for this project.
namespace java.text
{
	public class ParseException : java.lang.Exception
	{
		private readonly int errorOffset;

		public ParseException(string s, int errorOffset) : base(s) => this.errorOffset = errorOffset;
	}
}
