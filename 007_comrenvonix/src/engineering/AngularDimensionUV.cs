/*
 * Models an angular dimension between two axes in the UV plane. The angle's center is where the
 * two axes intersect. Setting a text point recomputes the text angle, the arc radius and the
 * quadrant bits in angleStatus, and those bits decide which sector is measured and drawn. To draw,
 * FigureMaker.initFields first places the arrow points, arcs, text-box crossings and fit flags.
 * One placement routine then adds arrowheads and arc pieces, and extension lines, the tolerance
 * box and the cached arrowhead figures follow in that order. Figure generation reads
 * dimensionArcRadius, so a text point must be set before drawing.
 */
using System;
using System.ComponentModel;
using com.renvonix.executive;
using com.renvonix.geometry;
using com.renvonix.utils;
using com.fenvovio.jgl;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using Array = com.fenvovio.jgl.Array;

namespace com.renvonix.engineering
{

	[Serializable]
	public sealed partial class AngularDimensionUV:DimensionUV
	{
		/// <summary>
		/// Bit flags read by the private helpers: 1 marks the start side as positive, 2 the end
		/// side, 4 clockwise and 8 fixed. With bit 8 set, determineQuadrantDirection leaves the
		/// other bits alone. Masks 14, 13 and 11 clear bits 1, 2 and 4.
		/// </summary>
		private int angleStatus;
		/// <summary>
		/// Each of the four holders is owned by this dimension: the constructors pass this, and the
		/// setters call setOwner(this).
		/// </summary>
		private OwnedAxisHolderUV startAxisHolder;
		private OwnedAxisHolderUV endAxisHolder;
		private OwnedPointHolderUV startPointHolder;
		private OwnedPointHolderUV endPointHolder;
		/// <summary>
		/// The angle from the clipped center to the text point. calculateArcRadius overwrites it on
		/// every text-point change.
		/// </summary>
		private AngleUV textPositionAngle;
		/// <summary>
		/// The distance from the center to the text point, shifted by the text offset, so the arc
		/// passes beside the text rather than through its anchor. It is 0 when the axes have no
		/// intersection.
		/// </summary>
		private double dimensionArcRadius;
		/// <summary>
		/// When true, the angle is measured directed from the start axis to the end axis in [0,
		/// 2π), and the quadrant bits are ignored in initFields.
		/// </summary>
		private bool allowAngleGreaterThan180;
		[NonSerialized, JavaFlags(0x82)]
		private FigureUV[] arrowHeadFigures;
		/// <summary>
		/// The point as last given. getTextPoint does not return it; it rebuilds a point from the
		/// angle and radius instead.
		/// </summary>
		private PointUV textPoint;

		/// <summary>
		/// angleStatus and dimensionArcRadius start at 0 here; they only gain values once a text
		/// point or status is set.
		/// </summary>
		public AngularDimensionUV(DimensionStyle dimStyle, EntityHeaderProperties headerProperties):base(dimStyle, headerProperties)
		{
			this.startAxisHolder = new OwnedAxisHolderUV(this);
			this.endAxisHolder = new OwnedAxisHolderUV(this);
			this.startPointHolder = new OwnedPointHolderUV(this);
			this.endPointHolder = new OwnedPointHolderUV(this);
			this.textPositionAngle = AngleUV.ZERO;
			this.allowAngleGreaterThan180 = false;
		}

		public AngularDimensionUV(DimensionStyle dimStyle, DimensionAnnotation measurementAnnotation, EntityHeaderProperties headerProperties):base(dimStyle, measurementAnnotation, headerProperties)
		{
			this.startAxisHolder = new OwnedAxisHolderUV(this);
			this.endAxisHolder = new OwnedAxisHolderUV(this);
			this.startPointHolder = new OwnedPointHolderUV(this);
			this.endPointHolder = new OwnedPointHolderUV(this);
			this.textPositionAngle = AngleUV.ZERO;
			this.allowAngleGreaterThan180 = false;
		}

		/// <summary>
		/// angleStatus is assigned before modifyDimension on purpose. modifyDimension ends in
		/// setTextPoint, which keeps bits 1, 2 and 4 only when bit 8 is already set in the given
		/// status, and otherwise recomputes them from the text point.
		/// </summary>
		public AngularDimensionUV(DimensionStyle dimStyle, DimensionAnnotation measurementAnnotation, EntityHeaderProperties headerProperties, int angleStatus, AxisUV startAxis, AxisUV endAxis, PointUV startPoint, PointUV endPoint, PointUV textPoint):base(dimStyle, measurementAnnotation, headerProperties)
		{
			this.startAxisHolder = new OwnedAxisHolderUV(this);
			this.endAxisHolder = new OwnedAxisHolderUV(this);
			this.startPointHolder = new OwnedPointHolderUV(this);
			this.endPointHolder = new OwnedPointHolderUV(this);
			this.textPositionAngle = AngleUV.ZERO;
			this.allowAngleGreaterThan180 = false;
			this.angleStatus = angleStatus;
			this.modifyDimension(startAxis, endAxis, startPoint, endPoint, textPoint);
		}

		/// <summary>
		/// Keeps the current text angle and moves the text onto the circle through alignmentPoint.
		/// Example: center (0,0) and alignment point (3,4) give radius 5, so the text goes 5 units
		/// out along textPositionAngle. Because the new point lies on the same ray, setTextPoint
		/// finds the same angle again. Nothing happens when findCenter gives null.
		/// </summary>
		public override void alignTextPointThroughPoint(com.renvonix.geometry.PointUV alignmentPoint)
		{
			AngularDimensionUV angularDimensionUV = this;
			com.renvonix.geometry.PointUV pointUV = angularDimensionUV.findCenter();
			if (pointUV != null)
			{
				double radius = alignmentPoint.distance(pointUV);
				this.setTextPoint(pointUV.getRadialPoint(this.getTextAngle(), radius));
			}
		}

		/// <summary>
		/// A copy is copyTransform with the identity transform and this dimension's own style and
		/// unit options.
		/// </summary>
		public override DimensionUV copy()
		{
			return this.copyTransform(TransformUV.IDENTITY_TRANSFORM, this.getDimensionStyle(), this.getMeasurementAnnotation().getUnitOptions());
		}

