/*
 * Describes a broken-view break on a drawing view: two cut figures cross the view's expanded
 * bounding box, and a clipping region is built from each. The cut figures are placed at signed
 * offsets along a control direction that comes from the break angle. setOwnerView and
 * setBrokenViewAngle run calculateProjectedRegion, which stores the box's extents along the
 * control direction and across it. Those extents bound the constrained offset setters and size the
 * section lines, so they must be computed before figures or clippers are asked for.
 * getFigure1/getFigure2 feed both getOverriddenLeaderFigure and generateClippers, and
 * getViewClipper2Offset shifts the second part and its figure together so the gap closes to the
 * break width.
 */
using System;
using com.fenvovio.jgl;
using com.ms.vjsharp.cor;
using com.renvonix.geometry;
using com.renvonix.engineering;
using com.renvonix.utils;

namespace com.renvonix.drawing
{
	[JavaInterfaces( 
		"1;com/renvonix/drawing/IViewBreaker;")]
	public class BrokenViewAnnotation : Annotation, IViewBreaker 
	{
		/// <summary>
		/// Style codes read by generateBrokenViewFigure; any other stored value makes that method
		/// return an empty figure.
		/// </summary>
		private const int STYLE_LINE = 0;

		private const int STYLE_ZIG = 1;

		private const int STYLE_CURVE = 2;

		private const double WIDTH_FACTOR = 0.05;

		private const double FIGURE_SCALE_FACTOR = 2.834645669291339;

		private int brokenViewStyle;

		/// <summary>
		/// Gap left between the two parts after the second is shifted; the setter keeps it at zero
		/// or above.
		/// </summary>
		private double brokenViewWidth;

		/// <summary>
		/// Direction in which the break figures are offset (the control direction); the section
		/// lines run perpendicular to it.
		/// </summary>
		private AngleUV brokenViewAngle;

		/// <summary>
		/// Signed distance of the first figure from the bounding box centroid, measured along the
		/// control direction.
		/// </summary>
		private double figure1Offset;

		private double figure2Offset;

		private IDrawingView ownerView;

		/// <summary>
		/// Largest projection length of the box corners on the axis through the centroid along the
		/// control direction; the min field is the negated value measured on the reversed axis, so
		/// for an axis-aligned 10 by 4 box at angle zero these become 5 and -5.
		/// </summary>
		private double maxDistanceInCtlDirection;

		private double minDistanceInCtlDirection;

		/// <summary>
		/// Same extents measured across the control direction; they size the section lines in
		/// getSectionLineFromCenter.
		/// </summary>
		private double maxDistanceInCtlVerticalDirection;

		private double minDistanceInCtlVerticalDirection;

		/// <summary>
		/// Set once calculateProjectedRegion has run on a box with finite size; generateClippers
		/// uses it to compute the bounds on demand.
		/// </summary>
		private bool hasTranformedBoundingBoxBeingSet;

		public BrokenViewAnnotation( AnnotationOptions options, EntityHeaderProperties headerProperties, int style, double width, AngleUV angle, IDrawingView ownerView ) : 
			this( options, headerProperties )
		{
			// setOwnerView runs first because its initBreakerParameter overwrites style, width and
			// angle with defaults; the arguments are applied afterwards, while the offsets keep
			// the defaults it set.
			this.setOwnerView( ownerView, true );
			this.setBrokenViewStyle( style );
			this.setBrokenViewWidth( width );
			this.setBrokenViewAngle( angle );
		}

		public BrokenViewAnnotation( AnnotationOptions options, EntityHeaderProperties headerProperties ) : 
			base( options, headerProperties )
		{
			// brokenViewWidth is not set here and keeps the field default of zero until a setter
			// runs.
			this.brokenViewStyle = 0;
			this.brokenViewAngle = AngleUV.ZERO;
			this.figure1Offset = 0.0;
			this.figure2Offset = 0.0;
			this.hasTranformedBoundingBoxBeingSet = false;
		}

