/*
 * Models a dimension on a circle or arc in the UV plane, drawn in one of three ways picked by a
 * diametric option code: 3 is radial, 2 is linear diametric, and any other value is circular
 * diametric. The center is kept in an owned point holder and the radius in an owned value holder.
 * The text point is stored as an offset from the center, so moving the center carries the text
 * with it. Factory methods set the option and the geometry, and generateFigure combines the
 * clipper set, the option and the annotation placement into a composite figure. While drawing, it
 * caches the two arrowhead figures that generateArrowHeadFigures later returns, so drawing must
 * come first.
 */
using System;

using com.ms.vjsharp.cor;
using com.fenvovio.jgl;
using com.renvonix.geometry;
using com.renvonix.utils;

namespace com.renvonix.engineering
{
	public class CircularDimensionUV:DimensionUV
	{
		public const int OVERRIDE_DIAMETRIC_OPTION = 8192;
		/// <summary>
		/// Ends of the shoulder segment, set only by getShiftedDimensionAxis while a linear
		/// diametric figure is built. They are cleared at the start of each such build and again
		/// when the text is aligned.
		/// </summary>
		private PointUV shoulderStartPoint;
		private PointUV shoulderEndPoint;
		/// <summary>
		/// Owned holders let outside code read and edit the center and radius; getPointHolders and
		/// getDoubleValueHolders hand them out, and the setters rebind their owner to this
		/// dimension.
		/// </summary>
		private OwnedPointHolderUV centerHolder;
		private OwnedDoubleValueHolder radiusHolder;
		/// <summary>
		/// Text position relative to the center. getTextPoint adds it to the center, and
		/// isTextOustideCircle compares its length with the radius.
		/// </summary>
		private PointUV textOffset;
		/// <summary>
		/// Source of the arc that a radial dimension points at; null means no arc is bound.
		/// </summary>
		private IPlanarFigureProducer arcProducer = null;
		/// <summary>
		/// For linear diametric dimensions this angle is set explicitly. For the other kinds
		/// getDimensionLineAngle overwrites it from the center and the dimension line point each
		/// time it is called.
		/// </summary>
		private AngleUV dimensionLineAngle;
		/// <summary>
		/// Per-dimension option, consulted by getDiametricOption only when the style's
		/// diametricDimensionOption is 0.
		/// </summary>
		private int localDiametricOption;
		/// <summary>
		/// Resolves the bound arc on demand; see ProducerArcVisitor.
		/// </summary>
		private ArcVisitor arcVisitor;
		/// <summary>
		/// Arrowhead figures cached by the last figure build and read back by
		/// generateArrowHeadFigures. They are not serialized, so after deserialization they stay
		/// null until a figure is generated again.
		/// </summary>
		[NonSerialized]
		[JavaFlags(130)]
		private FigureUV firstArrowheadFigure;
		[NonSerialized]
		[JavaFlags(130)]
		private FigureUV secondArrowheadFigure;
		
		public CircularDimensionUV(DimensionStyle dimStyle, EntityHeaderProperties headerProperties):base(dimStyle, headerProperties)
		{
			// Field defaults are set after the base constructor has run.
			InitBlock();
		}
		
		public CircularDimensionUV(DimensionStyle dimStyle, DimensionAnnotation measurementAnnotation, EntityHeaderProperties headerProperties):base(dimStyle, measurementAnnotation, headerProperties)
		{
			InitBlock();
		}

		private void InitBlock()
		{
			shoulderStartPoint = null;
			shoulderEndPoint = null;
			centerHolder = new OwnedPointHolderUV(this);
			radiusHolder = new OwnedDoubleValueHolder(this);
			// A zero offset puts the text on the center, and option 0 defers to the style.
			textOffset = PointUV.ORIGIN_UV;
			dimensionLineAngle = AngleUV.ZERO;
			localDiametricOption = 0;
			// The visitor holds this instance, so it sees whatever arc producer is set later.
			arcVisitor = new ProducerArcVisitor(this);
		}
		
		/// <summary>
		/// Leaves the diametric option untouched, so the drawing kind comes from the style, or from
		/// the local default 0, which draws as circular diametric.
		/// </summary>
		public static CircularDimensionUV newCircularDiametricDimension(DimensionStyle dimStyle, DimensionAnnotation measurementAnnotation, EntityHeaderProperties headerProperties, PointUV center, double radius, PointUV textPoint)
		{
			CircularDimensionUV cd = new CircularDimensionUV(dimStyle, measurementAnnotation, headerProperties);
			cd.modifyDimension(center, radius, textPoint);
			return cd;
		}
		
		/// <summary>
		/// The non-null angle makes modifyDimension call
		/// setDimensionLineAngleForLinearDiametricDimension, which switches the option to 2.
		/// </summary>
		public static CircularDimensionUV newLinearDiametricDimension(DimensionStyle dimStyle, DimensionAnnotation measurementAnnotation, EntityHeaderProperties headerProperties, PointUV center, double radius, PointUV textPoint, AngleUV dimensionLineAngle)
		{
			CircularDimensionUV cd = new CircularDimensionUV(dimStyle, measurementAnnotation, headerProperties);
			cd.modifyDimension(center, radius, textPoint, dimensionLineAngle);
			return cd;
		}
		
		/// <summary>
		/// The producer is bound and option 3 is set before the geometry is written, so the
		/// annotation already has the radial format requested by setDiametricOption. A null
		/// producer gives a radial dimension with no arc.
		/// </summary>
		public static CircularDimensionUV newRadialDimension(DimensionStyle dimStyle, DimensionAnnotation measurementAnnotation, EntityHeaderProperties headerProperties, PointUV center, double radius, PointUV textPoint, IPlanarFigureProducer arcProducer)
		{
			CircularDimensionUV cd = new CircularDimensionUV(dimStyle, measurementAnnotation, headerProperties);
			cd.setArcProducer(arcProducer);
			cd.setDiametricOption(3);
			cd.modifyDimension(center, radius, textPoint);
			return cd;
		}
		
		/// <summary>
		/// Keeps the current direction from the center to the text and changes only its distance.
		/// Example: text offset at 30°, alignment point 7 units from the clipped center, so the
		/// text moves to 7 units along 30°.
		/// </summary>
		public override void  alignTextPointThroughPoint(PointUV alignmentPoint)
		{
			CircularDimensionUV self = this;
			double length = alignmentPoint.distance(self.getClippedCenterPoint());
			setTextPoint(self.getClippedCenterPoint().getRadialPoint(self.getTextOffsetAngle(), length));
		}
		
		/// <summary>
		/// False only when an arc producer is bound but the visitor yields no circular arc from it;
		/// with no producer the result is true.
		/// </summary>
		public virtual bool canBeRadialOrDiametric()
		{
			return !(arcProducer != null && arcVisitor.getArc() == null);
		}
		
		public override DimensionUV copy()
		{
			// A copy is a transform by the identity, with the dimension's own style and unit
			// options.
			return copyTransform(TransformUV.IDENTITY_TRANSFORM, getDimensionStyle(), getMeasurementAnnotation().getUnitOptions());
		}
		
		/// <summary>
		/// Builds a fresh dimension of the resolved kind through the factory methods. Center and
		/// text point pass through the transform, a new annotation is made from the target style,
		/// and a dual annotation is added when the style asks for one.
		/// </summary>
		public override DimensionUV copyTransform(TransformUV transform, DimensionStyle targetDimStyle, UnitOptions unitOptions)
		{
			CircularDimensionUV self = this;
			
			DimensionStyle dimStyle = null;
			// A style without an id is copied into a new style object, so later writes to the
			// copy's style do not reach targetDimStyle.
			if (targetDimStyle.getId() == null)
			{
				dimStyle = new DimensionStyle(null, null);
				dimStyle.setEqualTo(targetDimStyle);
			}
			else
			{
				dimStyle = targetDimStyle;
			}
			
			PointUV newCenter = transform.transform(self.getClippedCenterPoint());
			
			// The radius is carried over as is; only points pass through the transform.
			double newRadius = radiusHolder.getValue();

			PointUV newTextPoint = transform.transform(getTextPoint());
			int diaOption;
			// A nonzero style option overrides the local option, as in getDiametricOption, but
			// this time it is read from the target style.
			if (dimStyle.diametricDimensionOption == 0) {
				diaOption = localDiametricOption;
			} else {
				diaOption = dimStyle.diametricDimensionOption;
			}
			MeasurementFormat mf = getMeasurementAnnotation().getPrimaryMeasurement().getFormat().exactCopy();
			// The measurement starts at 0.0 with an exact copy of the current primary format, and
			// the flag (diaOption == 3) makes the style update treat it as radial.
			Measurement measurement = new Measurement(0.0, mf);
			DimensionAnnotation.updateForModifiedDimensionStyle(measurement, 1, null, (diaOption == 3), dimStyle, false);
			DimensionAnnotation newAnnotation = new DimensionAnnotation(dimStyle, unitOptions, getHeaderProperties().copy(), measurement, new TextBundle(dimStyle.dimTextFont));
			
			DimensionUV newCircularDimension;
			switch (diaOption)
			{
				
				case 3:  // radial
					// Producers that are not block primitives are dropped, so the radial copy then
					// has no bound arc.
					IPlanarFigureProducer affectedArcProducer = null;
					// A block-primitive arc producer is copied through the same transform, and the
					// radial copy is bound to that transformed producer.
					if (arcProducer is IBlockPrimitive) {
						IBlockPrimitive blockPrimitive = (IBlockPrimitive) arcProducer;
						affectedArcProducer = blockPrimitive.getTransformedCopy(transform);
					}
					
					newCircularDimension = newRadialDimension(dimStyle, newAnnotation, getHeaderProperties().copy(), newCenter, newRadius, newTextPoint, affectedArcProducer);
					break;

				case 2:  // linear diametric
		
					// The cached angle is passed on without applying the transform to it.
					newCircularDimension = newLinearDiametricDimension(dimStyle, newAnnotation, getHeaderProperties().copy(), newCenter, newRadius, newTextPoint, dimensionLineAngle);
					break;
				
				default:
					newCircularDimension = newCircularDiametricDimension(dimStyle, newAnnotation, getHeaderProperties().copy(), newCenter, newRadius, newTextPoint);
					break;
				
			}

			// The dual annotation is created after the dimension because
			// createDualDimensionAnnotation takes the new dimension as an argument.
			if (dimStyle.showDualDimensions)
			{
				DimensionAnnotation dualAnnotation = null;
				dualAnnotation = newAnnotation.createDualDimensionAnnotation(newAnnotation.getUnitOptions(), newCircularDimension);
				newCircularDimension.setDualAnnotation(dualAnnotation);
				dualAnnotation.updateForModifiedDimensionStyle(newCircularDimension);
			}
			return newCircularDimension;
		}
		
