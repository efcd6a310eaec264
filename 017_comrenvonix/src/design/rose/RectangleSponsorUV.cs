/*
 * Writes a rotated UV rectangle to STEP as a closed list of corner points and reads it back from
 * its first three corners. It also handles reference dependence for rectangles. On export it
 * records, as an integer index, which of the rectangle's holders a reference figure drives. On
 * import it reattaches that holder to the reference figure passed in. The index constants are the
 * encoding shared by these two methods.
 */
using System;
namespace com.renvonix.design.rose
{
	using com.renvonix.geometry;
	using com.renvonix.constraint;
	using com.renvonix.rose;
	using com.renvonix.constraint.server;
	using com.ms.vjsharp.cor;

	[JavaInterfaces("1;com/renvonix/design/rose/IReferenceDependent;")]
	public sealed class RectangleSponsorUV:ConversionSponsor, IReferenceDependent
	{
		/// <summary>
		/// Codes stored under dependentIndex; the export and import sides must agree on these
		/// values.
		/// </summary>
		private static int START_DEPENDENT = 0;
		private static int ANGLE_DEPENDENT = 1;
		private static int WIDTH_DEPENDENT = 2;
		private static int HEIGHT_DEPENDENT = 3;

		public RectangleSponsorUV(STEPConverter converter):base(converter, java.lang.Class.FromType(typeof(RectangleUV)), "RectangleUV")
		{
		}

		public void  exportDependentIndex(OwnedValue holder, RoseObject referenceDependent)
		{
			RectangleUV rectangle = (RectangleUV) holder.getOwner();
			// A holder that is not the start, width or height holder leaves -1, and
			// addDependenceToReference matches no branch for that value.
			int dependentIndex = - 1;
			if (holder == rectangle.getStartHolder())
				dependentIndex = START_DEPENDENT;
			else if (holder == rectangle.getWidthHolder())
				dependentIndex = WIDTH_DEPENDENT;
			else if (holder == rectangle.getHeightHolder())
				dependentIndex = HEIGHT_DEPENDENT;
			referenceDependent.putInteger(dependentIndex, "dependentIndex"); //$NON-NLS-1$
		}

		public void  addDependenceToReference(System.Object dependent, RoseObject referenceDependent, IReferenceFigureUV @ref)
		{
			RectangleUV rectangle = (RectangleUV) dependent;
			int dependentIndex = referenceDependent.getInteger("dependentIndex"); //$NON-NLS-1$
			// The start holder is bound to a reference point, and the width and height holders to
			// a reference circle; the cast throws if ref is of another kind.
			if (dependentIndex == START_DEPENDENT)
			{
				ReferencePointUV refPoint = (ReferencePointUV) @ref;
				refPoint.addDependentPoint(rectangle.getStartHolder());
			}
			else if (dependentIndex == WIDTH_DEPENDENT)
			{
				ReferenceCircleUV refCircle = (ReferenceCircleUV) @ref;
				refCircle.addDependentValue(rectangle.getWidthHolder());
			}
			else if (dependentIndex == HEIGHT_DEPENDENT)
			{
				ReferenceCircleUV refCircle = (ReferenceCircleUV) @ref;
				refCircle.addDependentValue(rectangle.getHeightHolder());
			}
		}

		public sealed override void  exportObject(RoseObject entity, System.Object source)
		{
			RectangleSponsorUV self = this;
			RectangleUV rectangle = (RectangleUV) source;
			PointUV start = rectangle.getStart();
			double width = rectangle.getWidth();
			double height = rectangle.getHeight();
			AngleUV angle = rectangle.getAngle();
			// Corners follow the angle. point2 lies width along the angle's direction, and point3
			// and point4 add height along the perpendicular. For start (0,0), width 2, height 1
			// and angle 0, the corners are (2,0), (2,1) and (0,1).
			PointUV point2 = new PointUV(start.u + width * angle.getCosine(), start.v + width * angle.getSine());
			PointUV point3 = new PointUV(point2.u - height * angle.getSine(), point2.v + height * angle.getCosine());
			PointUV point4 = new PointUV(start.u - height * angle.getSine(), start.v + height * angle.getCosine());
			RoseAggregate agg = this.getConverter().getRoseDesign().newListAggregation("cartesian_point"); //$NON-NLS-1$
			self.addPointToList(start, agg);
			self.addPointToList(point2, agg);
			self.addPointToList(point3, agg);
			self.addPointToList(point4, agg);
			// Start is added again so the list closes back on its first point, giving five points.
			self.addPointToList(start, agg);
			entity.putAggregate(agg, "points"); //$NON-NLS-1$
		}

		public sealed override System.Object importObject(RoseObject entity)
		{
			RoseAggregate pts = entity.getAggregate("points"); //$NON-NLS-1$

			// Only indices 0 to 2 are read: the start, the corner at the end of the width edge and
			// the corner opposite the start.
			PointUV startUV = com.renvonix.rose.RoseUtility.makePointUV(pts.getObject(0));
			PointUV point2UV = com.renvonix.rose.RoseUtility.makePointUV(pts.getObject(1));
			PointUV point3UV = com.renvonix.rose.RoseUtility.makePointUV(pts.getObject(2));
			return new RectangleUV(startUV, point2UV, point3UV);
		}

		private void  addPointToList(PointUV pointUV, RoseAggregate listOfCartesianPoints)
		{
			RoseObject pointObj = com.renvonix.rose.RoseUtility.newCartesianPoint2D(this.getConverter().getRoseDesign(), pointUV);
			listOfCartesianPoints.addObject(pointObj);
		}
	}
}