		/// <summary>
		/// Only the two offsets scale; width, angle and the projected bounds keep their values.
		/// </summary>
		public virtual void scaleBy( double scalingComponent )
		{
			this.figure1Offset *= scalingComponent;
			this.figure2Offset *= scalingComponent;
		}
		/// <summary>
		/// 
		/// </summary>
		/// <param name="roots"></param>
		/// <param name="shoulder"></param>
		/// <returns></returns>
		public override Annotation copyTransform( Sequence roots, PointXYZ shoulder )
		{
			// The copy is built through the full constructor, and its figure offsets are then
			// taken from this instance.
			Annotation viewBreakerAnnot = new BrokenViewAnnotation( this.getAnnotationOptions(), this.getHeaderProperties().copy(), this.getBrokenViewStyle(), this.getBrokenViewWidth(), this.getBrokenViewAngle(), this.getOwnerView() );
			((BrokenViewAnnotation)viewBreakerAnnot).setFigure1Offset( this.getFigure1Offset(), false );
			((BrokenViewAnnotation)viewBreakerAnnot).setFigure2Offset( this.getFigure2Offset(), false );
			return viewBreakerAnnot;
		}

		public virtual AngleUV getBrokenViewAngle()
		{
			return this.brokenViewAngle;
		}

		public virtual int getBrokenViewStyle()
		{
			return this.brokenViewStyle;
		}

		public virtual double getBrokenViewWidth()
		{
			return this.brokenViewWidth;
		}

		/// <summary>
		/// Each call rebuilds both clippers from the current offsets and view extents.
		/// </summary>
		public virtual Sequence getClipperSet()
		{
			BrokenViewAnnotation annotation = this;
			return annotation.generateClippers();
		}

		public virtual double getFigure1Offset()
		{
			return this.figure1Offset;
		}

		public virtual double getFigure2Offset()
		{
			return this.figure2Offset;
		}

		/// <summary>
		/// The break has no text, so an empty sequence is returned.
		/// </summary>
		public override Sequence createTextObjects()
		{
			return new com.fenvovio.jgl.Array();
		}

		public virtual IDrawingView getOwnerView()
		{
			return this.ownerView;
		}

		/// <summary>
		/// The leader figure is what gets drawn for the break: figure1 in place and a copy of
		/// figure2 moved by the same offset as the second clipper, so the drawn lines sit on the
		/// edges of the shifted part.
		/// </summary>
		public override CompositeFigureUV getOverriddenLeaderFigure()
		{
			BrokenViewAnnotation annotation = this;
			CompositeFigureUV leaderFigure;
			if (annotation.getOwnerView() == null)
			{
				leaderFigure = new CompositeFigureUV();
			}
			else
			{
				// Recomputes the bounds first because the view extents or angle may have changed
				// since the last call.
				annotation.calculateProjectedRegion();
				RectangleUV viewBoundingBox = annotation.getViewBoundingBox();
				FigureUV figure1 = annotation.getFigure1();
				FigureUV figure2 = annotation.getFigure2();
				if (figure1 == null || figure2 == null)
				{
					leaderFigure = new CompositeFigureUV();
				}
				else
				{
					CompositeFigureUV figList = new CompositeFigureUV();
					figList.addFigure( figure1 );
					FigureUV figure2Clone = figure2.copy();
					TransformUV transform = TransformUV.newTranslation( annotation.getViewClipper2Offset().asPoint() );
					figure2Clone.applyTransform( transform );
					figList.addFigure( figure2Clone );
					leaderFigure = figList;
				}
			}
			return leaderFigure;
		}

		public virtual CompositeFigureUV getFigure1()
		{
			BrokenViewAnnotation annotation = this;
			RectangleUV viewBoundingBox = annotation.getViewBoundingBox();
			// The intersection is null when the moved section line crosses the box fewer than
			// twice, for example when the offset puts it outside the box; an empty figure is
			// returned then.
			LineUV interScetionLine1 = annotation.getIntersectionLine( viewBoundingBox, annotation.getFigure1Offset() );
			CompositeFigureUV bVFigure1;
			if (interScetionLine1 == null)
			{
				bVFigure1 = new CompositeFigureUV();
			}
			else
			{
				annotation.setAnchorPoint( interScetionLine1.getStart().asXYZ() );
				// anchor point locates on figure1
				bVFigure1 = annotation.generateBrokenViewFigure( interScetionLine1 );
			}
			return bVFigure1;
		}

