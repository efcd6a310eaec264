namespace com.renvonix.design.client {
	public partial class SplineFileParser {
		
		/// <summary>
		/// Parser states: X, Y and Z are read in turn, and GOT_POINT equals GET_Z.
		/// </summary>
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
		
		/// <summary>
		/// Builds a spline from every point parsed from the file; each call parses the file again.
		/// </summary>
		public virtual com.renvonix.geometry.SplineXYZ getSpline()
		{
			com.renvonix.geometry.SplineXYZ spline = new com.renvonix.geometry.SplineXYZ(parseInputFile());
			return spline;
		}

        public virtual com.fenvovio.jgl.Sequence getPoints()
		{
			com.fenvovio.jgl.Sequence points = parseInputFile();
			return points;
		}
	}
}