		public override DimensionUV copyTransform(TransformUV transform, DimensionStyle targetDimStyle, UnitOptions unitOptions)
		{
			AngularDimensionUV angularDimensionUV = this;
			DimensionStyle dimensionStyle = null;
			// A style without an id is copied into a new DimensionStyle. A style with an id is
			// shared as is.
			if (targetDimStyle.getId() == null)
			{
				dimensionStyle = new DimensionStyle(null, null);
				dimensionStyle.setEqualTo(targetDimStyle);
			}
			else
			{
				dimensionStyle = targetDimStyle;
			}
			int angleStatus = this.angleStatus;
			// A negative m00/m11 ratio, for example m00 = -1 and m11 = 1, is treated as a mirror,
			// and the clockwise bit is toggled: &11 clears bit 4 and |4 sets it. m11 == 0 skips
			// the test, so no division by zero happens, and a 90° rotation gives m00 = 0, a ratio
			// of 0, which does not toggle.
			if (transform.m11 != 0 && transform.m00 / transform.m11 < 0)
			{
				if (angularDimensionUV.isClockwise())
				{
					angleStatus = (this.angleStatus & 11);
				}
				else
				{
					angleStatus = (this.angleStatus | 4);
				}
			}
			// The new measurement starts at 0 with a format taken from exactCopy, not with the
			// current format object.
			MeasurementFormat measurementFormat = this.getMeasurementAnnotation().getPrimaryMeasurement().getFormat().exactCopy();
			Measurement measurement = new Measurement(0d, measurementFormat);
			DimensionAnnotation.updateForModifiedDimensionStyle(measurement, 2, unitOptions, false, dimensionStyle, false);
			DimensionAnnotation dimensionAnnotation = new DimensionAnnotation(dimensionStyle, unitOptions, this.getHeaderProperties().copy(), measurement, new TextBundle(dimensionStyle.dimTextFont));
			// Every axis and point, the text point included, goes through the transform. The new
			// dimension's constructor then recomputes radius and quadrant bits from the
			// transformed text point, unless bit 8 was set in angleStatus.
			DimensionUV dimensionUV = new AngularDimensionUV(dimensionStyle, dimensionAnnotation, this.getHeaderProperties().copy(), angleStatus, transform.transform(this.startAxisHolder.getAxis()), transform.transform(this.endAxisHolder.getAxis()), transform.transform(this.startPointHolder.getPoint()), transform.transform(this.endPointHolder.getPoint()), transform.transform(this.getTextPoint()));
			dimensionUV.setSuppressFirstDimensionLine(this.suppressFirstDimensionLine);
			dimensionUV.setSuppressSecondDimensionLine(this.suppressSecondDimensionLine);
			dimensionUV.setSuppressFirstExtensionLine(this.suppressFirstExtensionLine);
			dimensionUV.setSuppressSecondExtensionLine(this.suppressSecondExtensionLine);
			// The dual annotation is created only after the new dimension exists, because
			// createDualDimensionAnnotation takes that dimension.
			if (dimensionStyle.showDualDimensions)
			{
				DimensionAnnotation dimensionAnnotation2 = null;
				dimensionAnnotation2 = dimensionAnnotation.createDualDimensionAnnotation(dimensionAnnotation.getUnitOptions(), dimensionUV);
				dimensionUV.setDualAnnotation(dimensionAnnotation2);
				dimensionAnnotation2.updateForModifiedDimensionStyle(dimensionUV);
			}
			return dimensionUV;
		}

		public int getAngleStatus()
		{
			return this.angleStatus;
		}

		/// <summary>
		/// The start holder is added before the end holder, and null holders are skipped.
		/// </summary>
		public override Sequence getAxisHolders()
		{
			Array axisHolders = new Array();
			if (this.startAxisHolder != null)
			{
				axisHolders.add(this.startAxisHolder);
			}
			if (this.endAxisHolder != null)
			{
				axisHolders.add(this.endAxisHolder);
			}
			return axisHolders;
		}

		public AngleUV getDisplayAngle()
		{
			return AngleUV.fromRadians(this.getCalculator().calculate());
		}

		/// <summary>
		/// This dimension has no double-valued holders, so the sequence is always empty.
		/// </summary>
		public override Sequence getDoubleValueHolders()
		{
			Array doubleValueHolders = new Array();
			return doubleValueHolders;
		}

		public AxisUV getEndAxis()
		{
			return this.endAxisHolder.getAxis();
		}

		public IAxisHolderUV getEndAxisHolder()
		{
			return this.endAxisHolder;
		}

		public IPointHolderUV getEndPointHolder()
		{
			return this.endPointHolder;
		}

		public double getDimensionArcRadius()
		{
			return this.dimensionArcRadius;
		}

		/// <summary>
		/// The extent spans only the clipped start point, the clipped end point and the computed
		/// text point. It is EMPTY_UV as soon as either defining point is clipped away.
		/// </summary>
		public override ExtentUV getExtents(bool includeReferenceGeometry)
		{
			PointUV clippedPoint = this.getClippedPoint(this.startPointHolder.getPoint());
			PointUV clippedPoint2 = this.getClippedPoint(this.endPointHolder.getPoint());
			ExtentUV result;
			if (clippedPoint == null || clippedPoint2 == null)
			{
				result = ExtentUV.EMPTY_UV;
			}
			else
			{
				PointUV[] items = new PointUV[]
				{
					clippedPoint,
					clippedPoint2,
					this.getTextPoint()
				};
				result = ExtentUV.fromPoints(new Array(items));
			}
			return result;
		}

		public override Sequence getPointHolders()
		{
			Array pointHolders = new Array();
			if (this.startPointHolder != null)
			{
				pointHolders.add(this.startPointHolder);
			}
			if (this.endPointHolder != null)
			{
				pointHolders.add(this.endPointHolder);
			}
			return pointHolders;
		}

		public FigureUV generateFigure(AxisUV dimStartAxis, AxisUV dimEndAxis, double dimArrowScale, bool checkForValidFigure)
		{
			// A fresh FigureMaker is made on each call. The arrowhead cache is replaced by a new
			// two-slot array before initFields runs, so when initFields returns false both slots
			// stay null.
			AngularDimensionUV.FigureMaker figureMaker = new AngularDimensionUV.FigureMaker(this, dimStartAxis, dimEndAxis, dimArrowScale);
			AngularDimensionUV angularDimensionUV = this;
			angularDimensionUV.arrowHeadFigures = new FigureUV[2];
			FigureUV result;
			if (!figureMaker.initFields())
			{
				result = figureMaker.result;
			}
			else
			{
				// allowAngleGreaterThan180 takes precedence over dimLinePlacement. Otherwise 2
				// selects outside, 1 selects inside, and any other value selects smart placement.
				if (this.allowAngleGreaterThan180)
				{
					figureMaker.generateFigureWhenAllowAngleGreaterThan180();
				}
				else
				{
					int dimLinePlacement = this.getDimLinePlacement();
					if (dimLinePlacement == 2)
					{
						figureMaker.generateFigureForOutsidePlacement();
					}
					else if (dimLinePlacement == 1)
					{
						figureMaker.generateFigureForInsidePlacement();
					}
					else
					{
						figureMaker.generateFigureForSmartPlacement(checkForValidFigure);
					}
				}
				// The figures are added to the result in this order: arrowheads and arcs first,
				// then extension lines, then the tolerance box.
				figureMaker.makeExtensionLines();
				figureMaker.makeAnnotationBox();
				figureMaker.setArrowHeadFigures();
				result = figureMaker.result;
			}
			return result;
		}

		public AxisUV getStartAxis()
		{
			return this.startAxisHolder.getAxis();
		}

		public IAxisHolderUV getStartAxisHolder()
		{
			return this.startAxisHolder;
		}

		public IPointHolderUV getStartPointHolder()
		{
			return this.startPointHolder;
		}

		public AngleUV getTextAngle()
		{
			return this.textPositionAngle;
		}

