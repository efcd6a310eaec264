using com.fenvovio.jgl;

namespace com.renvonix.geometry
{
	/// <summary>
	/// An open chain of straight segments through its points, in order.
	/// </summary>
	[System.Serializable]
	public class PolyLineUV : PolyPointUV
	{
		public PolyLineUV()
		{
		}

		public PolyLineUV(Sequence points) : base(points)
		{
		}

		public PolyLineUV(PointUV[] points) : base(points)
		{
		}

		public override FigureUV copy()
		{
			return new PolyLineUV(asPoints());
		}

		/// <summary>
		/// One vertex a point, drawn as a single strip.
		/// </summary>
		public override void generateMeshData()
		{
			PointUV[] points = asPoints();
			float[] vertexData = new float[points.Length * 3];
			for (int i = 0; i < points.Length; i++)
			{
				vertexData[i * 3] = (float)points[i].u;
				vertexData[i * 3 + 1] = (float)points[i].v;
			}
			buildSingleFaceMesh(vertexData);
		}

		/// <summary>
		/// The sum of the segment lengths.
		/// </summary>
		public override double getLength()
		{
			PointUV[] points = asPoints();
			double length = 0;
			for (int i = 1; i < points.Length; i++)
			{
				length += points[i - 1].distance(points[i]);
			}
			return length;
		}

		public override FigureXYZ mapToFigureXYZ(PlaneXYZ figurePlane)
		{
			PointUV[] points = asPoints();
			PointXYZ[] xyzPoints = new PointXYZ[points.Length];
			for (int i = 0; i < points.Length; i++)
			{
				xyzPoints[i] = figurePlane.mapUVtoXYZ(points[i]);
			}
			return new PolyLineXYZ(xyzPoints);
		}
	}
}
