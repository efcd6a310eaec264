using com.renvonix.geometry;
using java.io;

namespace com.renvonix.design.app
{
	using SplineXYZ = com.renvonix.geometry.SplineXYZ;
	using StreamTokenizer = java.io.StreamTokenizer;

	public partial class SplineFileParser
	{
		private string filename;
		/// <summary>
		/// Parser states: the index of the next coordinate to read. GOT_POINT equals GET_Z, so the
		/// state value 3 means both "expect Z" and "point complete".
		/// </summary>
		private const int GET_X = 1;
		private const int GET_Y = 2;
		private const int GET_Z = 3;
		private const int EMPTY = 0;
		private const int GOT_POINT = 3;

		public SplineFileParser(string filename)
		{
			this.filename = filename;
		}

		public virtual SplineXYZ getSpline()
		{
			return new SplineXYZ(this.parseInputFile());
		}

		/// <summary>
		/// The points of the file: its numbers (separated by blanks, commas or line ends) taken three
		/// at a time as x, y and z; numbers left over after the last whole point are dropped.
		/// </summary>
		private com.fenvovio.jgl.Sequence parseInputFile()
		{
			com.fenvovio.jgl.Sequence points = new com.fenvovio.jgl.Array();
			java.util.StringTokenizer tokens = new java.util.StringTokenizer(System.IO.File.ReadAllText(this.filename), " \t\r\n,");
			double[] coordinates = new double[3];
			int state = EMPTY;
			while (tokens.hasMoreTokens())
			{
				// state counts the coordinates of the point read so far.
				coordinates[state++] = java.lang.Double.parseDouble(tokens.nextToken());
				if (state == GOT_POINT)
				{
					points.add(new PointXYZ(coordinates[0], coordinates[1], coordinates[2]));
					state = EMPTY;
				}
			}
			return points;
		}
	}
}