		/// <summary>
		/// With annotation placement 0 the text is not rotated. Otherwise it follows the tangent of
		/// the arc: a text angle of 0 gives π/2 before getViewableAngle adjusts it.
		/// </summary>
		public override AngleUV getTextOrientationAngle()
		{
			AngleUV result;
			if (this.getAnnotationPlacement() == 0)
			{
				result = AngleUV.ZERO;
			}
			else
			{
				result = this.getViewableAngle(this.textPositionAngle.add(AngleUV.HALF_PI));
			}
			return result;
		}

		public override PointUV getTextPoint()
		{
			AngularDimensionUV angularDimensionUV = this;
			PointUV pointUV = angularDimensionUV.findCenter();
			if (pointUV != null)
			{
				pointUV = angularDimensionUV.getClippedCenterPoint(pointUV);
			}
			// The sign of the offset here is the opposite of the one in calculateArcRadius, so the
			// two cancel and the returned point sits at the original distance from the center.
			double textOffset = (this.textPositionAngle.radians > AngleUV.PI.radians) ? (-angularDimensionUV.calculateTextOffset()) : angularDimensionUV.calculateTextOffset();
			// With no center, the midpoint of the start and end points stands in for the text
			// position.
			return (pointUV != null) ? pointUV.getRadialPoint(this.textPositionAngle, this.dimensionArcRadius + textOffset) : this.startPointHolder.getPoint().midPoint(this.endPointHolder.getPoint());
		}

		/// <summary>
		/// True when bits 1 and 2 are equal: status 0, 3, 7 or 11 gives true, while 1 or 2 gives
		/// false.
		/// </summary>
		public bool inFirstOrThirdQuadrant()
		{
			return (this.angleStatus & 3) == 3 || (this.angleStatus & 3) == 0;
		}

		public override bool isRemovedByClipping(Sequence clipperSet, double paperSpaceScale)
		{
			AngularDimensionUV angularDimensionUV = this;
			bool result = false;
			// The current clipper set is saved and restored at the end, so the test against
			// clipperSet leaves the dimension's clipping unchanged.
			Sequence clipperSet2 = this.getClipperSet();
			this.setClipperSet(clipperSet);
			// The dimension counts as removed only if a defining point is clipped away and the
			// center is clipped away too.
			if (this.getClippedPoint(this.getStartPointHolder().getPoint()) == null || this.getClippedPoint(this.getEndPointHolder().getPoint()) == null)
			{
				if (this.getClippedPoint(angularDimensionUV.findCenter()) == null)
				{
					result = true;
				}
			}
			this.setClipperSet(clipperSet2);
			return result;
		}

		/// <summary>
		/// setTextPoint runs last because it reads both axes, through findCenter, to find the
		/// angle, the radius and the quadrant bits.
		/// </summary>
		public void modifyDimension(AxisUV startAxis, AxisUV endAxis, PointUV startPoint, PointUV endPoint, PointUV textPoint)
		{
			this.startAxisHolder.setAxis(startAxis);
			this.endAxisHolder.setAxis(endAxis);
			this.startPointHolder.setPoint(startPoint);
			this.endPointHolder.setPoint(endPoint);
			this.setTextPoint(textPoint);
		}

		public void setAllowAngleGreaterThan180(bool allowAngleGreaterThan180)
		{
			this.allowAngleGreaterThan180 = allowAngleGreaterThan180;
		}

		public void setAngleStatus(int angleStatus)
		{
			this.angleStatus = angleStatus;
		}

		public void setEndAxisHolder(OwnedAxisHolderUV endAxisHolder)
		{
			this.endAxisHolder = endAxisHolder;
			// The holder is rebound to this dimension as its owner. The old holder's owner is not
			// changed.
			endAxisHolder.setOwner(this);
		}

		public void setEndPointHolder(OwnedPointHolderUV endPointHolder)
		{
			this.endPointHolder = endPointHolder;
			endPointHolder.setOwner(this);
		}

		public void setStartAxisHolder(OwnedAxisHolderUV startAxisHolder)
		{
			this.startAxisHolder = startAxisHolder;
			startAxisHolder.setOwner(this);
		}

		public void setStartPointHolder(OwnedPointHolderUV startPointHolder)
		{
			this.startPointHolder = startPointHolder;
			startPointHolder.setOwner(this);
		}

		public void setTextAngle(AngleUV textPositionAngle)
		{
			this.textPositionAngle = textPositionAngle;
		}

		public void setDimensionArcRadius(double dimensionArcRadius)
		{
			this.dimensionArcRadius = dimensionArcRadius;
		}

		public override void fixQuadrantDirection()
		{
			// Sets the fixed bit, after which later text-point changes keep bits 1, 2 and 4 as
			// they are.
			this.angleStatus |= 8;
		}

		public override void setTextPoint(PointUV textPoint)
		{
			AngularDimensionUV angularDimensionUV = this;
			// The point is stored first, because calculateArcRadius and determineQuadrantDirection
			// both read this.textPoint.
			this.textPoint = textPoint;
			angularDimensionUV.calculateArcRadius();
		}

		[JavaFlags(4)]
		public override double calculateMeasurement()
		{
			AngularDimensionUV angularDimensionUV = this;
			PointUV pointUV = angularDimensionUV.findCenter();
			double result;
			// Directed mode. With no center, the result is 0 when the axis directions agree
			// (positive dot product) and π when they are opposed. Otherwise it is the end angle
			// minus the start angle, wrapped into [0, 2π). Example: start 300° and end 30° give
			// -270°, and adding 360° yields 90°.
			if (this.allowAngleGreaterThan180)
			{
				if (pointUV == null)
				{
					if (this.getStartAxis().direction.dotProduct(this.getEndAxis().direction) > 0d)
					{
						result = AngleUV.ZERO.getRadians();
					}
					else
					{
						result = AngleUV.PI.getRadians();
					}
				}
				else
				{
					AngleUV angle = this.getStartAxis().findAngle();
					AngleUV angle2 = this.getEndAxis().findAngle();
					AngleUV angleUV = angle2.subtract(angle);
					if (angleUV.getRadians() < 0d)
					{
						angleUV = angleUV.add(AngleUV.TWO_PI);
					}
					result = angleUV.getRadians();
				}
			}
			else if (pointUV == null)
			{
				result = AngleUV.PI.getRadians();
			}
			else
			{
				AxisUV startAxis = this.getStartAxis();
				AxisUV endAxis = this.getEndAxis();
				AngleUV angle3 = AngleUV.fromCosine(startAxis.direction.normalize().dotProduct(endAxis.direction.normalize()));
				if (angularDimensionUV.inFirstOrThirdQuadrant())
				{
					result = angle3.getRadians();
				}
				else
				{
					result = AngleUV.PI.subtract(angle3).getRadians();
				}
			}
			return result;
		}

		[JavaFlags(4)]
		public override FigureUV[] generateArrowHeadFigures(Sequence clipperSet)
		{
			// The cache is filled as a side effect of a full figure run, and the figure itself is
			// discarded. That run also leaves clipperSet installed as the dimension's clipper set.
			if (this.arrowHeadFigures == null)
			{
				this.generateFigure(clipperSet, false);
			}
			return this.arrowHeadFigures;
		}