		public virtual CompositeFigureUV getFigure2()
		{
			BrokenViewAnnotation annotation = this;
			RectangleUV viewBoundingBox = annotation.getViewBoundingBox();
			LineUV interScetionLine2 = annotation.getIntersectionLine( viewBoundingBox, annotation.getFigure2Offset() );
			CompositeFigureUV bVFigure2;
			if (interScetionLine2 == null)
			{
				bVFigure2 = new CompositeFigureUV();
			}
			else
			{
				bVFigure2 = annotation.generateBrokenViewFigure( interScetionLine2 );
			}
			return bVFigure2;
		}

		/// <summary>
		/// Signed projection of the position onto the control direction, measured from the box
		/// centre; with direction (1,0), centre (5,2) and position (8,7) the vector is (3,5) and
		/// the result is 3.
		/// </summary>
		public virtual double getNewFigureOffset( PointUV currentPosition )
		{
			BrokenViewAnnotation annotation = this;
			RectangleUV viewBoundingBox = annotation.getViewBoundingBox();
			PointUV viewCenter = viewBoundingBox.getCentroid();
			return annotation.getCtlLineDirection().dotProduct( annotation.getNewMovingVector( currentPosition, viewCenter ) );
		}

		public virtual VectorUV getNewMovingVector( PointUV currentPosition, PointUV center )
		{
			return new VectorUV( currentPosition.u - center.u, currentPosition.v - center.v );
		}

		public override bool hasOverriddenLeaderFigure()
		{
			return true;
		}

		public virtual void setBrokenViewAngle( AngleUV angle )
		{
			BrokenViewAnnotation annotation = this;
			annotation.brokenViewAngle = angle;
			// The projected bounds depend on the direction, so they are recalculated whenever a
			// view exists.
			if (annotation.getOwnerView() != null)
			{
				annotation.calculateProjectedRegion();
			}
		}

		public virtual void setBrokenViewStyle( int style )
		{
			this.brokenViewStyle = style;
		}

		public virtual void setBrokenViewWidth( double width )
		{
			// Negative widths are clamped to zero.
			if (width < 0.0)
			{
				width = 0.0;
			}
			this.brokenViewWidth = width;
		}

		public virtual void setFigure1Offset( double offset, bool applyConstraint )
		{
			if (applyConstraint)
			{
				// Bounds are exclusive and rejected values are dropped silently, keeping the old
				// offset; with bounds -5 and 5 an offset of 5 is ignored.
				if (offset > this.minDistanceInCtlDirection && offset < this.maxDistanceInCtlDirection)
				{
					this.figure1Offset = offset;
				}
			}
			else
			{
				this.figure1Offset = offset;
			}
		}

		public virtual void setFigure2Offset( double offset, bool applyConstraint )
		{
			if (applyConstraint)
			{
				if (offset > this.minDistanceInCtlDirection && offset < this.maxDistanceInCtlDirection)
				{
					this.figure2Offset = offset;
				}
			}
			else
			{
				this.figure2Offset = offset;
			}
		}


		/// <param name="ownerView"></param>
		/// <param name="initParam">specify if initialize all break parameter</param>
		public virtual void setOwnerView( IDrawingView ownerView, bool initParam )
		{
			BrokenViewAnnotation annotation = this;
			this.ownerView = ownerView;
			// With initParam false only the reference changes; bounds and break parameters keep
			// their old values.
			if (initParam)
			{
				if (ownerView != null)
				{
					// Bounds are computed before initBreakerParameter because its constrained
					// offset calls test against them.
					annotation.calculateProjectedRegion();
				}
				annotation.initBreakerParameter();
			}
		}