		public override void  dump()
		{
			java.lang.System.@out.println("CircularDimensionUV.dump()");
			java.lang.System.@out.println("==========================");
			java.lang.System.@out.println(new java.lang.StringBuffer().append("      isRadial = ").append(isRadial()).ToString());
			java.lang.System.@out.println(new java.lang.StringBuffer().append("      getRadius()                   = ").append(getRadius()).ToString());
			java.lang.System.@out.println(new java.lang.StringBuffer().append("      getCenterHolder().getPoint () = ").append(getCenterHolder().getPoint()).ToString());
			java.lang.System.@out.println(new java.lang.StringBuffer().append("      arcProducer = ").append(arcProducer).ToString());
		}
		
		/// <summary>
		/// A circular dimension exposes no axis holders, only the center point holder and the
		/// radius value holder.
		/// </summary>
		public override com.fenvovio.jgl.Sequence getAxisHolders()
		{
			return new com.fenvovio.jgl.Array();
		}

		public virtual IPointHolderUV getCenterHolder()
		{
			return this.centerHolder;
		}
		
		
		/// <summary>
		/// Returns the field without recomputing it; for non-linear kinds it holds whatever the
		/// last getDimensionLineAngle call stored.
		/// </summary>
		public virtual AngleUV getCachedDimensionLineAngle()
		{
			return this.dimensionLineAngle;
		}
		
		/// <summary>
		/// The style option wins when nonzero. Example: style 0 and local 3 give 3 (radial); style
		/// 2 and local 3 give 2.
		/// </summary>
		public virtual int getDiametricOption()
		{
			int option = this.getDimensionStyle().diametricDimensionOption;
			int ops;
			if (option != 0)
				ops = option;
			else
				ops = this.localDiametricOption;
			return ops;
		}
		
		/// <summary>
		/// The list holds the radius holder when one is set, and is empty otherwise.
		/// </summary>
		public override com.fenvovio.jgl.Sequence getDoubleValueHolders()
		{
			Sequence holders = new com.fenvovio.jgl.Array();
			if (radiusHolder != null)
			{
				holders.add(radiusHolder);
				return holders;
			}

			else
				return holders;
		}

		/// <summary>
		/// For linear diametric the stored angle is returned unchanged. Otherwise the angle from
		/// the clipped center to the dimension line point is computed and written back to the
		/// field, so calling this method changes what later readers of dimensionLineAngle see.
		/// </summary>
		public virtual AngleUV getDimensionLineAngle(double paperSpaceScale)
		{
			CircularDimensionUV self = this;
			AngleUV dla;
			if (self.isLinearDiametric())
			{
				dla = dimensionLineAngle;
			}
			else
			{
				var start = self.getClippedCenterPoint();
				dimensionLineAngle = start.findAngle(getDimensionLinePoint(paperSpaceScale));
				dla = dimensionLineAngle;
			}
			return dla;
		}
		
		public virtual void  setDimensionLineAngleForLinearDiametricDimension(AngleUV dimensionLineAngle)
		{
			// Setting the angle this way also switches the option to 2 (linear diametric).
			setDimensionLineAngleForLinearDiametricDimension(dimensionLineAngle, true);
		}
		
		public virtual void  setDimensionLineAngleForLinearDiametricDimension(AngleUV dimensionLineAngle, bool setDiametricOption)
		{
			this.dimensionLineAngle = dimensionLineAngle;
			if (setDiametricOption)
				this.setDiametricOption(2);
		}
		
		public virtual void  setLinearDiametric(bool isLinearDiametric)
		{
			// The current computed angle is captured before the switch, because once the option is
			// 2 getDimensionLineAngle stops recomputing and returns the field.
			if (isLinearDiametric && !this.isLinearDiametric())
			{
				dimensionLineAngle = getDimensionLineAngle(getPaperSpaceScale());
			}
			setDiametricOption(isLinearDiametric ? 2 : 1);
		}
		
		/// <summary>
		/// Gives the point where the dimension line meets the text side. With the text inside the
		/// circle it is the offset text point. Outside the circle, the annotation placement picks
		/// the rule.
		/// </summary>
		public virtual PointUV getDimensionLinePoint(double paperSpaceScale)
		{
			CircularDimensionUV self = this;
			var ep = self.getShoulderEndPoint();
			int ant = this.getAnnotationPlacement();
			if (!self.isTextOustideCircle()) // textPoint is inside the circle
			{
				return self.getOffsetTextPoint();
			}

			{
				double verticalOffset = 0.0;
				switch (ant)
				{
					// Placement 1 takes the line-break point, at the center-to-text angle, that
					// lies closest to the clipped center.
					case 1: 
						PointUV cp = self.getClippedCenterPoint();
						return cp.getClosestPoint(getLineBreaks(cp.findAngle(getTextPoint())));
					
					// Placement 2 steps from the offset text point away from the center by half
					// the gapped text box width. Example: box width 4 puts the point 2 units
					// beyond the offset text point along the center-to-text direction.
					case 2: 
						PointUV op = self.getOffsetTextPoint();
						VectorUV direction = new VectorUV(self.getClippedCenterPoint(), op).normalize();
						return op.offset(direction.scale(getGappedTextBox().getWidth() / 2.0));
					
				}
				// Other placements step one scaled shoulder length toward the center side. verticalOffset is
				// always 0 here.
				switch (self.getTextOffsetAngle().getQuadrant())
				{
					// Example: shoulder length 3, paper space scale 0.5 and shoulder end u of 10
					// give u 8.5 for quadrants 1 and 4, and u 11.5 for the others.
					case 1: 
					case 4: 						
						return new PointUV(ep.u - getShoulderLength() * paperSpaceScale, ep.v - verticalOffset);
				}
				return new PointUV(ep.u + getShoulderLength() * paperSpaceScale, ep.v - verticalOffset);
			}
		}
		
		public virtual IPlanarFigureProducer getArcProducer()
		{
			return this.arcProducer;
		}
		
		public override com.fenvovio.jgl.Sequence getPointHolders()
		{
			Sequence holders = new com.fenvovio.jgl.Array();
			if (centerHolder != null) holders.add(centerHolder);
			return holders;
		}
		
		public override ExtentUV getExtents()
		{
			return getExtents(true);
		}
		
		/// <summary>
		/// The extents cover the text point plus, in some cases, the center. A clipped-away center
		/// gives empty extents, because getClippedPoint is used here directly rather than
		/// getClippedCenterPoint.
		/// </summary>
		public override ExtentUV getExtents(bool includeReferenceGeometry)
		{
			PointUV c = getClippedPoint(centerHolder.getPoint());
			if (c == null)
			{
				return ExtentUV.EMPTY_UV;
			}
			PointUV textPoint = getTextPoint();
			Sequence points = new com.fenvovio.jgl.Array();
			points.add(textPoint);
			// A radial dimension includes the center only when the text lies within the radius and
			// the second dimension line is shown, regardless of includeReferenceGeometry. Example:
			// radius 5 and text 3 away from the center include the center; text 6 away does not.
			if (isRadial())
			{
				double radius = getRadius();
				if (c.distance(textPoint) <= radius && !getSuppressSecondDimensionLine())
				{
					points.add(c);
				}
			}
			else if (includeReferenceGeometry)
			{
				points.add(c);
			}
			return ExtentUV.fromPoints(points);
		}
		
		public virtual double getRadius()
		{
			return radiusHolder.getValue();
		}
		
		public virtual IDoubleValueHolder getRadiusHolder()
		{
			return this.radiusHolder;
		}
		
		/// <summary>
		/// Placements 0 and 3 keep the text horizontal; the others follow the cached dimension line
		/// angle, turned to a readable direction by getViewableAngle.
		/// </summary>
		public override AngleUV getTextOrientationAngle()
		{
			int ant = this.getAnnotationPlacement();
			switch (ant)
			{
				
				case 0: 
				case 3: 
					return AngleUV.ZERO;
				
				default: 
					return getViewableAngle(dimensionLineAngle);
				
			}
		}
		
		public virtual PointUV getTextOffset()
		{
			return this.textOffset;
		}
		
		/// <summary>
		/// Recomputed on each call. Example: center (2,3) and offset (3,4) give (5,7).
		/// </summary>
		public override PointUV getTextPoint()
		{
			return getCenterHolder().getPoint().add(textOffset);
		}
		
		public virtual bool isLinearDiametric()
		{
			return (getDiametricOption() == 2);
		}
		
		public virtual bool isRadial()
		{
			bool isRadial = (getDiametricOption() == 3);
			
			return isRadial;
		}
		
