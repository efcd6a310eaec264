using com.fenvovio.jgl;

namespace com.renvonix.geometry
{
	/// <summary>
	/// A regular polygon about a center, kept as a closed poly line: its first vertex is repeated
	/// at the end.
	/// </summary>
	[System.Serializable]
	public class EqualPolygonUV : PolyLineUV
	{
		public EqualPolygonUV(PointUV center, PointUV radiusPoint, int sides)
		{
			modifyPolygon(center, radiusPoint, sides, false);
		}

		public override FigureUV copy()
		{
			EqualPolygonUV copy = new EqualPolygonUV(PointUV.ORIGIN_UV, PointUV.ORIGIN_UV, 0);
			copy.addPoints(asPoints());
			return copy;
		}

		/// <summary>
		/// Inscribed, the radius point is the first vertex; circumscribed, it is the middle of the
		/// first side, so the vertices lie further out by 1 / cos(PI / sides).
		/// </summary>
		public virtual void modifyPolygon(PointUV center, PointUV radiusPoint, int sides, bool circumscribe)
		{
			setPointHolders(new Array());
			if (sides < 3)
			{
				return;
			}
			double radius = center.distance(radiusPoint);
			AngleUV startAngle = center.findAngle(radiusPoint);
			AngleUV step = AngleUV.fromRadians(2 * System.Math.PI / sides);
			if (circumscribe)
			{
				radius /= System.Math.Cos(System.Math.PI / sides);
				startAngle = startAngle.subtract(step.divideBy(2));
			}
			PointUV[] vertices = new PointUV[sides + 1];
			for (int i = 0; i < sides; i++)
			{
				vertices[i] = center.getRadialPoint(AngleUV.fromRadians(startAngle.radians + i * step.radians), radius);
			}
			vertices[sides] = vertices[0];
			addPoints(vertices);
		}
	}
}