		/// <summary>
		/// The break draws nothing through this figure; hasOverriddenLeaderFigure returns true and
		/// getOverriddenLeaderFigure supplies the lines.
		/// </summary>
		public override FigureUV getAnnotationFigure()
		{
			CompositeFigureUV figList = new CompositeFigureUV();
			return figList;
		}

		private void calculateProjectedRegion()
		{
			// project boundingbox based on the control direction(clippers moving direction) and its perpendicular direction (cross)
			AxisUV projectedCtl;
			AxisUV projectedCtlReverse;
			AxisUV projectedCross;
			AxisUV projectedCrossReverse;
			double distanceCtl;
			double distanceCtlRev;
			double distanceCtlVertical;
			double distanceCtlRevVertical;
			PointUV[] points;
			int i;
			PointUV point;
			double proDistanceCtl;
			double proDistanceCtlRev;
			double proDistanceCtlVertical;
			double proDistanceCtlRevVertical;
			BrokenViewAnnotation annotation = this;
			RectangleUV bBox = annotation.getViewBoundingBox();
			// When the box has NaN width or height, the bounds and the flag keep their previous
			// values.
			if (!Double.IsNaN( bBox.getWidth() ) && !Double.IsNaN( bBox.getHeight() ))
			{
				annotation.hasTranformedBoundingBoxBeingSet = true;
				VectorUV ctlDirection = annotation.getCtlLineDirection();
				VectorUV crossDirection = annotation.getSectionLineDirection();
				PointUV centroid = bBox.getCentroid();
				projectedCtl = new AxisUV( centroid, ctlDirection );
				projectedCtlReverse = new AxisUV( centroid, ctlDirection.reverse() );
				projectedCross = new AxisUV( centroid, crossDirection );
				projectedCrossReverse = new AxisUV( centroid, crossDirection.reverse() );
				// Starting far below any real length lets the first corner replace each running
				// maximum.
				distanceCtl = (double)(-1000000000.0);
				distanceCtlRev = (double)(-1000000000.0);
				distanceCtlVertical = (double)(-1000000000.0);
				distanceCtlRevVertical = (double)(-1000000000.0);
				points = bBox.asPoints();
				for (i = 0; i < points.Length; i++)
				{
					point = points[ i ];
					proDistanceCtl = projectedCtl.getPointProjection( point ).getLength();
					proDistanceCtlRev = projectedCtlReverse.getPointProjection( point ).getLength();
					proDistanceCtlVertical = projectedCross.getPointProjection( point ).getLength();
					proDistanceCtlRevVertical = projectedCrossReverse.getPointProjection( point ).getLength();
					if (proDistanceCtl > distanceCtl)
					{
						distanceCtl = proDistanceCtl;
					}
					if (proDistanceCtlRev > distanceCtlRev)
					{
						distanceCtlRev = proDistanceCtlRev;
					}
					if (proDistanceCtlVertical > distanceCtlVertical)
					{
						distanceCtlVertical = proDistanceCtlVertical;
					}
					if (proDistanceCtlRevVertical > distanceCtlRevVertical)
					{
						distanceCtlRevVertical = proDistanceCtlRevVertical;
					}
				}
				annotation.maxDistanceInCtlDirection = distanceCtl;
				annotation.minDistanceInCtlDirection = -distanceCtlRev;
				annotation.maxDistanceInCtlVerticalDirection = distanceCtlVertical;
				annotation.minDistanceInCtlVerticalDirection = -distanceCtlRevVertical;
			}
		}

		/// <summary>
		/// Unit vector of the break angle, so the offsets are plain distances.
		/// </summary>
		private VectorUV getCtlLineDirection()
		{
			return this.getBrokenViewAngle().asVector().normalize();
		}