		/// <summary>
		/// Tells whether the given clipper set would remove the dimension.
		/// </summary>
		public override bool isRemovedByClipping(com.fenvovio.jgl.Sequence clipperSet, double paperSpaceScale)
		{
			CircularDimensionUV self = this;
			bool isRemoved = false;
			var originalClipperSet = this.getClipperSet();
			// The clipper set is swapped in only for this test, since getClippedPoint reads it,
			// and the original is put back before returning.
			setClipperSet(clipperSet);
			if (self.isLinearDiametric())
			{
				if ((getClippedPoint(self.getStartPoint()) == null || getClippedPoint(self.getEndPoint()) == null))
				{
					isRemoved = true;
				}
			}
			else
			{
				// This call also rewrites the cached angle, computed under the temporary clipper
				// set.
				AngleUV dimensionLineAngle = getDimensionLineAngle(paperSpaceScale);
				PointUV start = centerHolder.getPoint().getRadialPoint(dimensionLineAngle, getRadius());
				PointUV end = centerHolder.getPoint().getRadialPoint(dimensionLineAngle, - getRadius());
				CircularArcUV arc = arcVisitor.getArc();
				// Without a bound arc, the dimension is removed only when both ends of the
				// diameter are clipped away.
				if (arc == null && (getClippedPoint(start) == null) && (getClippedPoint(end) == null))
				{
					isRemoved = true;
				}
				else if (arc != null)
				{
					// With an arc, either end that falls in domain 0 of the arc and is also
					// clipped is enough to remove the dimension.
					DomainFinder df = new DomainFinder();
					int domainStart = df.getDomain(arc, start);
					int domainEnd = df.getDomain(arc, end);
					if (domainStart == 0 && getClippedPoint(start) == null)
					{
						isRemoved = true;
					}
					if (domainEnd == 0 && getClippedPoint(end) == null)
					{
						isRemoved = true;
					}
				}
			}
			setClipperSet(originalClipperSet);
			return isRemoved;
		}
		
		// is textPoint outside of circle with Radius
		public virtual bool isTextOustideCircle()
		{
			// Text exactly on the circle counts as inside. Example: radius 5 with offset (3,4),
			// whose length is 5, gives false; offset (6,0) gives true.
			return (getRadius() < textOffset.getLength());
		}
		
		/// <summary>
		/// The source's arc producer must have a counterpart in primitiveMap. If it does not, false
		/// is returned before the base class maps anything else.
		/// </summary>
		public override bool mapMembersForClone(DimensionUV sourceDimensionUV, com.fenvovio.jgl.HashMap parameterMap, com.fenvovio.jgl.HashMap primitiveMap, com.fenvovio.jgl.HashMap constraintMap)
		{
			
			CircularDimensionUV source = (CircularDimensionUV) sourceDimensionUV;
			IPlanarFigureProducer sourceArcProducer = source.arcProducer;
			if (sourceArcProducer != null)
			{
				IPlanarFigureProducer targetArcProducer = (IPlanarFigureProducer) primitiveMap.get(sourceArcProducer);
				if (targetArcProducer == null)
					return false;
				setArcProducer(targetArcProducer);
			}
			return base.mapMembersForClone(sourceDimensionUV, parameterMap, primitiveMap, constraintMap);
		}
		
		public virtual void  modifyDimension(PointUV center, double radius, PointUV textPoint)
		{
			modifyDimension(center, radius, textPoint, null);
		}
		
		public virtual void  modifyDimension(PointUV center, double radius, PointUV textPoint, AngleUV dimensionLineAngle)
		{
			// The center is set before the text point, because setTextPoint measures the offset
			// from the current center.
			centerHolder.setPoint(center);
			radiusHolder.setValue(radius);
			setTextPoint(textPoint);
			// A non-null angle also switches the option to 2; a null angle leaves the option as it
			// is.
			if (dimensionLineAngle != null)
				setDimensionLineAngleForLinearDiametricDimension(dimensionLineAngle);
		}
		
		public virtual void  setCenterHolder(OwnedPointHolderUV centerHolder)
		{
			this.centerHolder = centerHolder;
			centerHolder.setOwner(this);
		}
		
		/// <summary>
		/// With no style id, the target is written into both the style object and the local field.
		/// With a style id, the local field takes the target only when the style option is 0, and
		/// otherwise copies the style option. The format follows the target either way. Example:
		/// style id set, style option 2, target 3 leaves the local value at 2, and the annotation
		/// gets the radial format.
		/// </summary>
		public virtual void  setDiametricOption(int targetDiametricOption)
		{
			int diameterOption = this.getDimensionStyle().diametricDimensionOption;
			if (this.getDimensionStyleId() == null)
			{
				this.getDimensionStyle().diametricDimensionOption = targetDiametricOption;
				this.localDiametricOption = targetDiametricOption;
			}
			else // standard dimension style
			{
				if (diameterOption == 0)
					this.localDiametricOption = targetDiametricOption;
				else
					this.localDiametricOption = diameterOption;
			}
			if (targetDiametricOption == 3)
				this.getMeasurementAnnotation().ensureRadialFormat();
			else
				this.getMeasurementAnnotation().ensureDiametricFormat();
			this.resetCachedData();
		}
		
		/// <summary>
		/// Copies a nonzero style option into the local field, then matches the annotation format
		/// to the local value. A zero style option leaves the local value unchanged.
		/// </summary>
		public virtual void  synchronizeLocalDiametricOption()
		{
			int diameterOption = this.getDimensionStyle().diametricDimensionOption;
			if (diameterOption != 0)
				this.localDiametricOption = diameterOption;
			if (localDiametricOption == 3)
				this.getMeasurementAnnotation().ensureRadialFormat();
			else
				this.getMeasurementAnnotation().ensureDiametricFormat();
			this.resetCachedData();
		}
		
		/// <summary>
		/// After the base update, a nonzero style option is copied into the local field; the
		/// annotation format is not touched here.
		/// </summary>
		public override void  updateForModifiedDimensionStyle()
		{
			base.updateForModifiedDimensionStyle();
			int diameterOption = this.getDimensionStyle().diametricDimensionOption;
			if (diameterOption != 0)
				this.localDiametricOption = diameterOption;
		}
		
		/// <summary>
		/// Writes the local value directly and ignoring the style, then matches the format to it.
		/// getDiametricOption still reports the style value when that is nonzero.
		/// </summary>
		public virtual void  resetLocalDiametricOption(int targetLocalDiametricOption)
		{
			this.localDiametricOption = targetLocalDiametricOption;
			if (this.localDiametricOption == 3)
				this.getMeasurementAnnotation().ensureRadialFormat();
			else
				this.getMeasurementAnnotation().ensureDiametricFormat();
			resetCachedData();
		}
		
		public virtual void  setArcProducer(IPlanarFigureProducer blockPrimitive)
		{
			this.arcProducer = blockPrimitive;
		}
		
		public virtual void  setRadial()
		{
			setDiametricOption(3);
		}
		
		/// <summary>
		/// setDiametricOption(3) already asks for the radial format; the second request is made
		/// only when canBeRadialOrDiametric holds.
		/// </summary>
		public virtual void  setDisplayDiametricDimensionAsRadial()
		{
			setDiametricOption(3);
			if (canBeRadialOrDiametric())
			{
				getMeasurementAnnotation().ensureRadialFormat();
			}
		}
		
		/// <summary>
		/// A plain write, with no format change or cache reset.
		/// </summary>
		public virtual void  setLocalDiametricOption(int targetVal)
		{
			localDiametricOption = targetVal;
		}
		
		public virtual int getLocalDiametricOption()
		{
			return this.localDiametricOption;
		}
		
		public virtual void  setRadiusHolder(OwnedDoubleValueHolder radiusHolder)
		{
			this.radiusHolder = radiusHolder;
			radiusHolder.setOwner(this);
		}
		
		public virtual void  setTextOffset(PointUV textOffset)
		{
			this.textOffset = textOffset;
		}
		
		/// <summary>
		/// Stored relative to the current center, so the center has to be set first. Example:
		/// center (2,3) and text (5,7) store offset (3,4).
		/// </summary>
		public override void  setTextPoint(PointUV textPoint)
		{
			textOffset = textPoint.subtract(centerHolder.getPoint());
		}
		
		[JavaFlags(0)]
		public virtual void  setArcVisitor(ArcVisitor arcVisitor)
		{
			this.arcVisitor = arcVisitor;
		}
		
		[JavaFlags(4)]
		public override double calculateMeasurement()
		{
			
			// Example: radius 2.5 measures 2.5 when radial and 5.0 otherwise.
			double radius = radiusHolder.getValue();
			return isRadial() ? radius : radius * 2.0;
		}
		
		[JavaFlags(4)]
		public override FigureUV generateFigure(com.fenvovio.jgl.Sequence clipperSet, bool checkForValidFigure)
		{
			CircularDimensionUV self = this;
			
			// The clipper set is stored first because getClippedCenterPoint and the figure
			// builders read it through getClippedPoint.
			setClipperSet(clipperSet);
			PointUV clippedCenter = self.getClippedCenterPoint();
			if (clippedCenter == null)
			{
				return new CompositeFigureUV();
			}
			else
			{
				return self.generateFigure(checkForValidFigure);
			}
		}
		
		/// <summary>
		/// Returns the arrowheads cached by the last figure build, so generateFigure has to run
		/// first. A head that is not filled, or whose dimension line is suppressed, gives null. A
		/// radial dimension returns a single entry.
		/// </summary>
		[JavaFlags(4)]
		public override FigureUV[] generateArrowHeadFigures(com.fenvovio.jgl.Sequence clipperSet)
		{
			return isRadial() 
					? new FigureUV[]{
						(!getFirstArrowHead().isFilled() || getSuppressFirstDimensionLine()) ? null : firstArrowheadFigure} 
					: new FigureUV[]{
						(!getFirstArrowHead().isFilled() || getSuppressFirstDimensionLine()) ? null : firstArrowheadFigure, 
						(!getSecondArrowHead().isFilled() || getSuppressSecondDimensionLine()) ? null : secondArrowheadFigure};
		}
		
		/// <summary>
		/// Option 3 is radial, option 2 is linear diametric, and every other value, 0 and 1
		/// included, is circular diametric.
		/// </summary>
		private FigureUV generateFigure(bool checkForValidFigure)
		{
			return isRadial()
				       ? generateRadialFigure(getPaperSpaceScale(), checkForValidFigure)
				       : isLinearDiametric()
					         ? generateLinearDiametricFigure(getPaperSpaceScale())
					         : generateCircularDiametricFigure(getPaperSpaceScale());
		}
		
