/*
 * Reads a text file of numbers into a sequence of PointXYZ points, returned as is or wrapped in a
 * SplineXYZ; each call reopens and re-parses the file named at construction.
 */
namespace com.renvonix.design.client {
	public partial class SplineFileParser {
		
		private const int GET_X = 1;
		
		private const int GET_Y = 2;
		
		private const int GET_Z = 3;
		
		private const int EMPTY = 0;
		
		private const int GOT_POINT = 3;
		
		private string filename;
		
		public SplineFileParser(string filename)
		{
			this.filename = filename;
		}
		
		public virtual com.renvonix.geometry.SplineXYZ getSpline()
		{
			return new com.renvonix.geometry.SplineXYZ(parseInputFile());
		}

        public virtual com.fenvovio.jgl.Sequence getPoints()
		{
			return parseInputFile();
		}

		/// <summary>
		/// Reads the file's numbers three at a time (X, Y, Z) into points; commas count as white
		/// space, words are skipped and a trailing incomplete point is dropped.
		/// </summary>
		private com.fenvovio.jgl.Sequence parseInputFile()
		{
			com.fenvovio.jgl.Sequence points = new com.fenvovio.jgl.Array();
			// The finally block closes the reader even when tokenizing throws.
			java.io.Reader reader = new java.io.BufferedReader(new java.io.FileReader(filename));
			try
			{
				java.io.StreamTokenizer tokenizer = new java.io.StreamTokenizer(reader);
				tokenizer.whitespaceChars(',', ',');
				int state = EMPTY;
				double x = 0.0;
				double y = 0.0;
				while (tokenizer.nextToken() != java.io.StreamTokenizer.TT_EOF)
				{
					if (tokenizer.ttype != java.io.StreamTokenizer.TT_NUMBER)
					{
						continue;
					}
					// state counts the numbers read for the current point: with input "1, 2, 3, 4"
					// the third number adds (1, 2, 3) and resets state to EMPTY, and 4 is left in
					// x when the file ends.
					state++;
					if (state == GET_X)
					{
						x = tokenizer.nval;
					}
					else if (state == GET_Y)
					{
						y = tokenizer.nval;
					}
					else if (state == GOT_POINT)
					{
						points.add(new com.renvonix.geometry.PointXYZ(x, y, tokenizer.nval));
						state = EMPTY;
					}
				}
			}
			finally
			{
				reader.close();
			}
			return points;
		}
	}
}