		[JavaFlags(4)]
		public override FigureUV generateFigure(Sequence clipperSet, bool checkForValidFigure)
		{
			AngularDimensionUV angularDimensionUV = this;
			// The clipper set stays installed after the call. The radius is recomputed because
			// clipping can move the center that calculateArcRadius measures from.
			this.setClipperSet(clipperSet);
			if (this.textPoint != null)
			{
				angularDimensionUV.calculateArcRadius();
			}
			return angularDimensionUV.generateFigure(checkForValidFigure);
		}

		/// <summary>
		/// Measures from the clipped center, or from the raw center when clipping removes it.
		/// Without a center the text angle and the radius are both reset to 0.
		/// </summary>
		private void calculateArcRadius()
		{
			AngularDimensionUV angularDimensionUV = this;
			PointUV pointUV = angularDimensionUV.findCenter();
			if (pointUV != null)
			{
				pointUV = angularDimensionUV.getClippedCenterPoint(pointUV);
			}
			this.textPositionAngle = ((pointUV != null) ? pointUV.findAngle(this.textPoint) : AngleUV.ZERO);
			double offsetSign = (this.textPositionAngle.radians > AngleUV.PI.radians) ? 1 : (-1);
			// For angles up to π the offset is subtracted, and above π it is added. Example:
			// distance 10, offset 2 and angle π/4 give radius 8, and getTextPoint then returns a
			// point at 8 + 2 = 10.
			this.dimensionArcRadius = ((pointUV != null) ? (this.textPoint.distance(pointUV) + angularDimensionUV.calculateTextOffset() * offsetSign) : 0d);
			angularDimensionUV.determineQuadrantDirection(this.textPoint);
		}

		/// <summary>
		/// Parallel or non-intersecting axes give an empty composite figure instead of running
		/// FigureMaker.
		/// </summary>
		private FigureUV generateFigure(bool checkForValidFigure)
		{
			AngularDimensionUV angularDimensionUV = this;
			PointUV pointUV = angularDimensionUV.findCenter();
			FigureUV result;
			if (pointUV != null)
			{
				result = this.generateFigure(this.getStartAxis(), this.getEndAxis(), this.getPaperSpaceScale(), checkForValidFigure);
			}
			else
			{
				result = new CompositeFigureUV();
			}
			return result;
		}

		/// <summary>
		/// Falls back to the unclipped center when clipping removes it, so a non-null center always
		/// yields a non-null point.
		/// </summary>
		private PointUV getClippedCenterPoint(PointUV centerPoint)
		{
			PointUV clippedPoint = centerPoint.getClippedPoint(this.getClipperSet());
			return (clippedPoint == null) ? centerPoint : clippedPoint;
		}

		/// <summary>
		/// Sets bits 1, 2 and 4 from the side of each axis the point lies on. turningSense is the
		/// cross product of the start and end directions. Example: start (1,0), end (0,1) and point
		/// (-1,1) give turningSense 1. The point crossed with end is -1, which clears bit 1, and
		/// start crossed with the point is 1, which sets bit 2. The quadrant is then not first or
		/// third and turningSense is positive, so bit 4 is cleared. The status comes out as 2.
		/// </summary>
		private void determineQuadrantDirection(PointUV point)
		{
			AngularDimensionUV angularDimensionUV = this;
			if (angularDimensionUV.isSet())
			{
				return;
			}
			PointUV pointUV = angularDimensionUV.findCenter();
			if (pointUV != null)
			{
				pointUV = angularDimensionUV.getClippedCenterPoint(pointUV);
				PointUV pointDir = point.subtract(pointUV);
				VectorUV direction = this.startAxisHolder.getAxis().direction;
				VectorUV direction2 = this.endAxisHolder.getAxis().direction;
				double turningSense = direction.u * direction2.v - direction.v * direction2.u;
				int previousStatus = this.angleStatus;
				if ((pointDir.u * direction2.v - pointDir.v * direction2.u) * turningSense > 0d)
				{
					this.angleStatus |= 1;
				}
				else
				{
					this.angleStatus &= 14;
				}
				if ((direction.u * pointDir.v - direction.v * pointDir.u) * turningSense > 0d)
				{
					this.angleStatus |= 2;
				}
				else
				{
					this.angleStatus &= 13;
				}
				if ((turningSense > 0d && angularDimensionUV.inFirstOrThirdQuadrant()) || (turningSense < 0d && !angularDimensionUV.inFirstOrThirdQuadrant()))
				{
					this.angleStatus |= 4;
				}
				else
				{
					this.angleStatus &= 11;
				}
				// resetCachedData runs only when a bit actually changed.
				if (previousStatus != this.angleStatus)
				{
					this.resetCachedData();
				}
			}
		}

		private PointUV findCenter()
		{
			// Callers treat a null result as having no center: the measurement falls back to 0 or
			// π, and no figure is drawn.
			return AxisUV.findIntersection(this.startAxisHolder.getAxis(), this.endAxisHolder.getAxis());
		}

		private bool isEndPositive()
		{
			return (this.angleStatus & 2) == 2;
		}

		private bool isSet()
		{
			return (this.angleStatus & 8) == 8;
		}

		private bool isStartPositive()
		{
			return (this.angleStatus & 1) == 1;
		}

		private bool isClockwise()
		{
			return (this.angleStatus & 4) == 4;
		}

		[Serializable, JavaFlags(0x22), InnerAttribute]
		private partial class FigureMaker
		{
			/// <summary>
			/// The extension lines run from the projected, clipped defining points to the arrow
			/// points, built through getWitness. In undirected mode each line keeps its own
			/// defining point even when the arrow points are swapped afterwards.
			/// </summary>
			[JavaFlags(4)]
			public LineUV extensionLine1;
			[JavaFlags(4)]
			public LineUV extensionLine2;
			/// <summary>
			/// Collects the drawn pieces in the order they are added. It is returned as is when
			/// initFields fails.
			/// </summary>
			[JavaFlags(4)]
			public CompositeFigureUV result;
			/// <summary>
			/// arc runs from the first arrow point to the second with right-hand sense.
			/// arcComplement runs back from the second to the first, so the two together cover the
			/// whole circle.
			/// </summary>
			private CircularArcUV arc;
			private CircularArcUV arcComplement;
			private double arrowheadLength;
			/// <summary>
			/// Crossings of the gapped text box with the full circle. The directed routine replaces
			/// them with the same points ordered by sweep.
			/// </summary>
			private Sequence boxAndArcCrossPoints;
			/// <summary>
			/// Fit flags set in initFields. canFitInside is overwritten by outside placement before
			/// the shared routine runs.
			/// </summary>
			private bool canDrawDimensionOvershoot;
			private bool canFitInside;
			private bool canFitOutside;
			private PointUV centerPoint;
			private CircleUV circle;
			private double dimArrowScale;
			private int dimDomain;
			private AxisUV dimEndAxis;
			private CircularArcUV dimensionArc;
			private double dimensionLineOvershoot;
			private AxisUV dimStartAxis;
			private PointUV endPoint;
			private AngleUV firstAngle;
			private CircularArcUV firstArc;
			/// <summary>
			/// An arrowhead's length away from its tip along the circle. It equals the tip itself
			/// when the arrowheads are drawn as marker circles.
			/// </summary>
			private PointUV firstArrowBackPoint;
			private FigureUV firstArrowHeadFigure;
			private PointUV firstArrowPoint;
			/// <summary>
			/// The two ends of the gap left in the arc around the text.
			/// </summary>
			private PointUV firstTextClipPoint;
			private RectangleUV gappedTextBox;
			private CircularArcUV insideArc;
			private Sequence insideArcCrossPoints;
			/// <summary>
			/// initFields always sets this to true.
			/// </summary>
			private bool isDimArcRightHand;
			private bool isFirstTextClipPointInsideArc;
			private bool isSecondTextClipPointInsideArc;
			private Sequence outsideArcCrossPoints;
			private AngleUV secondAngle;
			private CircularArcUV secondArc;
			private PointUV secondArrowBackPoint;
			private FigureUV secondArrowHeadFigure;
			private PointUV secondArrowPoint;
			private PointUV secondTextClipPoint;
			private PointUV startPoint;
			private PointUV textPoint;
			private PointUV tmpPoint;
			private bool parallelText;
			private bool aboveLine;
			[NonSerialized, JavaFlags(0x82)]
			private DomainFinder dimDomainFinder;
			[EditorBrowsable(EditorBrowsableState.Never), JavaFlags(0x8002)]
			private AngularDimensionUV dimension;

