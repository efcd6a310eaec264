// Stand-in for the J# runtime (vjslib), written for this project.
namespace java.io
{
	public class LineNumberReader : BufferedReader
	{
		private int lineNumber;

		public LineNumberReader(Reader @in) : base(@in) { }

		public override string readLine()
		{
			string line = base.readLine();
			if (line != null)
			{
				lineNumber++;
			}
			return line;
		}

		public int getLineNumber() => lineNumber;
	}
}
