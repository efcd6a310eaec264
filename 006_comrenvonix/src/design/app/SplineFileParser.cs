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
			// The points come from parseInputFile in the other part of this class.
			return new SplineXYZ(this.parseInputFile());
		}
	}
}