			[JavaFlags(4)]
			public FigureMaker(AngularDimensionUV dimension, AxisUV dimStartAxis, AxisUV dimEndAxis, double dimArrowScale)
			{
				// parallelText holds whenever annotation placement is non-zero, and aboveLine only
				// for placement 2.
				this.dimension = dimension;
				if (dimension == null)
				{
					ObjectImpl.getClass(dimension);
				}
				this.dimStartAxis = dimStartAxis;
				this.dimEndAxis = dimEndAxis;
				this.dimArrowScale = dimArrowScale;
				AngularDimensionUV.FigureMaker figureMaker = this;
				int parallel;
				if (dimension.getAnnotationPlacement() == 0)
				{
					parallel = 0;
				}
				else
				{
					parallel = 1;
				}
				figureMaker.parallelText = (parallel != 0);
				this.aboveLine = (dimension.getAnnotationPlacement() == 2);
			}

			[JavaFlags(4)]
			public virtual void generateFigureWhenAllowAngleGreaterThan180()
			{
				AngularDimensionUV.FigureMaker figureMaker = this;
				// Inside case. After ordering, the front and back of the crossing list become the
				// first and second clip points. A clip point on insideArc, and not within that
				// side's arrowhead span, splits the arc at the text. Otherwise the whole insideArc
				// is used for that side.
				if (this.canFitInside)
				{
					this.boxAndArcCrossPoints = this.getOrderedTextBoxArcIntersectPoints(this.boxAndArcCrossPoints, this.centerPoint, this.firstArrowPoint, this.secondArrowPoint, this.arc, this.textPoint);
					this.firstTextClipPoint = (PointUV)this.boxAndArcCrossPoints.popFront();
					this.secondTextClipPoint = (PointUV)this.boxAndArcCrossPoints.popBack();
					this.isFirstTextClipPointInsideArc = this.insideArc.isPointOnArc(this.firstTextClipPoint);
					this.isSecondTextClipPointInsideArc = this.insideArc.isPointOnArc(this.secondTextClipPoint);
					this.firstArc = this.insideArc;
					this.secondArc = this.insideArc;
					if (!this.dimension.getSuppressFirstDimensionLine())
					{
						if (this.isFirstTextClipPointInsideArc && !this.isTextClipPointWithinArrowhead(this.centerPoint, this.firstArrowPoint, this.firstArrowBackPoint, this.isDimArcRightHand, this.firstTextClipPoint))
						{
							this.firstArc = new CircularArcUV(this.centerPoint, this.firstArrowBackPoint, this.firstTextClipPoint, this.isDimArcRightHand);
						}
						figureMaker.result.addFigure(this.firstArrowHeadFigure);
						figureMaker.result.addFigure(this.firstArc);
					}
					if (!this.dimension.getSuppressSecondDimensionLine())
					{
						if (this.isSecondTextClipPointInsideArc && !this.isTextClipPointWithinArrowhead(this.centerPoint, this.secondArrowBackPoint, this.secondArrowPoint, this.isDimArcRightHand, this.secondTextClipPoint))
						{
							this.secondArc = new CircularArcUV(this.centerPoint, this.secondTextClipPoint, this.secondArrowBackPoint, this.isDimArcRightHand);
						}
						figureMaker.result.addFigure(this.secondArrowHeadFigure);
						// When both sides fell back to insideArc, the second copy is not added, so
						// the same arc is not drawn twice.
						if (!figureMaker.result.containsEquivalent(this.insideArc, false))
						{
							figureMaker.result.addFigure(this.secondArc);
						}
					}
				}
				else
				{
					if (this.canFitOutside)
					{
						// Outside case. The back points are taken on arcComplement, so the
						// arrowheads sit outside the measured sector and point inward.
						this.firstArrowBackPoint = this.getArrowheadBackPoint(this.arcComplement, this.firstArrowPoint, this.arrowheadLength, this.secondArrowPoint);
						this.secondArrowBackPoint = this.getArrowheadBackPoint(this.arcComplement, this.secondArrowPoint, this.arrowheadLength, this.firstArrowPoint);
						this.firstArrowHeadFigure = this.dimension.getFirstArrowHead().getFigure(this.firstArrowPoint, this.firstArrowPoint.findAngle(this.firstArrowBackPoint), this.dimArrowScale);
						this.secondArrowHeadFigure = this.dimension.getSecondArrowHead().getFigure(this.secondArrowPoint, this.secondArrowPoint.findAngle(this.secondArrowBackPoint), this.dimArrowScale);
						// Each overshoot arc runs between an overshoot point and a back point. The
						// shorter orientation is preferred, and the longer one is used when the
						// domain finder reports 0 for the arrow point on the shorter arc. Without
						// room for the overshoot, firstArc and secondArc stay the empty arcs made
						// in initFields.
						if (this.canDrawDimensionOvershoot)
						{
							this.firstTextClipPoint = this.getArrowheadBackPoint(this.arcComplement, this.firstArrowPoint, this.dimensionLineOvershoot, this.secondArrowPoint);
							this.secondTextClipPoint = this.getArrowheadBackPoint(this.arcComplement, this.secondArrowPoint, this.dimensionLineOvershoot, this.firstArrowPoint);
							this.firstArc = figureMaker.makeShorterArc(this.centerPoint, this.firstTextClipPoint, this.firstArrowBackPoint, this.isDimArcRightHand);
							if (this.dimDomainFinder.getDomain(this.firstArc, this.firstArrowPoint) == 0)
							{
								this.firstArc = figureMaker.makeLongerArc(this.centerPoint, this.firstTextClipPoint, this.firstArrowBackPoint, this.isDimArcRightHand);
							}
							this.secondArc = figureMaker.makeShorterArc(this.centerPoint, this.secondArrowBackPoint, this.secondTextClipPoint, this.isDimArcRightHand);
							if (this.dimDomainFinder.getDomain(this.secondArc, this.secondArrowPoint) == 0)
							{
								this.secondArc = figureMaker.makeLongerArc(this.centerPoint, this.secondArrowBackPoint, this.secondTextClipPoint, this.isDimArcRightHand);
							}
						}
					}
					else
					{
						this.firstArrowBackPoint = this.firstArrowPoint;
						this.secondArrowBackPoint = this.secondArrowPoint;
						// Neither inside nor outside fits, so a small circle marks each tip, with
						// radius 5% of the arrowhead length: length 2.5 gives 0.125.
						this.firstArrowHeadFigure = new CircleUV(this.firstArrowPoint, this.arrowheadLength * 0.05);
						this.secondArrowHeadFigure = new CircleUV(this.secondArrowPoint, this.arrowheadLength * 0.05);
					}
					if (!this.dimension.getSuppressFirstDimensionLine())
					{
						figureMaker.result.addFigure(this.firstArrowHeadFigure);
						figureMaker.result.addFigure(this.firstArc);
					}
					if (!this.dimension.getSuppressSecondDimensionLine())
					{
						figureMaker.result.addFigure(this.secondArrowHeadFigure);
						figureMaker.result.addFigure(this.secondArc);
					}
				}
			}

