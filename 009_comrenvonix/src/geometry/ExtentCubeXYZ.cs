using com.fenvovio.jgl.adapters;

namespace com.renvonix.geometry
{
	/// <summary>
	/// The box of an extent as a display mesh: its eight corners and six four-sided faces, in the
	/// face layout of Figure (vertex count, the indices, ..., then a closing 0).
	/// </summary>
	public class ExtentCubeXYZ : com.renvonix.utils.IDataMeshProducer
	{
		private static readonly int[] FACES = {
			4, 0, 1, 3, 2,
			4, 4, 6, 7, 5,
			4, 0, 4, 5, 1,
			4, 2, 3, 7, 6,
			4, 0, 2, 6, 4,
			4, 1, 5, 7, 3,
			0 };

		private readonly float[] vertexData = new float[24];

		public ExtentCubeXYZ(ExtentXYZ extent)
		{
			for (int i = 0; i < 8; i++)
			{
				vertexData[i * 3] = (float)((i & 4) == 0 ? extent.lower.x : extent.upper.x);
				vertexData[i * 3 + 1] = (float)((i & 2) == 0 ? extent.lower.y : extent.upper.y);
				vertexData[i * 3 + 2] = (float)((i & 1) == 0 ? extent.lower.z : extent.upper.z);
			}
		}

		public virtual IntArray getFaceData()
		{
			return new IntArray(FACES);
		}

		public virtual int getFaceDataSize()
		{
			return FACES.Length;
		}

		public virtual int getNormalCount()
		{
			return 0;
		}

		public virtual FloatArray getNormalData()
		{
			return new FloatArray(new float[0]);
		}

		public virtual int getVertexCount()
		{
			return 8;
		}

		public virtual FloatArray getVertexData()
		{
			return new FloatArray(vertexData);
		}
	}
}
