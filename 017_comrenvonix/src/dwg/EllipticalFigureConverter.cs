/*
 * Converts elliptical figures between the drawing model and a DWG database. Export turns an
 * EllipticalFigureUV into one DWG ellipse entity, or into one to four straight lines when the
 * ellipse is nearly flat. Subclasses supply the start and end angles and points through the four
 * abstract methods. Import reads the ellipse record by entity ID and projects each returned triple
 * through the parent space's viewport plane and transform. It then builds an EllipticalArcUV whose
 * direction follows the angle between the view normal and the entity normal.
 */
using System;
using DWGUTILSLib;
using com.renvonix.geometry;
using com.renvonix.engineering;
using com.renvonix.constraint;
using com.renvonix.drawing;

namespace com.renvonix.dwg
{
	public abstract class EllipticalFigureConverter : EntityConverter
	{
		/// <summary>
		/// Hooks the sealed export relies on; the angles feed the ellipse entity and the points
		/// become line endpoints in the flat case.
		/// </summary>
		public abstract double getStartAngle(EllipticalFigureUV ellipse);
		public abstract PointUV getStartPoint(EllipticalFigureUV ellipse);
		public abstract double getEndAngle(EllipticalFigureUV ellipse);
		public abstract PointUV getEndPoint(EllipticalFigureUV ellipse);

		/// <summary>
		/// Passes the single sponsor class to the base, which wraps it in a one-element array.
		/// </summary>
		public EllipticalFigureConverter(int type, java.lang.Class sponsorClasses) : base(type, sponsorClasses) {}

		public sealed override void exportEntity(
			IDWGPlaceHolder blockHandle,
			IDWGPlaceHolder layerHandle,
			IDWGPlaceHolder overrideLineTypeHandle,
			int overrideColorIndex,
			double lineTypeScale,
			Object exportObject
		) {
			EllipticalFigureUV ellipse = (EllipticalFigureUV)exportObject;
			// Figures shorter than 1e-6 produce no entity at all.
			if (ellipse.getLength() < 1e-6) {
				return;
			}
			double x = ellipse.getCenter().u;
			double y = ellipse.getCenter().v;
			PointUV majorRadius = ellipse.getMajorRadiusPoint();
			// xRadius and yRadius form the major-axis vector from the center, not lengths. For
			// example, center (1,1) and major point (4,1) give (3,0).
			double xRadius   = majorRadius.u - ellipse.getCenter().u;
			double yRadius   = majorRadius.v - ellipse.getCenter().v;
			double minorOverMajor =
				ellipse.getMinorRadius() / ellipse.getMajorRadius();
			double startAngle = getStartAngle(ellipse);
			double endAngle   = getEndAngle(ellipse);
			// avoid problems on full ellipses
			if (Math.Abs(endAngle - startAngle) < 1e-12) {
				// Equal angles are treated as a full ellipse, so start 0 and end 0 become 0 to 2π.
				endAngle += 2.0*Math.PI;
			}
			//////////////////////////
			// small radius ellipse //
			//////////////////////////
			if (minorOverMajor < 1e-6) {
				// The major point is reflected through the center to reach the opposite end of the
				// major axis. For example, center (1,1) and major (4,1) give (-2,1).
				PointUV centerApproximation = new PointUV(
						2.0 * x - majorRadius.u,
						2.0 * y - majorRadius.v
					);
				PointUV startPoint = getStartPoint(ellipse);
				PointUV endPoint = getEndPoint(ellipse);
				// A getDomain result of 0 for an axis end decides whether the flattened arc is
				// drawn as two lines meeting at that end.
				DomainFinder domainHelper = new DomainFinder();
				bool fociIn = false;
				bool extremeOut = false;
				if (
					domainHelper.getDomain(ellipse, centerApproximation) == 0
				) {
					// Two segments run from the start point and from the end point to the opposite
					// axis end.
					DwgAdapter.getDatabase().addLineEntityToBlock(
						(DWGPlaceHolder)blockHandle,
						(DWGPlaceHolder)layerHandle,
						(DWGPlaceHolder)overrideLineTypeHandle,
						overrideColorIndex,
						lineTypeScale,
						startPoint.u, startPoint.v,
						centerApproximation.u, centerApproximation.v
					);
					DwgAdapter.getDatabase().addLineEntityToBlock(
						(DWGPlaceHolder)blockHandle,
						(DWGPlaceHolder)layerHandle,
						(DWGPlaceHolder)overrideLineTypeHandle,
						overrideColorIndex,
						lineTypeScale,
						endPoint.u, endPoint.v,
						centerApproximation.u, centerApproximation.v
					);
					// Both axis-end tests can pass independently, which writes four lines.
					extremeOut = true;
				}
				if (
					domainHelper.getDomain(ellipse, majorRadius) == 0
				) {
					DwgAdapter.getDatabase().addLineEntityToBlock(
						(DWGPlaceHolder)blockHandle,
						(DWGPlaceHolder)layerHandle,
						(DWGPlaceHolder)overrideLineTypeHandle,
						overrideColorIndex,
						lineTypeScale,
						startPoint.u, startPoint.v,
						majorRadius.u, majorRadius.v
					);
					DwgAdapter.getDatabase().addLineEntityToBlock(
						(DWGPlaceHolder)blockHandle,
						(DWGPlaceHolder)layerHandle,
						(DWGPlaceHolder)overrideLineTypeHandle,
						overrideColorIndex,
						lineTypeScale,
						endPoint.u, endPoint.v,
						majorRadius.u, majorRadius.v
					);
					fociIn = true;
				}
				// When neither axis end qualifies, the arc collapses to a single chord from start
				// to end.
				if (!fociIn && !extremeOut) {
					DwgAdapter.getDatabase().addLineEntityToBlock(
						(DWGPlaceHolder)blockHandle,
						(DWGPlaceHolder)layerHandle,
						(DWGPlaceHolder)overrideLineTypeHandle,
						overrideColorIndex,
						lineTypeScale,
						startPoint.u, startPoint.v,
						endPoint.u, endPoint.v
					);
				}
				return;
			} else {
			////////////////////////
			// regular ellipse
			///////////////////////
				if (
					!Double.IsNaN(x)
					&& !Double.IsNaN(y)
					&& !Double.IsNaN(xRadius)
					&& !Double.IsNaN(yRadius)
					&& !Double.IsNaN(minorOverMajor)
					&& !Double.IsNaN(startAngle)
					&& !Double.IsNaN(endAngle)
				) {
					// Reached only when all seven values are non-NaN. Otherwise nothing is written
					// and the method returns silently.
					DwgAdapter.getDatabase().addEllipseEntityToBlock(
						(DWGPlaceHolder)blockHandle,
						(DWGPlaceHolder)layerHandle,
						(DWGPlaceHolder)overrideLineTypeHandle,
						overrideColorIndex,
						lineTypeScale,
						x, y,
						xRadius, yRadius,
						minorOverMajor,
						startAngle, endAngle
					);
				}
				return;
			}
		}