			/// <summary>
			/// Inside placement: arrowheads inside the angle where they fit, otherwise the same
			/// fallback as for any placement.
			/// </summary>
			public virtual void generateFigureForInsidePlacement()
			{
				this.generateFigureWhenAllowAngleGreaterThan180();
			}

			/// <summary>
			/// Outside placement: the arrowheads always point in from outside the angle.
			/// </summary>
			public virtual void generateFigureForOutsidePlacement()
			{
				// Clearing canFitInside sends the shared routine down its outside branch. There
				// the arrowheads that initFields built inside are replaced, or become markers when
				// canFitOutside is false.
				this.canFitInside = false;
				this.generateFigureWhenAllowAngleGreaterThan180();
			}

			/// <summary>
			/// Smart placement: inside when both arrowheads fit on the arc, outside otherwise.
			/// </summary>
			public virtual void generateFigureForSmartPlacement(bool checkForValidFigure)
			{
				this.generateFigureWhenAllowAngleGreaterThan180();
			}

			/// <summary>
			/// The point an arrowhead's length away from its tip along the dimension circle, on the
			/// side that lies on the given arc or, when that does not decide, toward the other
			/// arrow point.
			/// </summary>
			private PointUV getArrowheadBackPoint(CircularArcUV onArc, PointUV arrowPoint, double length, PointUV otherArrowPoint)
			{
				// The swept angle is length divided by radius: radius 10 and length 2.5 give 0.25
				// rad on each side of the tip. The radius is taken from arrowPoint, which
				// initFields placed at dimensionArcRadius.
				double radius = this.centerPoint.distance(arrowPoint);
				double start = this.centerPoint.findAngle(arrowPoint).getRadians();
				double sweep = length / radius;
				PointUV forward = this.centerPoint.getRadialPoint(AngleUV.fromRadians(start + sweep), radius);
				PointUV backward = this.centerPoint.getRadialPoint(AngleUV.fromRadians(start - sweep), radius);
				bool forwardOnArc = onArc.isPointOnArc(forward);
				if (forwardOnArc != onArc.isPointOnArc(backward))
				{
					return forwardOnArc ? forward : backward;
				}
				return forward.distance(otherArrowPoint) <= backward.distance(otherArrowPoint) ? forward : backward;
			}

			/// <summary>
			/// The crossings of the text box with the dimension circle, ordered by the angle they
			/// lie at from the first arrow point in the arc's direction. Without a crossing, the
			/// point of the circle nearest the text stands for both ends of the text gap.
			/// </summary>
			private Sequence getOrderedTextBoxArcIntersectPoints(Sequence crossPoints, PointUV center, PointUV firstArrow, PointUV secondArrow, CircularArcUV onArc, PointUV text)
			{
				double radius = center.distance(firstArrow);
				double start = center.findAngle(firstArrow).getRadians();
				// The crossings are copied into a list, so the input sequence is read but not
				// consumed.
				System.Collections.Generic.List<PointUV> points = new System.Collections.Generic.List<PointUV>();
				java.util.Enumeration e = crossPoints.elements();
				while (e.hasMoreElements())
				{
					points.Add((PointUV)e.nextElement());
				}
				if (points.Count == 0)
				{
					points.Add(center.getRadialPoint(center.findAngle(text), radius));
				}
				// turn is 1 for a right-hand arc and -1 otherwise, so sweeps are counted in the
				// arc's own direction.
				double turn = onArc.isRightHandRule() ? 1.0 : -1.0;
				points.Sort((a, b) => sweepFrom(start, center.findAngle(a).getRadians(), turn).CompareTo(sweepFrom(start, center.findAngle(b).getRadians(), turn)));
				Array ordered = new Array();
				foreach (PointUV point in points)
				{
					ordered.add(point);
				}
				// A single point is duplicated so that popFront and popBack each get a point, and
				// both ends of the text gap coincide.
				if (ordered.size() == 1)
				{
					ordered.add(ordered.at(0));
				}
				return ordered;
			}

			private static double sweepFrom(double start, double angle, double turn)
			{
				// C# % keeps the sign of the dividend, so negative sweeps are lifted by 2π into
				// [0, 2π). Example: start 350° and angle 10° with turn 1 give -340°, lifted to
				// 20°, while turn -1 gives 340°.
				double sweep = (angle - start) * turn % (2 * global::System.Math.PI);
				return sweep < 0 ? sweep + 2 * global::System.Math.PI : sweep;
			}