		/// <summary>
		/// Falls back to the unclipped center when clipping removes it.
		/// </summary>
		private PointUV getClippedCenterPoint()
		{
			PointUV clippedCenterPoint = getClippedPoint(centerHolder.getPoint());
			return (clippedCenterPoint == null) ? centerHolder.getPoint() : clippedCenterPoint;
		}
		
		/// <summary>
		/// Moves the text point sideways by calculateTextOffset, along the text orientation minus
		/// 90°; a zero offset returns the text point itself.
		/// </summary>
		private PointUV getOffsetTextPoint()
		{
			double offset = calculateTextOffset();
			return offset == 0 ? getTextPoint() : getTextPoint().getRadialPoint(getTextOrientationAngle().subtract(AngleUV.HALF_PI), offset);
		}
		
		/// <summary>
		/// An axis through the offset text point at the cached angle. Linear figures project the
		/// diameter ends onto it.
		/// </summary>
		[JavaFlags(4)]
		public virtual AxisUV getDimensionLineAxis()
		{
			CircularDimensionUV self = this;
			PointUV axisCenter = self.getOffsetTextPoint();
			return new AxisUV(axisCenter, dimensionLineAngle);
		}
		
		/// <summary>
		/// For placements 0 and 3 only, picks an axis one scaled shoulder length to the left of the
		/// text breaks or to the right of them, and records the shoulder end points for the chosen
		/// side. Other placements get the axis through the text, and the shoulder points are left
		/// as they are.
		/// </summary>
		private AxisUV getShiftedDimensionAxis()
		{
			CircularDimensionUV self = this;
			int ant = this.getAnnotationPlacement();
			if (ant == 0 || ant == 3)
			{
				Sequence brLines = this.getLineBreaks(AngleUV.ZERO);
			
				PointUV spot1 = this.getTextPoint(), spot2 = this.getTextPoint(), s1 = spot1, s2 = spot2;
				// The break points are ordered by u, so spot1 is the left break. With fewer than
				// two breaks both spots stay on the text point.
				if (brLines != null && brLines.size() > 1)
				{
					PointUV b1 = (PointUV) brLines.at(0); PointUV b2 = (PointUV) brLines.at(1);
					if (b1.u - b2.u > 0)
					{
						PointUV temp = b2; b2 = b1; b1 = temp;
					}
					spot1 = b1; spot2 = b2;
				}
				
				// Example: shoulder length 2 and paper space scale 0.5 put p3 one unit left of
				// spot1 and p4 one unit right of spot2.
				double shoulder = this.getShoulderLength() * this.getPaperSpaceScale();
				
				PointUV p3 = spot1.offset(- shoulder, 0.0);
				PointUV p4 = spot2.offset(shoulder, 0.0);
				
				AxisUV changeAxis = new AxisUV(p3, this.dimensionLineAngle);
				AxisUV changeAxis1 = new AxisUV(p4, this.dimensionLineAngle);
				
				// The diameter start point is projected onto both candidate axes; only np, on the
				// left axis, feeds the side choice below.
				PointUV np = changeAxis.getPointProjection(self.getStartPoint()); PointUV np1 = changeAxis1.getPointProjection(self.getStartPoint());
				
				double rotation = this.dimensionLineAngle.getRadians();
				
				// A horizontal dimension line keeps the axis through the text. The shoulder
				// collapses to a single point at spot2 when the text lies on the line from np to
				// spot1, and at spot1 otherwise.
				if (Math.Abs(Math.Sin(rotation)) < 1e-06)
				{
					LineUV line = new LineUV(np, spot1);
					if (s1.isOnLine(line))
						self.setShoulderEndPoints(new PointUV(spot2), new PointUV(spot2));
					else
						self.setShoulderEndPoints(new PointUV(spot1), new PointUV(spot1));
					return getDimensionLineAxis();
				}
				else
				{
					double d1 = spot1.distance(p3);
					double d2 = p3.distance(np);
					double dx = spot1.distance(np);
					// Law of cosines for the angle at p3 between the directions to spot1 and to
					// np. Example: p3 (0,0), spot1 (1,0) and np (-1,1) give d1 1, d2 √2 and dx √5,
					// so cos is -2/2.83 ≈ -0.71, about 135°, and the left axis is chosen.
					double ang = Math.Acos((d2 * d2 + d1 * d1 - dx * dx) / (2.0 * d2 * d1));
				
					// At a right angle, or with a vertical dimension line, the side is decided by
					// whether p3 lies on the line from the start point's projection onto the p3-p4
					// line to the text point.
					if (Math.Abs(ang - Math.PI/2) < 1e-06 || Math.Abs(Math.Cos(rotation)) < 1e-06)
					{
						
						LineUV t = new LineUV(p3, p4); AxisUV temp = t.asAxis();
						PointUV op = temp.getPointProjection(self.getStartPoint());
						t = new LineUV(op, s1);
						if (p3.isOnLine(t))
							{
								self.setShoulderEndPoints(p3, spot1);
								return changeAxis;
							}
						else
							{
								self.setShoulderEndPoints(p4, spot2);
								return changeAxis1;
							}
					}
					else if ((ang - Math.PI/2) > 0)
					{
						self.setShoulderEndPoints(p3, spot1);
						return changeAxis;
					}
					else
					{
						self.setShoulderEndPoints(p4, spot2);
						return changeAxis1;
					}
				}
			}
			// Placements other than 0 and 3 fall through to here with the shoulder points
			// unchanged.
			return self.getDimensionLineAxis();
		}
		
		/// <summary>
		/// Diameter ends lie at ±radius along the cached angle from the unclipped center. Example:
		/// center (0,0), radius 2 and angle 0 give (2,0) and (-2,0).
		/// </summary>
		private PointUV getStartPoint()
		{
			return centerHolder.getPoint().getRadialPoint(dimensionLineAngle, getRadius());
		}

		private PointUV getEndPoint()
		{
			return centerHolder.getPoint().getRadialPoint(dimensionLineAngle, - getRadius());
		}
		
