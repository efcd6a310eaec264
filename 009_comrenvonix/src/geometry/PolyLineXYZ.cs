using com.fenvovio.jgl;

namespace com.renvonix.geometry
{
	/// <summary>
	/// An open chain of straight 3D segments through its points, in order.
	/// </summary>
	[System.Serializable]
	public class PolyLineXYZ : PolyPointXYZ
	{
		public PolyLineXYZ()
		{
		}

		/// <summary>
		/// Takes PointXYZ values and point holders, as PolyPointXYZ does.
		/// </summary>
		public PolyLineXYZ(Sequence points) : base(points)
		{
		}

		public PolyLineXYZ(PointXYZ[] points) : base(new Array(points))
		{
		}

		public override FigureXYZ copy()
		{
			return new PolyLineXYZ(asPoints());
		}

		public override FigureXYZ copyTransform(TransformXYZ transform)
		{
			return new PolyLineXYZ((transform == null ? TransformXYZ.IDENTITY_TRANSFORM : transform).transform(asPoints()));
		}

		/// <summary>
		/// One vertex a point, drawn as a single strip.
		/// </summary>
		public override void generateMeshData()
		{
			PointXYZ[] points = asPoints();
			float[] vertexData = new float[points.Length * 3];
			for (int i = 0; i < points.Length; i++)
			{
				vertexData[i * 3] = (float)points[i].x;
				vertexData[i * 3 + 1] = (float)points[i].y;
				vertexData[i * 3 + 2] = (float)points[i].z;
			}
			buildSingleFaceMesh(vertexData);
		}

		/// <summary>
		/// The mean of the points.
		/// </summary>
		public override PointXYZ getCentroid()
		{
			PointXYZ[] points = asPoints();
			double x = 0, y = 0, z = 0;
			for (int i = 0; i < points.Length; i++)
			{
				x += points[i].x;
				y += points[i].y;
				z += points[i].z;
			}
			return new PointXYZ(x / points.Length, y / points.Length, z / points.Length);
		}
	}
}