		private CompositeFigureUV generateBrokenViewFigure( LineUV intersectionLine )
		{
			CompositeFigureUV bVFigure = new CompositeFigureUV();
			switch (this.brokenViewStyle)
			{
				case STYLE_LINE:
				{
					bVFigure.addFigure(intersectionLine);
					break;
				}
				// Zigzag: with w a quarter of the line length, points sit at w and 3w along the
				// line, pushed w to opposite sides, giving five segments from start to end; a line
				// of length 8 gives w = 2.
				case STYLE_ZIG:
				{
					PointUV start = intersectionLine.getStart();
					PointUV end = intersectionLine.getEnd();
					AngleUV angle = intersectionLine.getAngle();
					double width = intersectionLine.getLength() / 4;
					PointUV point1 = start.getRadialPoint( angle, width );
					PointUV point2 = start.getRadialPoint( angle, width * 3);
					PointUV point3 = point1.getRadialPoint( angle.subtract( AngleUV.HALF_PI ), width );
					PointUV point4 = point2.getRadialPoint( angle.@add( AngleUV.HALF_PI ), width );
					bVFigure.addFigure(new LineUV(start, point1));
					bVFigure.addFigure(new LineUV(point1, point3));
					bVFigure.addFigure(new LineUV(point3, point4));
					bVFigure.addFigure(new LineUV(point4, point2));
					bVFigure.addFigure(new LineUV(point2, end));
					break;
				}
				// S-curve: a spline through start, the quarter point pushed length/8 to one side,
				// the midpoint, the three-quarter point pushed to the other side, and end.
				case STYLE_CURVE:
				{
					PointUV start = intersectionLine.getStart();
					PointUV end = intersectionLine.getEnd();
					PointUV center = intersectionLine.getCentroid();
					PointUV point5 = new PointUV((start.u + center.u) / 2, (start.v + center.v) / 2);
					point5 = point5.getRadialPoint( intersectionLine.getAngle().@add( AngleUV.HALF_PI ), intersectionLine.getLength() / 8);
					PointUV point6 = new PointUV((center.u + end.u) / 2, (center.v + end.v) / 2);
					point6 = point6.getRadialPoint( intersectionLine.getAngle().subtract( AngleUV.HALF_PI ), intersectionLine.getLength() / 8);
					bVFigure.addFigure(new SplineUV(new PointUV[]
                    {
                        start,
                        point5,
                        center,
                        point6,
                        end
                    }));
					break;
				}
			}
			return bVFigure;
		}

		/// <summary>
		/// Each clipper is a closed loop between a break figure and a parallel section line moved
		/// outward by the whole box extent along the control direction. Clipper1 covers the first
		/// figure's negative side and clipper2 the second figure's positive side.
		/// </summary>
		private Sequence generateClippers()
		{
			BrokenViewAnnotation annotation = this;
			if (!annotation.hasTranformedBoundingBoxBeingSet)
			{
				annotation.calculateProjectedRegion();
			}
			CompositeFigureUV clipper1 = new CompositeFigureUV();
			CompositeFigureUV clipper2 = new CompositeFigureUV();
			RectangleUV viewBoundingBox = annotation.getViewBoundingBox();
			// The full box extent along the control direction, for example 5 - (-5) = 10, so the
			// outer section line lies beyond the box on that side.
			double projectedClipperWidth = annotation.maxDistanceInCtlDirection - annotation.minDistanceInCtlDirection;
			LineUV interScetionLineInner1 = annotation.getSectionLineAtCtlPoint( viewBoundingBox, annotation.getFigure1Offset() - projectedClipperWidth );
			LineUV interScetionLineInner2 = annotation.getSectionLineAtCtlPoint( viewBoundingBox, annotation.getFigure2Offset() + projectedClipperWidth );
			CompositeFigureUV bVFigure1 = annotation.getFigure1();
			CompositeFigureUV bVFigure2 = annotation.getFigure2();
			if (!bVFigure1.getFigures().isEmpty())
			{
				clipper1.addFigure(bVFigure1);
				// Joins the figure's last point to the outer line's end, then runs back along that
				// line and closes at the figure's first point. This works because every section
				// line and intersection line shares one orientation.
				clipper1.addFigure(new LineUV(((FigureUV)bVFigure1.getFigures().back()).getEnd(), interScetionLineInner1.getEnd()));
				clipper1.addFigure(interScetionLineInner1);
				clipper1.addFigure(new LineUV(interScetionLineInner1.getStart(), ((FigureUV)bVFigure1.getFigures().front()).getStart()));
			}
			// An empty figure leaves its clipper empty, but both clippers are still returned.
			if (!bVFigure2.getFigures().isEmpty())
			{
				clipper2.addFigure(interScetionLineInner2);
				clipper2.addFigure(new LineUV(interScetionLineInner2.getEnd(), ((FigureUV)bVFigure2.getFigures().back()).getEnd()));
				clipper2.addFigure(bVFigure2);
				clipper2.addFigure(new LineUV(((FigureUV)bVFigure2.getFigures().front()).getStart(), interScetionLineInner2.getStart()));
			}
			ViewClipper viewClipper1 = new ViewClipper(clipper1, PointUV.ORIGIN_UV );
			// Clipper1 stays in place; clipper2 carries the shift that closes the gap.
			ViewClipper viewClipper2 = new ViewClipper(clipper2, annotation.getViewClipper2Offset().asPoint() );
			Sequence clippers = new com.fenvovio.jgl.Array( new ViewClipper[]
			{
				viewClipper1,
				viewClipper2
			} );
			return clippers;
		}