		/// <summary>
		/// Projects both diameter ends onto the axis through the text. It draws witness lines from
		/// the real ends to the projections and puts opposed arrowheads on the projections. The
		/// dimension line placement pl and the domain td of the text along the diameter choose
		/// where each dimension-line piece starts and ends.
		/// </summary>
		private FigureUV generateLinearDiametricFigure(double paperSpaceScale)
		{
			CircularDimensionUV self = this;
			double r = getRadius();
			PointUV clippedCenter = self.getClippedCenterPoint();
			PointUV center = clippedCenter.getRadialPoint(dimensionLineAngle, - r);
			PointUV start = getClippedPoint(self.getStartPoint());
			PointUV end = getClippedPoint(self.getEndPoint());
			// If either end of the diameter is clipped away, the result is an empty composite.
			if (start == null || end == null)
			{
				return new CompositeFigureUV();
			}
			else
			{
				
				double endpointOffset = getFirstArrowHead().getEndpointOffsetLength(paperSpaceScale);
				int ant = getAnnotationPlacement();
				bool isTextAligned = (ant != 0 && ant != 3);
				double dimLineOvershoot = (getDimLineOvershoot() * paperSpaceScale);
				// The overshoot is at least endpointOffset times expandScale. Example: overshoot
				// 0.1 at scale 1, endpointOffset 0.2 and expandScale 1.5 give 0.3.
				dimLineOvershoot = dimLineOvershoot > endpointOffset ? dimLineOvershoot : endpointOffset * expandScale;
				AxisUV daxis = getDimensionLineAxis();
				PointUV proend = daxis.getPointProjection(end);
				PointUV prostart = daxis.getPointProjection(start);
				LineUV shoulderLine = null;
				bool isTextDrawnAsDivertedLine = false;
				
				// Shoulder points from an earlier build are cleared; only the
				// getShiftedDimensionAxis calls in the td 1 and td 2 branches set them again.
				self.setShoulderEndPoints(null, null);
				
				// The projected diameter must be longer than two arrow offsets times expandScale.
				// Example: endpointOffset 0.2 and expandScale 1.5 need more than 0.6.
				if (prostart.distance(proend) > endpointOffset * 2.0 * expandScale)
				{
					isTextDrawnAsDivertedLine = true;
				}
				
				DomainFinder finder = new DomainFinder();
				LineUV diamLine = new LineUV(prostart, proend);
				// The text is projected onto the diameter. Domains 1 and 2 move the axis to a
				// shoulder through getShiftedDimensionAxis, and any other domain keeps the axis
				// through the text.
				PointUV np = diamLine.getProjection(getTextPoint());
				int td = finder.getDomain(diamLine, np);
				Sequence lines = getLineBreaks(dimensionLineAngle);
				
				// With no break points, the projected text point becomes the only candidate for
				// getClosestPoint.
				if (lines == null || lines.isEmpty())
				{
					lines = new com.fenvovio.jgl.Array(new PointUV[]{np});
				}
				
				int pl = this.getDimLinePlacement();
				AngleUV rotation;
				PointUV headStart, headStartEdge, headEnd, headEndEdge;
				LineUV testLine;
				switch (pl)
				{
					case 2:
						// Placement 2 points the rotation from the end toward the start.
						rotation = proend.findAngle(prostart);
						headStart = prostart.getRadialPoint(rotation, endpointOffset);
						headEnd = proend.getRadialPoint(rotation, - endpointOffset);
						switch (td)
						{
							case 1:
								// The shifted axis changes the projections, so the arrow ends are
								// recomputed from them.
								daxis = self.getShiftedDimensionAxis();
								proend = daxis.getPointProjection(end);
								prostart = daxis.getPointProjection(start);
								headStart = prostart.getRadialPoint(rotation, endpointOffset);
								headEnd = proend.getRadialPoint(rotation, - endpointOffset);
								// The first piece runs to the shoulder start when one was
								// recorded, and otherwise to the nearest break point.
								headStartEdge = shoulderStartPoint == null ? headStart.getClosestPoint(lines) : shoulderStartPoint;
								headEndEdge = proend.getRadialPoint(rotation, - dimLineOvershoot);
								if (shoulderStartPoint != null && shoulderEndPoint != null)
									shoulderLine = new LineUV(shoulderStartPoint, shoulderEndPoint);
								break;

							case 2:
								daxis = self.getShiftedDimensionAxis();
								proend = daxis.getPointProjection(end);
								prostart = daxis.getPointProjection(start);
								headStart = prostart.getRadialPoint(rotation, endpointOffset);
								headEnd = proend.getRadialPoint(rotation, - endpointOffset);
								headStartEdge = prostart.getRadialPoint(rotation, dimLineOvershoot);
								headEndEdge = shoulderStartPoint == null ? headEnd.getClosestPoint(lines) : shoulderStartPoint;
								if (shoulderStartPoint != null && shoulderEndPoint != null)
									shoulderLine = new LineUV(shoulderStartPoint, shoulderEndPoint);
								break;

							default:
								headStartEdge = prostart.getRadialPoint(rotation, dimLineOvershoot);
								headEndEdge = proend.getRadialPoint(rotation, - dimLineOvershoot);
								break;
						}
						break;

					case 1:
						// Placements 1 and the default point the rotation from the start toward
						// the end, opposite to placement 2.
						rotation = prostart.findAngle(proend);
						headStart = prostart.getRadialPoint(rotation, endpointOffset);
						headEnd = proend.getRadialPoint(rotation, - endpointOffset);
						switch (td)
						{
							case 1:
								daxis = self.getShiftedDimensionAxis();
								proend = daxis.getPointProjection(end);
								prostart = daxis.getPointProjection(start);
								headStart = prostart;
								headStartEdge = shoulderStartPoint == null ? headStart.getClosestPoint(lines) : shoulderStartPoint;
								headEndEdge = prostart.getRadialPoint(rotation, endpointOffset);
								headEnd = proend.getRadialPoint(rotation, - endpointOffset);
								if (shoulderStartPoint != null && shoulderEndPoint != null)
									shoulderLine = new LineUV(shoulderStartPoint, shoulderEndPoint);
								break;

							case 2:
								daxis = self.getShiftedDimensionAxis();
								proend = daxis.getPointProjection(end);
								prostart = daxis.getPointProjection(start);
								headStartEdge = proend.getRadialPoint(rotation, - endpointOffset);
								headStart = prostart.getRadialPoint(rotation, endpointOffset);
								headEndEdge = shoulderStartPoint == null ? headEnd.getClosestPoint(lines) : shoulderStartPoint;
								if (shoulderStartPoint != null && shoulderEndPoint != null)
									shoulderLine = new LineUV(shoulderStartPoint, shoulderEndPoint);
								break;

							default:
								headStart = prostart.getRadialPoint(rotation, endpointOffset);
								headStartEdge = headStart.getClosestPoint(lines);
								// A test segment runs behind headStart for endpointOffset plus the
								// text height. A nearest break in domain 0 of that segment makes
								// the piece shrink to headStart alone.
								testLine = new LineUV(prostart.getRadialPoint(rotation, - (endpointOffset + getGappedTextBox().getHeight())), headStart);
								if (finder.getDomain(testLine, headStartEdge) == 0)
									headStartEdge = headStart;

								headEnd = proend.getRadialPoint(rotation, - endpointOffset);
								headEndEdge = headEnd.getClosestPoint(lines);
								testLine = new LineUV(proend.getRadialPoint(rotation, endpointOffset + getGappedTextBox().getHeight()), headEnd);
								if (finder.getDomain(testLine, headEndEdge) == 0)
									headEndEdge = headEnd;
								break;
						}
						break;
					
					default:
						// Only when isTextDrawnAsDivertedLine says there is room are the pieces
						// split around the text like placement 1.
						rotation = prostart.findAngle(proend);
						if(isTextDrawnAsDivertedLine)
						{
							headStart = prostart.getRadialPoint(rotation, endpointOffset);
							headEnd = proend.getRadialPoint(rotation, - endpointOffset);
							switch (td)
							{
								case 1:
									daxis = self.getShiftedDimensionAxis();
									prostart = daxis.getPointProjection(start);
									proend = daxis.getPointProjection(end);
									headStart = prostart;
									headStartEdge = shoulderStartPoint == null ? headStart.getClosestPoint(lines) : shoulderStartPoint;
									headEndEdge = prostart.getRadialPoint(rotation, endpointOffset);
									headEnd = proend.getRadialPoint(rotation, - endpointOffset);
									if (shoulderStartPoint != null && shoulderEndPoint != null)
										shoulderLine = new LineUV(shoulderStartPoint, shoulderEndPoint);
									break;
								
								case 2:
									daxis = self.getShiftedDimensionAxis();
									prostart = daxis.getPointProjection(start);
									proend = daxis.getPointProjection(end);
									headStartEdge = proend.getRadialPoint(rotation, - endpointOffset);
									headStart = prostart.getRadialPoint(rotation, endpointOffset);
									headEnd = proend;
									headEndEdge = shoulderStartPoint == null ? headEnd.getClosestPoint(lines) : shoulderStartPoint;
									if (shoulderStartPoint != null && shoulderEndPoint != null)
										shoulderLine = new LineUV(shoulderStartPoint, shoulderEndPoint);
									break;
								
								default:
									headStart = prostart.getRadialPoint(rotation, endpointOffset);
									headStartEdge = headStart.getClosestPoint(lines);
									headEnd = proend.getRadialPoint(rotation, - endpointOffset);
									headEndEdge = headEnd.getClosestPoint(lines);
									testLine = new LineUV(prostart.getRadialPoint(rotation, - (endpointOffset + getGappedTextBox().getHeight())), headStart);
									if (finder.getDomain(testLine, headStartEdge) == 0)
										headStartEdge = headStart; // if we don't need the line generated by cutting, then we take the full line
								
									testLine = new LineUV(proend.getRadialPoint(rotation, endpointOffset + getGappedTextBox().getHeight()), headEnd);
									if (finder.getDomain(testLine, headEndEdge) == 0)
										headEndEdge = headEnd;
									break;
							
							}
						}
						else
						{			
							// Without room, the rotation is reversed, from end to start, as in
							// placement 2.
							rotation = proend.findAngle(prostart);
							headStart = prostart.getRadialPoint(rotation, endpointOffset);
							headEnd = proend.getRadialPoint(rotation, - endpointOffset);
							switch (td)
							{
								
								case 1:
									daxis = self.getShiftedDimensionAxis();
									prostart = daxis.getPointProjection(start);
									proend = daxis.getPointProjection(end);
									headStart = prostart.getRadialPoint(rotation, endpointOffset);
									headStartEdge = shoulderStartPoint == null ? headStart.getClosestPoint(lines) : shoulderStartPoint;
									headEnd = proend.getRadialPoint(rotation, - endpointOffset);
									headEndEdge = proend.getRadialPoint(rotation, - dimLineOvershoot);
									if (shoulderStartPoint != null && shoulderEndPoint != null)
										shoulderLine = new LineUV(shoulderStartPoint, shoulderEndPoint);
									break;
								
								case 2:
									daxis = self.getShiftedDimensionAxis();
									prostart = daxis.getPointProjection(start);
									proend = daxis.getPointProjection(end);
									headStart = prostart.getRadialPoint(rotation, endpointOffset);
									headStartEdge = prostart.getRadialPoint(rotation, dimLineOvershoot);
									headEnd = proend.getRadialPoint(rotation, - endpointOffset);
									headEndEdge = shoulderStartPoint == null ? headEnd.getClosestPoint(lines) : shoulderStartPoint;
									if (shoulderStartPoint != null && shoulderEndPoint != null)
										shoulderLine = new LineUV(shoulderStartPoint, shoulderEndPoint);
									break;
								
								default:
									rotation = proend.findAngle(prostart);
									headStart = prostart.getRadialPoint(rotation, endpointOffset);
									headStartEdge = prostart.getRadialPoint(rotation, dimLineOvershoot);
									headEnd = proend.getRadialPoint(rotation, - endpointOffset);
									headEndEdge = proend.getRadialPoint(rotation, - dimLineOvershoot);
									break;
							
							}
						}
						
						break;
				}

				CompositeFigureUV composite = new CompositeFigureUV();
				// Witness lines join the real diameter ends to their projections on the final
				// axis.
				LineUV witness1 = getWitness(start, prostart);
				LineUV witness2 = getWitness(end, proend);
				// Each arrowhead sits on a projected end; the second is turned by PI so that the
				// two face opposite ways. Both are cached for generateArrowHeadFigures.
				firstArrowheadFigure = getFirstArrowHead().getFigure(prostart, rotation, paperSpaceScale);
				LineUV head1Line = new LineUV(headStart, headStartEdge);
				secondArrowheadFigure = getSecondArrowHead().getFigure(proend, rotation.add(AngleUV.PI), paperSpaceScale);
				LineUV head2Line = new LineUV(headEnd, headEndEdge);
				// Aligned text clears the shoulder points instead of drawing a shoulder.
				if (isTextAligned)
					self.setShoulderEndPoints(null, null);
				else if (shoulderLine != null)
				{
						composite.addFigure(shoulderLine);
				}
				if (!getSuppressFirstExtensionLine())
				{
					composite.addFigure(witness1);
				}
				if (!getSuppressSecondExtensionLine())
				{
					composite.addFigure(witness2);
				}
				if (!getSuppressFirstDimensionLine())
				{
					composite.addFigure(firstArrowheadFigure);
					composite.addFigure(head1Line);
				}
				if (!getSuppressSecondDimensionLine())
				{
					composite.addFigure(secondArrowheadFigure);
					composite.addFigure(head2Line);
				}
				// A line across the text gap, as wide as the gapped box and centered on the box
				// centroid projected onto the axis. It runs along the dimension angle for
				// placement 2 and horizontally for placement 3.
				if (ant == 2 || (ant == 3 && getDiametricOption() != 2))
				{
					RectangleUV gap = getGappedTextBox();
					PointUV diagCenter = getDimensionLineAxis().getPointProjection(gap.getCentroid());
					double gapWidth = gap.getWidth();
					AngleUV rot = ant == 2 ? dimensionLineAngle : AngleUV.ZERO;
					PointUV one = diagCenter.getRadialPoint(rot, gapWidth / 2.0);
					PointUV two = diagCenter.getRadialPoint(rot, - gapWidth / 2.0);
					composite.addFigure(new LineUV(one, two));
				}
				if (isBasicToleranceAnnotation())
				{
					FigureUV figure = getBasicToleranceGuideBox();
					// The guide box is rotated about the text point to the text orientation before
					// it is added.
					TransformUV transform = TransformUV.newRotationAboutPoint(getTextOrientationAngle(), getTextPoint());
					figure.applyTransform(transform);
					composite.addFigure(figure);
				}
				return composite;
			}
		}
		