		/// <summary>
		/// Import assumes the viewport plane and projection are simple planes, as the comment below
		/// says.
		/// </summary>
		public sealed override Object importEntity(DwgEntity entity) {
			// This assumes both the view plane and projection 
			// are simple XYUV planes.
			PlaneXYZ plane = entity.getParentSpace().getViewportProjectionPlane();
			TransformUV transform = entity.getParentSpace().getViewportTransform();
			PlaneXYZ entityPlane = entity.getEntityHeader().getOCSPlane();
			// An entity plane exactly perpendicular to the view plane (dot product 0) yields null
			// instead of a figure.
			if (entityPlane.normal.dotProduct(plane.normal) == 0) {
				return null;
			}
			// One-element arrays give getEllipseData writable ref targets for its fifteen outputs.
			double[] PointX = new double[1];
			double[] PointY = new double[1];
			double[] PointZ = new double[1];			
			double[] CenterX = new double[1];
			double[] CenterY = new double[1];
			double[] CenterZ = new double[1];
			double[] SemiMajorRadiusX = new double[1];
			double[] SemiMajorRadiusY = new double[1];
			double[] SemiMajorRadiusZ = new double[1];
			double[] ExtrusionDirectionX = new double[1];
			double[] ExtrusionDirectionY = new double[1];
			double[] ExtrusionDirectionZ = new double[1];
			double[] AxisRatio = new double[1];
			double[] BeginningParam = new double[1];
			double[] EndingParam = new double[1];				
			DwgAdapter.getDatabase().getEllipseData(
				(DWGPlaceHolder)entity.entityID,
				ref PointX[0], ref PointY[0], ref PointZ[0], 
				ref CenterX[0], ref CenterY[0], ref CenterZ[0], 
				ref SemiMajorRadiusX[0], ref SemiMajorRadiusY[0], ref SemiMajorRadiusZ[0],
				ref ExtrusionDirectionX[0], ref ExtrusionDirectionY[0], ref ExtrusionDirectionZ[0],
				ref AxisRatio[0], ref BeginningParam[0], ref EndingParam[0]
			);
			PointXYZ pt1 = new PointXYZ(PointX[0],PointY[0],PointZ[0]);
			PointXYZ center = new PointXYZ(
				CenterX[0],
				CenterY[0],
				CenterZ[0]
			);
			PointXYZ majorRadiusPoint = new PointXYZ(
				SemiMajorRadiusX[0],
				SemiMajorRadiusY[0],
				SemiMajorRadiusZ[0]
			);
			PointXYZ extrusionDirection = new PointXYZ(
				ExtrusionDirectionX[0],
				ExtrusionDirectionY[0],
				ExtrusionDirectionZ[0]

			);
			// The axis ratio and the begin and end parameters are packed into a PointXYZ. It goes
			// through the same projection as the real points.
			PointXYZ ellipseParameters = new PointXYZ(
				AxisRatio[0],
				BeginningParam[0],
				EndingParam[0]
			);
			PointUV newPt1 = this.getProjectedPoint(
					pt1,
					transform,
					plane
			);
			PointUV newCenter = this.getProjectedPoint(
					center,
					transform,
					plane
			);
			PointUV newMajorRadiusPoint = this.getProjectedPoint(
					majorRadiusPoint,
					transform,
					plane
			);
			// The extrusion direction is also projected as if it were a point.
			PointUV newExtrusionDirectionPoint = this.getProjectedPoint(
				extrusionDirection,
				transform,
				plane
			);
			PointUV newEllipseParametersPoint = this.getProjectedPoint(
				ellipseParameters,
				transform,
				plane
			);
			// The arc stays clockwise unless the angle between the normals lies beyond the first
			// quadrant.
			bool clockWise = true;
			AngleUV  angle = plane.normal.findAngle(entityPlane.normal);
			if(angle.getQuadrant() > 1) {
                                clockWise = false;
                        }
			return (new EllipticalArcUV(
				newPt1,
				newCenter,
				newMajorRadiusPoint,
				newExtrusionDirectionPoint,
				newEllipseParametersPoint,
				clockWise
			));
		}
	}
}