		private LineUV getSectionLineAtCtlPoint( RectangleUV viewBoundingBox, double offset )
		{
			BrokenViewAnnotation annotation = this;
			// Moves the centred section line by offset units along the control direction.
			TransformUV translation = TransformUV.newTranslation( annotation.getCtlLineDirection().scale( offset ).asPoint() );
			LineUV inSecLine = annotation.getSectionLineFromCenter( viewBoundingBox );
			inSecLine.applyTransform( translation );
			return inSecLine;
		}

		private LineUV getIntersectionLine( RectangleUV viewBoundingBox, double offset )
		{
			BrokenViewAnnotation annotation = this;
			LineUV secLine = annotation.getSectionLineAtCtlPoint( viewBoundingBox, offset );
			Sequence intersections = secLine.getIntersections(viewBoundingBox);
			LineUV intersectionLine;
			if (intersections.size() < 2)
			{
				intersectionLine = null;
			}
			else
			{
				LineUV inLine = new LineUV( (PointUV)intersections.at( 0 ), (PointUV)intersections.at( 1 ) );
				// Intersections come back in no guaranteed order, so the line is flipped to match
				// the section line's direction; this keeps start and end on consistent sides for
				// the figure styles and the clipper loops.
				if (inLine.getAngle().asVector().dotProduct( secLine.getAngle().asVector() ) < 0)
				{
					inLine.reverse();
				}
				intersectionLine = inLine;
			}
			return intersectionLine;
		}

		private VectorUV getSectionLineDirection()
		{
			BrokenViewAnnotation annotation = this;
			return annotation.getCtlLineDirection().perpendicular();
		}

		private LineUV getSectionLineFromCenter( RectangleUV viewBoundingBox )
		{
			BrokenViewAnnotation annotation = this;
			VectorUV cutLineDirection = annotation.getSectionLineDirection();
			// Extends the line past the box by twice the perpendicular extent on each side; with
			// bounds -2 and 2 the lift is 8 and the line runs from -10 to 10 about the centroid.
			double liftFigure = 2 * (annotation.maxDistanceInCtlVerticalDirection - annotation.minDistanceInCtlVerticalDirection);
			PointUV start = cutLineDirection.scale( annotation.minDistanceInCtlVerticalDirection - liftFigure ).asPoint().@add( viewBoundingBox.getCentroid() );
			PointUV end = cutLineDirection.scale( annotation.maxDistanceInCtlVerticalDirection + liftFigure ).asPoint().@add( viewBoundingBox.getCentroid() );
			return new LineUV( start, end );
		}