		/// <summary>
		/// Draws a full diameter through the clipped center at the current dimension line angle,
		/// with arrowheads at both circle crossings. Leader pieces run to the text outside the
		/// circle, or the line is split at the text breaks inside it.
		/// </summary>
		private FigureUV generateCircularDiametricFigure(double paperSpaceScale)
		{
			CircularDimensionUV self = this;
			AngleUV rotation;
			double r = getRadius();
			PointUV clippedCenter = self.getClippedCenterPoint();
			// This call also refreshes the cached angle from the center to the dimension line
			// point.
			AngleUV dimensionLineAngle = getDimensionLineAngle(paperSpaceScale);
			PointUV fromPoint = clippedCenter.getRadialPoint(dimensionLineAngle, r);
			PointUV toPoint = clippedCenter.getRadialPoint(dimensionLineAngle, - r);
			PointUV nearHeadEndPoint, farHeadEndPoint, normalEndPoint, leaderEndPoint;
			double endpointOffset = getFirstArrowHead().getEndpointOffsetLength(paperSpaceScale);
			// Arrows fit inside when the radius exceeds endpointOffset times expandScale. Example:
			// radius 1, offset 0.3 and expandScale 2 give 0.6, so the value is true.
			bool drawCircularArc = r > endpointOffset * expandScale;
			int ant = this.getAnnotationPlacement();
			bool isTextAligned = (ant != 0 && ant != 3);
			bool isTextDrawnAsDivertedLine = (ant == 2 || ant == 3);
			double dimLineOvershoot = (getDimLineOvershoot() * paperSpaceScale);
			dimLineOvershoot = dimLineOvershoot > endpointOffset ? dimLineOvershoot : endpointOffset * expandScale;
			Sequence lines = this.getLineBreaks(dimensionLineAngle);
			// Two copies of the center stand in for missing breaks, so front() and at(1) below
			// both exist.
			if (lines == null || lines.isEmpty())
			{
				lines = new com.fenvovio.jgl.Array(new PointUV[]{clippedCenter, clippedCenter});
			}
			int pl = this.getDimLinePlacement();
			switch (pl)
			{
				// Placement 2 keeps the rotation along the angle, runs past toPoint by the
				// overshoot, and leads either to the dimension line point or past fromPoint by the
				// overshoot.
				case 2:
					rotation = dimensionLineAngle;
					nearHeadEndPoint = fromPoint.getRadialPoint(rotation, endpointOffset);
					normalEndPoint = toPoint.getRadialPoint(rotation, - dimLineOvershoot);
					farHeadEndPoint = toPoint.getRadialPoint(rotation, - endpointOffset);
					if (isTextOustideCircle())
					{
						leaderEndPoint = getDimensionLinePoint(paperSpaceScale);
					}
					else
					{
						leaderEndPoint = fromPoint.getRadialPoint(rotation, dimLineOvershoot);
					}
					break;

				case 1:
					// Placement 1 reverses the rotation by 180°.
					rotation = dimensionLineAngle.subtract(AngleUV.fromDegrees(180.0));
					if (isTextOustideCircle())
					{
						leaderEndPoint = getDimensionLinePoint(paperSpaceScale);
						nearHeadEndPoint = fromPoint;
						normalEndPoint = fromPoint.getRadialPoint(rotation, endpointOffset);
						farHeadEndPoint = toPoint.getRadialPoint(rotation, - endpointOffset);
					}
					else
					{
						// Inside the circle the breaks are ordered so nearHeadEndPoint is the one
						// nearer fromPoint, which splits the diameter into one piece on each side
						// of the text.
						nearHeadEndPoint = (PointUV) lines.front();
						normalEndPoint = (PointUV) lines.at(1);
						if (fromPoint.distance(nearHeadEndPoint) > fromPoint.distance(normalEndPoint))
						{
							nearHeadEndPoint = (PointUV) lines.at(1);
							normalEndPoint = (PointUV) lines.front();
						}
						leaderEndPoint = fromPoint.getRadialPoint(rotation, endpointOffset);
						farHeadEndPoint = toPoint.getRadialPoint(rotation, - endpointOffset);
					}
					break;

				default:
					// A large circle is drawn like placement 1, and a small one like placement 2.
					if (drawCircularArc)
					{
						rotation = dimensionLineAngle.subtract(AngleUV.fromDegrees(180.0));
						if (isTextOustideCircle())
						{
							leaderEndPoint = getDimensionLinePoint(paperSpaceScale);
							nearHeadEndPoint = fromPoint;
							normalEndPoint = fromPoint.getRadialPoint(rotation, endpointOffset);
							farHeadEndPoint = toPoint.getRadialPoint(rotation, - endpointOffset);
						}
						else
						{
							nearHeadEndPoint = (PointUV) lines.front();
							normalEndPoint = (PointUV) lines.at(1);
							if (fromPoint.distance(nearHeadEndPoint) > fromPoint.distance(normalEndPoint))
							{
								nearHeadEndPoint = (PointUV) lines.at(1);
								normalEndPoint = (PointUV) lines.front();
							}
							leaderEndPoint = fromPoint.getRadialPoint(rotation, endpointOffset);
							farHeadEndPoint = toPoint.getRadialPoint(rotation, - endpointOffset);
						}
					}
					else
					{
						rotation = dimensionLineAngle;
						nearHeadEndPoint = fromPoint.getRadialPoint(rotation, endpointOffset);
						normalEndPoint = toPoint.getRadialPoint(rotation, - dimLineOvershoot);
						farHeadEndPoint = toPoint.getRadialPoint(rotation, - endpointOffset);
						if (isTextOustideCircle())
						{
							leaderEndPoint = getDimensionLinePoint(paperSpaceScale);
						}
						else
						{
							leaderEndPoint = fromPoint.getRadialPoint(rotation, dimLineOvershoot);
						}
					}

					break;
			}

			CompositeFigureUV composite = new CompositeFigureUV();
			PointUV ses = self.getShoulderEndPoint();
			// The shoulder runs from the shoulder end point to the dimension line point.
			LineUV shoulderedDimensionLine = new LineUV(ses, getDimensionLinePoint(paperSpaceScale));
			firstArrowheadFigure = getFirstArrowHead().getFigure(fromPoint, rotation, paperSpaceScale);
			secondArrowheadFigure = getSecondArrowHead().getFigure(toPoint, rotation.add(AngleUV.PI), paperSpaceScale);
			LineUV firstNormalDimensionLine = new LineUV(nearHeadEndPoint, leaderEndPoint);
			LineUV firstLeaderDimensionLine = new LineUV(farHeadEndPoint, normalEndPoint);
			// The shoulder is added only when it crosses neither arrowhead figure, the text is
			// outside the circle and the text is not aligned.
			bool intersectionConditionForDualDimensionLine = (shoulderedDimensionLine.getIntersections(firstArrowheadFigure).size() == 0) && (shoulderedDimensionLine.getIntersections(secondArrowheadFigure).size() == 0);
			if (!getSuppressFirstDimensionLine())
			{
				if (isTextOustideCircle())
				{
					if (intersectionConditionForDualDimensionLine && !isTextAligned)
					{
						composite.addFigure(shoulderedDimensionLine);
					}
				}
				composite.addFigure(firstNormalDimensionLine);
				composite.addFigure(firstArrowheadFigure);
			}
			if (!getSuppressSecondDimensionLine())
			{
				composite.addFigure(secondArrowheadFigure);
				composite.addFigure(firstLeaderDimensionLine);
			}
			// Placement 3 underlines the text from the shoulder end point, using the signed width
			// from getUnderscoreOffset.
			if (this.getAnnotationPlacement() == 3)
			{
				composite.addFigure(new LineUV(ses, ses.offset(getUnderscoreOffset(), 0)));
			}
			if (this.getDimensionStyle().toleranceType == 3)
			{
				FigureUV figure = getBasicToleranceGuideBox();
				TransformUV transform = TransformUV.newRotationAboutPoint(getTextOrientationAngle(), getTextPoint());
				figure.applyTransform(transform);
				composite.addFigure(figure);
			}
			return composite;
		}
		