			[JavaFlags(4)]
			public virtual bool initFields()
			{
				AngularDimensionUV.FigureMaker figureMaker = this;
				this.result = new CompositeFigureUV();
				this.centerPoint = this.dimension.findCenter();
				bool result;
				// Returns false, leaving result empty, when the axes have no center or when
				// clipping removes either projected defining point.
				if (this.centerPoint == null)
				{
					result = false;
				}
				else
				{
					this.centerPoint = this.dimension.getClippedCenterPoint(this.centerPoint);
					this.startPoint = this.dimStartAxis.getPointProjection(this.dimension.startPointHolder.getPoint()).getClippedPoint(this.dimension.getClipperSet());
					this.endPoint = this.dimEndAxis.getPointProjection(this.dimension.endPointHolder.getPoint()).getClippedPoint(this.dimension.getClipperSet());
					if (this.startPoint == null || this.endPoint == null)
					{
						result = false;
					}
					else
					{
						this.firstAngle = this.dimStartAxis.direction.asAngle();
						this.secondAngle = this.dimEndAxis.direction.asAngle();
						if (this.dimension.allowAngleGreaterThan180)
						{
							this.firstArrowPoint = this.centerPoint.getRadialPoint(this.firstAngle, this.dimension.dimensionArcRadius);
							this.secondArrowPoint = this.centerPoint.getRadialPoint(this.secondAngle, this.dimension.dimensionArcRadius);
							this.textPoint = this.dimension.getTextPoint();
							this.extensionLine1 = this.dimension.getWitness(this.startPoint, this.firstArrowPoint);
							this.extensionLine2 = this.dimension.getWitness(this.endPoint, this.secondArrowPoint);
						}
						else
						{
							// A cleared bit 1 or bit 2 turns that arrow to the opposite ray of its
							// axis. In the example start (1,0), end (0,1) with status 2, the
							// arrows go to angles π and π/2, which bound the quadrant containing
							// (-1,1).
							this.firstAngle = ((!this.dimension.isStartPositive()) ? this.firstAngle.add(AngleUV.PI) : this.firstAngle);
							this.secondAngle = ((!this.dimension.isEndPositive()) ? this.secondAngle.add(AngleUV.PI) : this.secondAngle);
							this.firstArrowPoint = this.centerPoint.getRadialPoint(this.firstAngle, this.dimension.dimensionArcRadius);
							this.secondArrowPoint = this.centerPoint.getRadialPoint(this.secondAngle, this.dimension.dimensionArcRadius);
							this.textPoint = this.dimension.getTextPoint();
							this.extensionLine1 = this.dimension.getWitness(this.startPoint, this.firstArrowPoint);
							this.extensionLine2 = this.dimension.getWitness(this.endPoint, this.secondArrowPoint);
							// The arrow points are swapped when the clockwise bit is clear, so the
							// right-hand arc built below runs from firstArrowPoint to
							// secondArrowPoint. The extension lines are already built, so each
							// stays tied to its own defining point.
							if (!this.dimension.isClockwise())
							{
								this.tmpPoint = this.startPoint;
								this.startPoint = this.endPoint;
								this.endPoint = this.tmpPoint;
								this.tmpPoint = this.firstArrowPoint;
								this.firstArrowPoint = this.secondArrowPoint;
								this.secondArrowPoint = this.tmpPoint;
							}
						}
						this.isDimArcRightHand = true;
						// The text box is grown by the scaled text gap. Basic-tolerance text that
						// is not parallel and has no prefix, suffix, upper or lower text uses the
						// tolerance guide box instead.
						this.gappedTextBox = new RectangleUV(this.dimension.getTextBox().getExtents().expand(this.dimension.getTextGap() * this.dimArrowScale));
						DimensionAnnotation measurementAnnotation = this.dimension.getMeasurementAnnotation();
						if (this.dimension.isBasicToleranceAnnotation() && !this.parallelText && !measurementAnnotation.hasPrefixString() && !measurementAnnotation.hasSuffixString() && !measurementAnnotation.hasUpperText() && !measurementAnnotation.hasLowerText())
						{
							this.gappedTextBox = this.dimension.getBasicToleranceGuideBox();
						}
						this.arc = new CircularArcUV(this.centerPoint, this.firstArrowPoint, this.secondArrowPoint, this.isDimArcRightHand);
						this.arcComplement = new CircularArcUV(this.centerPoint, this.secondArrowPoint, this.firstArrowPoint, this.isDimArcRightHand);
						this.circle = new CircleUV(this.centerPoint, this.firstArrowPoint);
						this.boxAndArcCrossPoints = this.gappedTextBox.getIntersections(this.circle);
						this.insideArcCrossPoints = this.gappedTextBox.getIntersections(this.arc);
						this.outsideArcCrossPoints = this.gappedTextBox.getIntersections(this.arcComplement);
						this.arrowheadLength = this.dimension.getFirstArrowHead().getLength() * this.dimArrowScale;
						this.dimensionLineOvershoot = this.dimension.getDimLineOvershoot() * this.dimArrowScale;
						// The overshoot is at least the arrowhead length: a configured overshoot
						// of 1 with an arrowhead of 2.5 becomes 2.5 × expandScale.
						this.dimensionLineOvershoot = ((this.dimensionLineOvershoot > this.arrowheadLength) ? (this.dimensionLineOvershoot) : (this.arrowheadLength * this.dimension.expandScale));
						this.firstArc = new CircularArcUV();
						this.secondArc = new CircularArcUV();
						this.dimensionArc = new CircularArcUV();
						// Inside needs an arc longer than two arrowheads times expandScale.
						// Outside and overshoot only need a length no greater than the circle's
						// diameter: radius 1 with arrowhead 2.5 fails, since 2.5 > 2.
						this.canFitInside = this.arc.getLength() > this.arrowheadLength * 2d * this.dimension.expandScale;
						AngularDimensionUV.FigureMaker figureMaker2 = this;
						int fitsOutside;
						if (this.arrowheadLength <= this.dimension.dimensionArcRadius * 2d)
						{
							fitsOutside = 1;
						}
						else
						{
							fitsOutside = 0;
						}
						figureMaker2.canFitOutside = (fitsOutside != 0);
						AngularDimensionUV.FigureMaker figureMaker3 = this;
						int overshootFits;
						if (this.dimensionLineOvershoot <= this.dimension.dimensionArcRadius * 2d)
						{
							overshootFits = 1;
						}
						else
						{
							overshootFits = 0;
						}
						figureMaker3.canDrawDimensionOvershoot = (overshootFits != 0);
						this.isFirstTextClipPointInsideArc = false;
						this.isSecondTextClipPointInsideArc = false;
						if (this.canFitInside)
						{
							this.firstArrowBackPoint = figureMaker.getArrowheadBackPoint(this.arc, this.firstArrowPoint, this.arrowheadLength, this.secondArrowPoint);
							this.secondArrowBackPoint = figureMaker.getArrowheadBackPoint(this.arc, this.secondArrowPoint, this.arrowheadLength, this.firstArrowPoint);
							this.firstArrowHeadFigure = this.dimension.getFirstArrowHead().getFigure(this.firstArrowPoint, this.firstArrowPoint.findAngle(this.firstArrowBackPoint), this.dimArrowScale);
							this.secondArrowHeadFigure = this.dimension.getSecondArrowHead().getFigure(this.secondArrowPoint, this.secondArrowPoint.findAngle(this.secondArrowBackPoint), this.dimArrowScale);
						}
						else
						{
							this.firstArrowBackPoint = this.firstArrowPoint;
							this.secondArrowBackPoint = this.secondArrowPoint;
							this.firstArrowHeadFigure = new CircleUV(this.firstArrowPoint, this.arrowheadLength * 0.05);
							this.secondArrowHeadFigure = new CircleUV(this.secondArrowPoint, this.arrowheadLength * 0.05);
						}
						// The part of the arc between the two arrowheads' back ends. It equals arc
						// when the arrowheads are markers.
						this.insideArc = new CircularArcUV(this.centerPoint, this.firstArrowBackPoint, this.secondArrowBackPoint, this.isDimArcRightHand);
						this.dimDomainFinder = new DomainFinder();
						this.dimDomain = this.dimDomainFinder.getDomain(this.arc, this.textPoint);
						result = true;
					}
				}
				return result;
			}

			[JavaFlags(4)]
			public virtual void makeAnnotationBox()
			{
				if (this.dimension.isBasicToleranceAnnotation())
				{
					FigureUV toleranceGuideBox = this.dimension.getBasicToleranceGuideBox();
					// The guide box is rotated about the computed text point by the text
					// orientation angle before it is added.
					TransformUV transform = TransformUV.newRotationAboutPoint(this.dimension.getTextOrientationAngle(), this.dimension.getTextPoint());
					toleranceGuideBox.applyTransform(transform);
					this.result.addFigure(toleranceGuideBox);
				}
			}