		private RectangleUV getViewBoundingBox()
		{
			// Requires a non-null owner view that is also an IDraftingComponent; the tight extents
			// are widened with expandAsPercentage(0.1).
			ExtentUV viewBounding = ((IDraftingComponent)this.ownerView).getTightExtents();
			return new RectangleUV( viewBounding.expandAsPercentage( 0.1 ) );
		}

		public virtual VectorUV getViewClipper2Offset()
		{
			BrokenViewAnnotation annotation = this;
			// Moves the second part back along the control direction by the space between the
			// figures minus the break width, so after the shift exactly the width remains between
			// them.
			VectorUV inOffsetVc = annotation.getCtlLineDirection().reverse().scale( annotation.figure2Offset - annotation.figure1Offset - annotation.brokenViewWidth );
			VectorUV viewClipper2Offset;
			// Only the larger component is kept, so the shift is purely horizontal or vertical.
			// With direction (1,0), offsets -5 and 5 and width 2, the vector (-8,0) stays as is.
			// On a tie the vertical component is used.
			if (Math.Abs( inOffsetVc.u ) > Math.Abs( inOffsetVc.v ))
			{
				viewClipper2Offset = new VectorUV( inOffsetVc.u, 0.0 );
			}
			else
			{
				viewClipper2Offset = new VectorUV( 0.0, inOffsetVc.v );
			}
			return viewClipper2Offset;
		}

		private bool isClippingFigureOverlap()
		{
			BrokenViewAnnotation annotation = this;
			RectangleUV bBox = annotation.getViewBoundingBox();
			LineUV intersectionLine1 = annotation.getIntersectionLine( bBox, annotation.getFigure1Offset() );
			PointUV intersectionCenter1 = intersectionLine1.getCentroid();
			VectorUV directionLine1 = new LineUV( intersectionCenter1, intersectionLine1.getAngle().@add( AngleUV.HALF_PI ).asVector() ).getAngle().asVector();
			LineUV intersectionLine2 = annotation.getIntersectionLine( bBox, annotation.getFigure2Offset() );
			PointUV intersectionCenter2 = intersectionLine2.getCentroid();
			VectorUV directionLine2 = new LineUV( intersectionCenter2, intersectionLine2.getAngle().@add( AngleUV.HALF_PI ).asVector() ).getAngle().asVector();
			PointUV directionOfLine = new LineUV( intersectionLine1.getStart(), intersectionLine2.getStart() ).getMidpoint();
			bool overlap;
			if (directionLine1.dotProduct( directionOfLine.subtract( intersectionCenter1 ).asVector() ) > 0)
			{
				overlap = true;
			}
			else
			{
				overlap = false;
			}
			return overlap;
		}

		private void initBreakerParameter()
		{
			BrokenViewAnnotation annotation = this;
			// Resets to the straight-line style.
			annotation.setBrokenViewStyle( 0 );
			if (annotation.getOwnerView() == null)
			{
				annotation.setBrokenViewAngle( AngleUV.ZERO );
				annotation.setBrokenViewWidth(0);
				annotation.setFigure1Offset(0, true );
				annotation.setFigure2Offset(0, true );
			}
			else
			{
				// The default width is 10% of the shorter box side. The break runs across the
				// longer side, so a box 200 wide and 50 high gives width 5, angle zero and offsets
				// -2.5 and 2.5.
				RectangleUV bbox = annotation.getViewBoundingBox();
				double bboxMin = Math.Min( bbox.getHeight(), bbox.getWidth() );
				double widthVal = 0.1 * bboxMin;
				annotation.setBrokenViewWidth( widthVal );
				if (bbox.getHeight() > bbox.getWidth())
				{
					// setBrokenViewAngle recalculates the bounds before the constrained offset
					// calls below test against them.
					annotation.setBrokenViewAngle( AngleUV.HALF_PI );
				}
				else
				{
					annotation.setBrokenViewAngle( AngleUV.ZERO );
				}
				annotation.setFigure1Offset( widthVal / -2, true );
				annotation.setFigure2Offset( widthVal / 2, true );
			}
		}

	}
}