		/// <summary>
		/// Picks the shoulder end from the horizontal line breaks around the text: the smaller-u
		/// break for quadrants 1 and 4 of the text offset angle, the larger-u break otherwise. With
		/// fewer than two breaks it returns the text point.
		/// </summary>
		private PointUV getShoulderEndPoint()
		{
			CircularDimensionUV self = this;
			Sequence brLines = this.getLineBreaks(AngleUV.ZERO);
			if (brLines != null && brLines.size() > 1)
			{
				PointUV b1 = (PointUV) brLines.at(0); PointUV b2 = (PointUV) brLines.at(1);
				PointUV temp = PointUV.ORIGIN_UV;
				if (b1.u - b2.u > 0)
				{
					temp = b2; b2 = b1; b1 = temp;
				}
				// Placement 3 lowers both breaks by half the gapped box height. Example: height 2
				// lowers v by 1.
				if (this.getAnnotationPlacement() == 3)
				{
					double s = -(self.getGappedTextBox().getHeight()/2.0);
					b1 = b1.offset(0.0, s);
					b2 = b2.offset(0.0, s);
				}
				switch (self.getTextOffsetAngle().getQuadrant())
				{
					
					case 1: 
					case 4: 
						return b1;

					default: 
						return b2;
					
				}
			}
			return getTextPoint();
		}
		
		/// <summary>
		/// Signed width of the gapped text box: positive for quadrants 1 and 4, negative otherwise,
		/// so the underscore runs across the text from the shoulder end.
		/// </summary>
		private double getUnderscoreOffset()
		{
			CircularDimensionUV self = this;
			
			int quadrant = self.getTextOffsetAngle().getQuadrant();
			double offset;
			switch (quadrant)
			{
				
				case 1: 
				case 4:
					offset =  getGappedTextBox().getWidth();
					break;
				
				default:
					offset =  - getGappedTextBox().getWidth();
					break;
			}
			return offset;
		}
		/// <summary>
		/// Draws one arrow from a point on the circle toward the text along the dimension line
		/// angle. When an arc is bound, the arrow point is moved onto the arc, or a short extension
		/// arc is drawn from the arc's nearer end to the arrow point.
		/// </summary>
		private FigureUV generateRadialFigure(double paperSpaceScale, bool checkForValidFigure)
		{
			CircularDimensionUV self = this;
			CompositeFigureUV composite = new CompositeFigureUV();
			PointUV end = centerHolder.getPoint().getRadialPoint(dimensionLineAngle, - getRadius());
			CircularArcUV arc = arcVisitor.getArc();
			PointUV textPoint = getTextPoint();
			PointUV clippedCenterPoint = self.getClippedCenterPoint();
			AngleUV circleStartAngle = getDimensionLineAngle(paperSpaceScale);
			AngleUV circleEndAngle = circleStartAngle.add(AngleUV.PI);
			PointUV dimensionLinePoint = getDimensionLinePoint(paperSpaceScale);
			RectangleUV box = getGappedTextBox();
			double arrowLength = getFirstArrowHead().getLength() * paperSpaceScale;
			
			CircleUV clippingCircle = new CircleUV(clippedCenterPoint, getRadius());
			PointUV startDim = clippedCenterPoint.getRadialPoint(circleStartAngle, getRadius());
			double endpointOffset = getFirstArrowHead().getEndpointOffsetLength(paperSpaceScale);
			bool drawCircularArc = (getRadius() > endpointOffset * expandScale);
			int ant = this.getAnnotationPlacement();
			bool isTextAligned = (ant != 0 && ant != 3);
			bool isTextDrawnAsDivertedLine = (ant == 2 || ant == 3);
			double dimLineOvershoot = (getDimLineOvershoot() * paperSpaceScale);
			dimLineOvershoot = dimLineOvershoot > endpointOffset ? dimLineOvershoot : endpointOffset * expandScale;
			LineUV cutter = new LineUV(clippedCenterPoint.getRadialPoint(circleStartAngle, 5 * getRadius()), clippedCenterPoint.getRadialPoint(circleEndAngle, 5 * getRadius()));
			Sequence intersections = clippingCircle.getIntersections(cutter);
			PointUV startPoint, endPoint;
			PointUV shiftPoint = startDim;
			CircularArcUV clippedArc = new CircularArcUV();
			PointUV arcStart = arc != null ? arc.getStart() : null;
			PointUV arcEnd = arc != null ? arc.getEnd() : null;
			// With no arc, the arc ends are null and the direction is treated as right-handed.
			bool isRightHandRule = arc != null ? arc.isRightHandRule() : true;
			
			DomainFinder df = new DomainFinder();
			// clip0 means the arrow stays on startDim and needs an extension arc to reach the
			// bound arc.
			bool clip0 = true;
			if (!intersections.isEmpty())
			{
				startPoint = (PointUV) intersections.popFront();
				endPoint = (PointUV) intersections.popBack();
				
				// With no arc, both crossings are rejected, so the tie rule below decides which
				// side is used.
				bool rejectedStart = arc == null || df.getDomain(arc, startPoint) == 0;
				bool rejectedEnd = arc == null || df.getDomain(arc, endPoint) == 0;
				// When both are rejected, the crossing nearer the text decides. Example: distances
				// 3 and 7 clear rejectedEnd, so the rejectedStart branch runs and shiftPoint comes
				// from the start side.
				if (rejectedStart && rejectedEnd)
				{
					if (textPoint.distance(startPoint) <= textPoint.distance(endPoint))
					{
						rejectedEnd = false;
					}
					else
					{
						rejectedStart = false;
					}
				}
				
				if (rejectedStart)
				{
					if (arc != null)
					{
						// A ray of length 2r from the center along the start angle is cut with the
						// arc. Its first hit replaces the crossing; with no hit, the circle
						// crossing is kept.
						Sequence intersection3 = arc.getIntersections(new LineUV(clippedCenterPoint, clippedCenterPoint.getRadialPoint(circleStartAngle, 2 * getRadius())));
						PointUV arcInt = null;
						if (!intersection3.isEmpty() && intersection3.size() > 0)
						{
							startPoint = (PointUV) intersection3.front();
						}
					}
					
					shiftPoint = startPoint;
					clip0 = false;
				}
				else if (rejectedEnd)
				{
					if (arc != null)
					{
						Sequence intersection3 = arc.getIntersections(new LineUV(clippedCenterPoint, clippedCenterPoint.getRadialPoint(circleStartAngle, 2 * getRadius())));
						if (!intersection3.isEmpty())
						{
							endPoint = (PointUV) intersection3.front();
						}
					}
					shiftPoint = endPoint;
					clip0 = false;
				}
			}
			
			// A clockwise arc has its ends swapped, so every arc built below uses the right-hand
			// rule.
			if (!isRightHandRule)
			{
				PointUV swap = arcStart;
				arcStart = arcEnd;
				arcEnd = swap;
				isRightHandRule = true;
			}
			// The arc from the nearer arc end to startDim is built in both directions and the
			// shorter one is kept. Example: of 30° and 330°, the 30° arc is kept.
			if (clip0)
			{
				CircularArcUV firstArc, secondArc;
				if (startDim.distance(arcStart) <= startDim.distance(arcEnd))
				{
					firstArc = new CircularArcUV(clippedCenterPoint, arcStart, startDim, true);
					secondArc = new CircularArcUV(clippedCenterPoint, startDim, arcStart, true);
				}
				else
				{
					firstArc = new CircularArcUV(clippedCenterPoint, startDim, arcEnd, true);
					secondArc = new CircularArcUV(clippedCenterPoint, arcEnd, startDim, true);
				}
				clippedArc = firstArc.getLength() <= secondArc.getLength() ? firstArc : secondArc;
			}
			// When validity is checked, arcs of length 1e-06 or less are skipped; when clip0 is
			// false, clippedArc is the default-constructed arc.
			bool generateArc = ! checkForValidFigure || clippedArc.getLength() > 1e-06;
			PointUV se = self.getShoulderEndPoint();
			LineUV shoulderedDimensionLine = new LineUV(se, dimensionLinePoint);
			
			PointUV etp;
			LineUV arrawLine;
			CircleUV circle, circle1;
			Sequence intersec;
			PointUV normalLineStartPoint;
			int pl = this.getDimLinePlacement();
			switch (pl)
			{
				
				// Placement 2 runs the arrow line from a point 2r plus arrow length plus overshoot
				// out along the start angle, back to shiftPoint.
				case 2:
					etp = shiftPoint;
					arrawLine = new LineUV(clippedCenterPoint.getRadialPoint(circleStartAngle, 2 * getRadius() + arrowLength + dimLineOvershoot), shiftPoint);
					// The point arrowLength from shiftPoint on that line gives etp, which sets the
					// arrowhead's direction.
					circle1 = new CircleUV(shiftPoint, arrowLength);
					intersec = circle1.getIntersections(arrawLine);
					if (!intersec.isEmpty())
					{
						etp = (PointUV) intersec.popFront();
					}
					firstArrowheadFigure = getFirstArrowHead().getFigure(shiftPoint, shiftPoint.findAngle(etp), paperSpaceScale);
					// The point at overshoot distance from shiftPoint starts the normal line; when
					// there is no hit, etp is used.
					circle = new CircleUV(shiftPoint, dimLineOvershoot);
					intersec = circle.getIntersections(arrawLine);
					if (intersec.isEmpty())
					{
						
						normalLineStartPoint = new PointUV(etp);
					}
					else
					{
						normalLineStartPoint = (PointUV) intersec.popFront();
					}
					if (isTextOustideCircle())
					{
						
						LineUV dimensionLine = new LineUV(etp, dimensionLinePoint);
						// A normal start point outside domain 0 of the line to the dimension line
						// point shortens that line to end at the normal start point.
						if (df.getDomain(dimensionLine, normalLineStartPoint) != 0)
						{
							dimensionLine = new LineUV(etp, normalLineStartPoint);
						}
						if (!getSuppressFirstDimensionLine())
						{
							if (!isTextAligned)
								composite.addFigure(shoulderedDimensionLine);

							composite.addFigure(dimensionLine);
						}
					}
					else
					{
						LineUV dimensionLine = new LineUV(etp, normalLineStartPoint);
						if (!getSuppressFirstDimensionLine())
						{
							composite.addFigure(dimensionLine);
						}
						arrawLine = new LineUV(clippedCenterPoint, shiftPoint);

						// When the text is diverted, intersec is null, but the flag is tested
						// first in the condition below, so it is not read.
						intersec = (isTextDrawnAsDivertedLine) ? null : arrawLine.getIntersections(box);
						// Inside the circle, the center-to-arrow line is cut by the text box and
						// both outer pieces are drawn, only when there are exactly two crossings.
						if (!isTextDrawnAsDivertedLine && intersec.size() == 2)
						{
							if (!getSuppressSecondDimensionLine())
							{
								dimensionLine = new LineUV(clippedCenterPoint, clippedCenterPoint.getClosestPoint(intersec));
								LineUV diaGoutLine = new LineUV(shiftPoint, shiftPoint.getClosestPoint(intersec));

								composite.addFigure(dimensionLine);
								composite.addFigure(diaGoutLine);
							}
						}
					}
					
					composite.addFigure(firstArrowheadFigure);
					if (generateArc)
					{
						composite.addFigure(clippedArc);
					}
					break;
				
				case 1:
					arrawLine = new LineUV(clippedCenterPoint, shiftPoint);
					etp = shiftPoint;
					if (drawCircularArc)
					{
						circle = new CircleUV(shiftPoint, arrowLength);
						intersec = circle.getIntersections(arrawLine);
						if (!intersec.isEmpty())
						{
							etp = (PointUV) intersec.popFront();
						}
						firstArrowheadFigure = getFirstArrowHead().getFigure(shiftPoint, shiftPoint.findAngle(etp), paperSpaceScale);
					}
					else
					{
						// A circle too small for an arrow gets a dot of 5% of the radius at the
						// center. Example: radius 4 gives a dot of radius 0.2.
						firstArrowheadFigure = new CircleUV(clippedCenterPoint, getRadius() * 0.05);
					}
					if (isTextOustideCircle())
					{
						LineUV dimensionLine = new LineUV(shiftPoint, dimensionLinePoint);
						LineUV dimensionLine1 = new LineUV(clippedCenterPoint, etp);

						if (!getSuppressFirstDimensionLine())
						{
							if (!isTextAligned) composite.addFigure(shoulderedDimensionLine);

							composite.addFigure(dimensionLine);
							composite.addFigure(firstArrowheadFigure);
						}
						if (!getSuppressSecondDimensionLine())
						{
							composite.addFigure(dimensionLine1);
						}

					}
					else
					{
						if (!drawCircularArc)
						{
							if (!getSuppressFirstDimensionLine())
							{
								composite.addFigure(firstArrowheadFigure);
							}
						}
						else
						{
							intersec = (isTextDrawnAsDivertedLine) ? null : box.getIntersections(arrawLine);
							// Here too the null intersec is not read, because the flag comes
							// first. The center-to-etp line is drawn only when the text point is
							// not in its domain 0.
							if (isTextDrawnAsDivertedLine || intersec.isEmpty())
							{
								if (!getSuppressFirstDimensionLine())
								{
									LineUV dImLine = new LineUV(clippedCenterPoint, etp);
									if (df.getDomain(dImLine, textPoint) != 0)
									{
										composite.addFigure(dImLine);
									}
									composite.addFigure(firstArrowheadFigure);
								}
							}
							else if (intersec.size() == 1)
							{
								PointUV iPoint = (PointUV) intersec.popFront();
								
								LineUV dImLine = new LineUV(clippedCenterPoint, iPoint);
								LineUV nLine = new LineUV(etp, iPoint);
								// With one box crossing, text lying in domain 0 of the center-side
								// piece swaps it for the piece from etp to the crossing.
								if (df.getDomain(dImLine, textPoint) == 0) dImLine = nLine;
								if (!getSuppressFirstDimensionLine())
								{
									composite.addFigure(firstArrowheadFigure);
									composite.addFigure(dImLine);
								}
							}
							else if (!intersec.isEmpty())
							{
								// With two or more crossings, pieces run from etp and from the
								// center to their nearest crossings.
								LineUV t = new LineUV(etp, etp.getClosestPoint(intersec));
								LineUV tt = new LineUV(clippedCenterPoint, clippedCenterPoint.getClosestPoint(intersec));
								
								if (!getSuppressFirstDimensionLine())
								{
									composite.addFigure(firstArrowheadFigure);
									composite.addFigure(t);
								}
								if (!getSuppressSecondDimensionLine())
								{
									composite.addFigure(tt);
								}
							}
						}
					}
					
					if (generateArc)
					{
						composite.addFigure(clippedArc);
					}
					break;
				
				default:
					if (isTextOustideCircle())
					{
						arrawLine = new LineUV(clippedCenterPoint.getRadialPoint(circleStartAngle, 2 * getRadius() + arrowLength + dimLineOvershoot), shiftPoint);
						etp = shiftPoint;
						circle1 = new CircleUV(shiftPoint, arrowLength);
						intersec = circle1.getIntersections(arrawLine);
						if (!intersec.isEmpty())
						{
							etp = (PointUV) intersec.popFront();
						}
						
						firstArrowheadFigure = getFirstArrowHead().getFigure(shiftPoint, shiftPoint.findAngle(etp), paperSpaceScale);
						if (!getSuppressFirstDimensionLine())
						{
							// The shoulder is skipped when the dimension line point is within one
							// arrow length of the arrow point.
							if (!isTextAligned && dimensionLinePoint.distance(shiftPoint) > arrowLength)
							{
								composite.addFigure(shoulderedDimensionLine);
							}
							composite.addFigure(new LineUV(etp, dimensionLinePoint));
							composite.addFigure(firstArrowheadFigure);
							
							// In this branch the extension arc is added only together with the
							// first dimension line.
							if (generateArc)
							{
								composite.addFigure(clippedArc);
							}
							
						}
						
						
					}
					else
					{
						
						arrawLine = new LineUV(clippedCenterPoint, shiftPoint);
						etp = shiftPoint;
									
						circle = new CircleUV(shiftPoint, arrowLength);
						intersec = circle.getIntersections(arrawLine);
						if (!intersec.isEmpty())
						{
							etp = (PointUV) intersec.popFront();
						}
						
						firstArrowheadFigure = getFirstArrowHead().getFigure(shiftPoint, shiftPoint.findAngle(etp), paperSpaceScale);
						LineUV dimensionLine;
						LineUV centerLine = new LineUV();

						intersec = (isTextDrawnAsDivertedLine) ? null : box.getIntersections(arrawLine);
						if (!isTextDrawnAsDivertedLine && !intersec.isEmpty())
						{
							dimensionLine = new LineUV(etp, etp.getClosestPoint(intersec));
							// The center piece is set only when the clipped center lies outside
							// domain 0 of the arrow-side piece; otherwise it stays a
							// default-constructed LineUV.
							if (df.getDomain(dimensionLine, clippedCenterPoint) != 0)
							{
								centerLine = new LineUV(clippedCenterPoint, clippedCenterPoint.getClosestPoint(intersec));
							}
						}
						else
						{
							LineUV t = new LineUV(clippedCenterPoint, etp);
							LineUV tt = new LineUV(dimensionLinePoint, etp);
							// Without a box cut, the longer of the center-to-etp and text-to-etp
							// lines is drawn.
							dimensionLine = t.getLength() >= tt.getLength() ? t : tt;
						}
						
						if (generateArc)
						{
							composite.addFigure(clippedArc);
						}
						if (!getSuppressFirstDimensionLine())
						{
							composite.addFigure(firstArrowheadFigure);
							composite.addFigure(dimensionLine);
						}
						if (!getSuppressSecondDimensionLine())
						{
							composite.addFigure(centerLine);
						}
					}
					break;
			}
			if (this.getAnnotationPlacement() == 3)
			{
				
				composite.addFigure(new LineUV(se, se.offset(self.getUnderscoreOffset(), 0)));
			}
			if (this.getDimensionStyle().toleranceType == 3)
			{
				FigureUV figure = getBasicToleranceGuideBox();
				TransformUV transform = TransformUV.newRotationAboutPoint(getTextOrientationAngle(), getTextPoint());
				figure.applyTransform(transform);
				composite.addFigure(figure);
			}
			return composite;
		}
		