			[JavaFlags(4)]
			public virtual void makeExtensionLines()
			{
				// Each extension line can be suppressed on its own, independent of the
				// dimension-line suppression flags.
				if (!this.dimension.getSuppressFirstExtensionLine())
				{
					this.result.addFigure(this.extensionLine1);
				}
				if (!this.dimension.getSuppressSecondExtensionLine())
				{
					this.result.addFigure(this.extensionLine2);
				}
			}

			/// <summary>
			/// Builds a candidate arc from arrowPoint to clipPoint. It is accepted only when the
			/// domain finder gives non-zero for both points of the other pair on it. The other
			/// pair's arc, in the same sense or the flipped sense (rightHand ^ true), must then
			/// give non-zero for both candidate points and be at least as long as the candidate.
			/// </summary>
			private bool findNeighborPoints(PointUV centerPoint, PointUV arrowPoint, PointUV clipPoint, bool rightHand, PointUV otherArrowPoint, PointUV otherTextClipPoint)
			{
				bool y = true;
				CircularArcUV circularArcUV = new CircularArcUV(centerPoint, arrowPoint, clipPoint, rightHand);
				CircularArcUV circularArcUV2 = new CircularArcUV(centerPoint, otherTextClipPoint, otherArrowPoint, rightHand);
				CircularArcUV circularArcUV3 = new CircularArcUV(centerPoint, otherTextClipPoint, otherArrowPoint, rightHand ^ y);
				bool result;
				if (this.dimDomainFinder.getDomain(circularArcUV, otherArrowPoint) != 0 && this.dimDomainFinder.getDomain(circularArcUV, otherTextClipPoint) != 0)
				{
					if (this.dimDomainFinder.getDomain(circularArcUV2, arrowPoint) != 0 && this.dimDomainFinder.getDomain(circularArcUV2, clipPoint) != 0 && circularArcUV.getLength() <= circularArcUV2.getLength())
					{
						result = true;
					}
					else if (this.dimDomainFinder.getDomain(circularArcUV3, arrowPoint) != 0 && this.dimDomainFinder.getDomain(circularArcUV3, clipPoint) != 0 && circularArcUV.getLength() <= circularArcUV3.getLength())
					{
						result = true;
					}
					else
					{
						result = false;
					}
				}
				else
				{
					result = false;
				}
				return result;
			}

			/// <summary>
			/// Tries the right-hand sense first, then the left-hand one. For each sense it tries
			/// each arrow point with each clip point, in both orders, which makes up to 16 tests.
			/// The first match is returned, or an empty arc when none matches.
			/// </summary>
			private CircularArcUV getShortestDimensionArc(PointUV centerPoint, PointUV firstArrowPoint, PointUV secondArrowPoint, PointUV firstTextClipPoint, PointUV secondTextClipPoint)
			{
				AngularDimensionUV.FigureMaker figureMaker = this;
				PointUV[] arrowPoints = new PointUV[2];
				arrowPoints[0] = firstArrowPoint;
				arrowPoints[1] = secondArrowPoint;
				PointUV[] textClipPoints = new PointUV[2];
				textClipPoints[0] = firstTextClipPoint;
				textClipPoints[1] = secondTextClipPoint;
				bool[] rightHandOptions = new bool[2];
				rightHandOptions[0] = true;
				rightHandOptions[1] = false;
				for (int i = 0; i < 2; i++)
				{
					for (int j = 0; j < 2; j++)
					{
						for (int k = 0; k < 2; k++)
						{
							if (figureMaker.findNeighborPoints(centerPoint, arrowPoints[j], textClipPoints[k], rightHandOptions[i], arrowPoints[(j + 1) % 2], textClipPoints[(k + 1) % 2]))
							{
								return new CircularArcUV(centerPoint, arrowPoints[j], textClipPoints[k], rightHandOptions[i]);
							}
							if (figureMaker.findNeighborPoints(centerPoint, textClipPoints[k], arrowPoints[j], rightHandOptions[i], textClipPoints[(k + 1) % 2], arrowPoints[(j + 1) % 2]))
							{
								return new CircularArcUV(centerPoint, textClipPoints[k], arrowPoints[j], rightHandOptions[i]);
							}
						}
					}
				}
				return new CircularArcUV();
			}

			private bool isTextClipPointWithinArrowhead(PointUV centerPoint, PointUV arrowheadPoint, PointUV arrowBackPoint, bool isRightHand, PointUV clipPoint)
			{
				// True exactly when the domain finder returns 0 for the clip point on the arc from
				// the arrow tip to its back point.
				CircularArcUV circularArcUV = new CircularArcUV(centerPoint, arrowheadPoint, arrowBackPoint, isRightHand);
				int v;
				if (this.dimDomainFinder.getDomain(circularArcUV, clipPoint) != 0)
				{
					v = 0;
				}
				else
				{
					v = 1;
				}
				return v != 0;
			}

			private CircularArcUV makeLongerArc(PointUV centerPoint, PointUV from, PointUV to, bool isRightHand)
			{
				CircularArcUV circularArcUV = new CircularArcUV(centerPoint, from, to, isRightHand);
				CircularArcUV circularArcUV2 = new CircularArcUV(centerPoint, to, from, isRightHand);
				// On equal lengths the from-to arc counts as the longer one.
				return (!(circularArcUV.getLength() < circularArcUV2.getLength())) ? circularArcUV : circularArcUV2;
			}

			private CircularArcUV makeShorterArc(PointUV centerPoint, PointUV from, PointUV to, bool isRightHand)
			{
				CircularArcUV circularArcUV = new CircularArcUV(centerPoint, from, to, isRightHand);
				CircularArcUV circularArcUV2 = new CircularArcUV(centerPoint, to, from, isRightHand);
				// On equal lengths the to-from arc counts as the shorter one, so each pair of
				// equal-length candidates splits between the two helpers.
				return (!(circularArcUV.getLength() < circularArcUV2.getLength())) ? circularArcUV2 : circularArcUV;
			}

			[JavaFlags(2)]
			public virtual void setArrowHeadFigures()
			{
				// A slot is cached only for a filled arrowhead whose dimension line is shown;
				// otherwise it is null. The slots go into the array that generateFigure allocated
				// for this run.
				this.dimension.arrowHeadFigures[0] = (!this.dimension.getFirstArrowHead().isFilled() || this.dimension.getSuppressFirstDimensionLine()) ? null : this.firstArrowHeadFigure;
				this.dimension.arrowHeadFigures[1] = (!this.dimension.getSecondArrowHead().isFilled() || this.dimension.getSuppressSecondDimensionLine()) ? null : this.secondArrowHeadFigure;
			}

			[JavaFlags(4227077), JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public virtual new object MemberwiseClone()
			{
				// ObjectImpl.clone(this) runs before the base MemberwiseClone produces the
				// returned object.
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}

			[JavaFlags(4227073)]
			public override string ToString()
			{
				return ObjectImpl.jloToString(this);
			}
		}
	}
}
