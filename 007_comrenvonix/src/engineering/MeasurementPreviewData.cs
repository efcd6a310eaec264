/*
 * Collects preview points for linear and angular measurements in flat lists, in both XYZ space and
 * UV space. Each linear adds two points, and each angular adds three: start, end and center. The
 * count methods divide a list's size by that group size. The get methods index by position times
 * group size and build a line, or an arc with two rays, each time they are called. They return
 * null for a position at or past the count. removeAll empties all four lists together.
 */
using System;
using com.renvonix.geometry;
namespace com.renvonix.engineering
{
	public class MeasurementPreviewData
	{
		/// <summary>
		/// Flat list of points taken two at a time; the linearsUV list is laid out the same way,
		/// and both angular lists use groups of three.
		/// </summary>
		private com.fenvovio.jgl.Array linears;
		private com.fenvovio.jgl.Array angulars;
		private com.fenvovio.jgl.Array linearsUV;
		private com.fenvovio.jgl.Array angularsUV;
		public MeasurementPreviewData()
		{
			linears = new com.fenvovio.jgl.Array();
			angulars = new com.fenvovio.jgl.Array();
			linearsUV = new com.fenvovio.jgl.Array();
			angularsUV = new com.fenvovio.jgl.Array();
		}
		public virtual void addLinear(PointXYZ start, PointXYZ end)
		{
			linears.add(start);
			linears.add(end);
		}
		public virtual int getNumLinears()
		{
			return (linears.size() / 2);
		}
		public virtual void addAngular(PointXYZ start, PointXYZ end, PointXYZ center)
		{
			angulars.add(start);
			angulars.add(end);
			angulars.add(center);
		}
		public virtual int getNumAngulars()
		{
			return (angulars.size() / 3);
		}
		public virtual void  addLinearUV(PointUV start, PointUV end)
		{
			linearsUV.add(start);
			linearsUV.add(end);
		}
		public virtual void  addAngularUV(PointUV start, PointUV end, PointUV center)
		{
			angularsUV.add(start);
			angularsUV.add(end);
			angularsUV.add(center);
		}
		public virtual int getNumLinearsUV()
		{
			return (linearsUV.size() / 2);
		}
		public virtual LineUV getLinearUV(int position)
		{
			LineUV retVal;
			if (position >= getNumLinearsUV())
			{
				retVal = null;
			}
			else
			{
				// Pair k sits in slots 2k and 2k+1; for example, position 1 reads slots 2 and 3.
				retVal = new LineUV((PointUV) linearsUV.at(position * 2), (PointUV) linearsUV.at((position * 2) + 1));
			}
			return retVal;
		}
		public virtual CompositeFigureUV getAngularUV(int position)
		{
			CompositeFigureUV retVal;

			if (position >= getNumAngularsUV())
			{
				retVal = null;
			}
			else
			{
				retVal = new CompositeFigureUV();

				// Triple k sits in slots 3k, 3k+1 and 3k+2, in the order start, end, center.
				PointUV p0 = (PointUV) angularsUV.at(position * 3);
				PointUV p1 = (PointUV) angularsUV.at((position * 3) + 1);
				PointUV pc = (PointUV) angularsUV.at((position * 3) + 2);

				double mag0 = p0.distance(pc);
				double mag1 = p1.distance(pc);
				// If either arm is shorter than 1e-6 from the center, no arc can be drawn, so the
				// result is null.
				if ((mag0 < 0.000001) || (mag1 < 0.000001))
				{
					retVal = null;
				}
				else
				{
					// The longer arm is scaled back to the shorter one's length so both ends lie
					// on one circle. For example, with mag0 = 4 and mag1 = 2, p0 is moved to 2
					// units from pc in the same direction.
					if (mag0 > mag1)
					{
						p0 = pc.add(p0.subtract(pc).scale(mag1 / mag0));
					}
					else
					{
						p1 = pc.add(p1.subtract(pc).scale(mag0 / mag1));
					}
					
					retVal.addFigure(new CircularArcUV(pc, p0, p1));
					// Each ray runs from the center to 1.1 times the arc radius along its arm, so
					// it sticks out past the arc.
					retVal.addFigure(new LineUV(pc, pc.add(p0.subtract(pc).scale(1.1))));
					retVal.addFigure(new LineUV(pc, pc.add(p1.subtract(pc).scale(1.1))));
				}
			}
			return retVal;
		}
		public virtual int getNumAngularsUV()
		{
			return (angularsUV.size() / 3);
		}
		/// <summary>
		/// Clears all previews data.
		/// </summary>
		public virtual void  removeAll()
		{
			linears.clear();
			angulars.clear();
			linearsUV.clear();
			angularsUV.clear();
		}
		public virtual LineXYZ getLinear(int position)
		{
			LineXYZ retVal;

			if (position >= getNumLinears())
			{
				retVal = null;
			}
			else
			{
				retVal = new LineXYZ((PointXYZ) linears.at(position * 2), (PointXYZ) linears.at((position * 2) + 1));
			}
			return retVal;
		}
		/// <summary>
		/// plane acts as an out slot: when a triple exists, plane[0] is overwritten, so callers
		/// must pass an array with at least one element. The result is built in UV on that plane.
		/// </summary>
		public virtual com.renvonix.utils.IMeshProducer getAngular(int position, PlaneXYZ[] plane)
		{
			com.renvonix.utils.IMeshProducer retVal;

			if (position >= getNumAngulars())
			{
				retVal = null;
			}
			else
			{
				PointXYZ p0 = (PointXYZ) angulars.at(position * 3);
				PointXYZ p1 = (PointXYZ) angulars.at((position * 3) + 1);
				PointXYZ pc = (PointXYZ) angulars.at((position * 3) + 2);

				VectorXYZ n = p0.asVector().subtract(pc.asVector());
				// v is the cross product of the two arms, so it is perpendicular to both. It is
				// passed with the first arm n to build the plane around pc.
				VectorXYZ v = n.crossProduct(p1.asVector().subtract(pc.asVector()));
				plane[0] = new PlaneXYZ(pc, v, n);

				// Mapping all three points into the plane's UV lets the same radius check and arm
				// shortening as in getAngularUV be used.
				PointUV uv_p0 = plane[0].mapXYZtoUV(p0);
				PointUV uv_p1 = plane[0].mapXYZtoUV(p1);
				PointUV uv_pc = plane[0].mapXYZtoUV(pc);

				double mag0 = uv_p0.distance(uv_pc);
				double mag1 = uv_p1.distance(uv_pc);
				if ((mag0 < 0.000001) || (mag1 < 0.000001))
				{
					retVal = null;
				}
				else
				{
					if (mag0 > mag1)
					{
						uv_p0 = uv_pc.add(uv_p0.subtract(uv_pc).scale(mag1 / mag0));
					}
					else
					{
						uv_p1 = uv_pc.add(uv_p1.subtract(uv_pc).scale(mag0 / mag1));
					}

					CompositeFigureUV compositeFigure = new CompositeFigureUV();
					CircularArcUV arc = new CircularArcUV(uv_pc, uv_p0, uv_p1, true);
					compositeFigure.addFigure(arc);
					
					// The ray ends are pushed out to 1.1 times the radius. Here the lines are
					// drawn from the outer end toward the center, the reverse of getAngularUV.
					uv_p0 = uv_pc.add(uv_p0.subtract(uv_pc).scale(1.1));
					uv_p1 = uv_pc.add(uv_p1.subtract(uv_pc).scale(1.1));
					compositeFigure.addFigure(new LineUV(uv_p0, uv_pc));
					compositeFigure.addFigure(new LineUV(uv_p1, uv_pc));

					retVal = compositeFigure;
				}
			}
			return (retVal);
		}
	}
}