		private AngleUV getTextOffsetAngle()
		{
			// Direction of the text offset from the center; its quadrant picks the shoulder side
			// and the underscore direction.
			return PointUV.ORIGIN_UV.findAngle(textOffset);
		}

		private void setShoulderEndPoints(PointUV shoulderStartPoint, PointUV shoulderEndPoint)
		{
			this.shoulderStartPoint = shoulderStartPoint;
			this.shoulderEndPoint = shoulderEndPoint;
		}

		#region Nested type: ArcVisitor

		/// <summary>
		/// Supplies the arc that a radial dimension is bound to; the dimension asks for it each
		/// time it is needed, instead of storing it.
		/// </summary>
		[Serializable()] 
		[JavaFlags(1064)]
		public abstract class ArcVisitor
		{
			[JavaFlags(1024)]
			public abstract CircularArcUV getArc();
		}

		#endregion

		#region Nested type: ProducerArcVisitor

		/// <summary>
		/// Reads the enclosing dimension's producer at call time, so setArcProducer takes effect
		/// without replacing the visitor.
		/// </summary>
		[InnerAttribute]
		[JavaFlags(32)]
		public class ProducerArcVisitor:ArcVisitor
		{
			[JavaFlags(32770)]
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			private CircularDimensionUV enclosing;

			[JavaFlags(0)]
			public override CircularArcUV getArc()
			{
				if (this.enclosing.arcProducer == null)
				{
					return null;
				}
				else
				{
					// The producer's planar figure is requested with a null argument, and any
					// figure that is not a circular arc gives null.
					FigureUV pf = this.enclosing.arcProducer.getPlanarFigure(null);
					if (pf is CircularArcUV)
					{
						return (CircularArcUV) pf;
					}
					else
					{
						return null;
					}
				}
			}
			
			public ProducerArcVisitor(CircularDimensionUV enclosing)
			{
				this.enclosing = enclosing;
			}
		}

		#endregion
	}

}
