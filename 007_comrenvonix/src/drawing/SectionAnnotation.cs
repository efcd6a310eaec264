/*
 * Builds a section-view marker: a section line whose first and last segments each get an end
 * symbol (arrow plus stem lines) and a text label showing the annotation's name. Symbols are drawn
 * at unit scale in a local frame by generateFigure. Side transforms then place them, built from
 * the scale, the angle of the first or last line segment, and the arrow points. The arrow points
 * are measured from the figure's start and multiplied by FIGURE_SCALE_FACTOR. Reversing or
 * replacing the section line moves the anchor back to the line's start and clears the cached child
 * annotations, which are InnerClass objects that each draw one label at an offset from the parent
 * anchor. Text offsets are stored in the local frame, and the displacement accessors convert them
 * to and from the rotated, scaled frame.
 */
using com.fenvovio.jgl;
using com.renvonix.geometry;
using com.renvonix.utils;
using com.renvonix.engineering;
using com.renvonix.drawing;

namespace com.renvonix.drawing
{
	/// <summary>
	/// The four style constants pick the ANSI or ISO layout in generateFigure, generateTextPoint
	/// and positionLeader; for any other style value generateFigure returns an empty figure and
	/// positionLeader sets no leader points.
	/// </summary>
	public class SectionAnnotation : ViewDefinitionProducer
{
	public const int ANSI_STYLE_CLOSED = 0;

	public const int ANSI_STYLE_OPEN = 1;

	public const int ISO_STYLE_CLOSED = 2;

	public const int ISO_STYLE_OPEN = 3;

	/// <summary>
	/// Arrow points are the segment ends minus the figure start, times this factor. For example, a
	/// segment starting 2 units along u from the figure start gives an arrow point of (30, 0); the
	/// displacement accessors divide by it again.
	/// </summary>
	private static double FIGURE_SCALE_FACTOR = 15.0;

	private static PointUV START_POINT = new PointUV(0.0, 0.0);

	private static PointUV END_POINT = new PointUV(-1.0, 0.0);

	/// <summary>
	/// generateTextPoint places the label below the symbol origin by the arrow length times this
	/// ratio: with length 1.524 that is -0.9144 for ISO and -0.762 for ANSI.
	/// </summary>
	private static double ISO_TEXT_OFFSET_RATIO = 0.6;

	private static double ANSI_TEXT_OFFSET_RATIO = 0.5;

	/// <summary>
	/// Filled on first use by getArrows or getOverriddenLeaders, because getArrowHead builds a new
	/// object on every call.
	/// </summary>
	private ArrowHead arrowHead = null;

	/// <summary>
	/// Base arrow size; getOverriddenLeaders multiplies it by getScale() and MILLIMETER_PER_POINTS
	/// on a copy.
	/// </summary>
	private const double SECTION_ANNOTATION_ARROW_LENGTH = 1.524;

	private const double SECTION_ANNOTATION_ARROW_WIDTH = 0.635;

	private DetailingOptions detailingOptions;

	private bool leadersAdded = false;

	private LineUV planeDefinitionLine;

	/// <summary>
	/// Cache for getChildAnnotations; null means rebuild, and resetCachedData sets it back to null.
	/// </summary>
	private Array childAnnotations = null;

	/// <summary>
	/// Offsets in the local symbol frame, added before the side transform rotates and scales them.
	/// </summary>
	private VectorUV startTextOffset;

	private VectorUV endTextOffset;

		public SectionAnnotation(AnnotationOptions options, DetailingOptions detailingOptions, EntityHeaderProperties headerProperties,
			CompositeFigureUV sectionLine, LineUV planeDefinitionLine, string name, VectorUV targetStartTextOffset, VectorUV targetEndTextOffset)
			: this(options, detailingOptions, headerProperties, name)
		{
			setViewDefinitionFigure(sectionLine);
			// The anchor is kept at the section line's start; the arrow points and
			// getNewViewDefinitionFigure measure from it.
			setAnchorPoint(sectionLine.getStart().asXYZ());
			this.planeDefinitionLine = planeDefinitionLine;
			// Copied into new vectors so the caller's vectors are not shared with this annotation.
			this.startTextOffset = new VectorUV(targetStartTextOffset.u, targetStartTextOffset.v);
			this.endTextOffset = new VectorUV(targetEndTextOffset.u, targetEndTextOffset.v);
		}

		public SectionAnnotation(AnnotationOptions options, DetailingOptions detailingOptions, EntityHeaderProperties headerProperties,
			CompositeFigureUV sectionLine, LineUV planeDefinitionLine, string name)
			: this(options, detailingOptions, headerProperties, sectionLine, planeDefinitionLine, name, new VectorUV(0.0, 0.0), new VectorUV(0.0, 0.0))
		{
		}

		/// <summary>
		/// Sets a default plane line one unit along u from the origin and zero offsets, but no
		/// section line; the arrow and text methods read the view-definition figure, so one must be
		/// set first.
		/// </summary>
		public SectionAnnotation(AnnotationOptions options, DetailingOptions detailingOptions, EntityHeaderProperties headerProperties, string name)
			: base(options, headerProperties, name)
		{
			this.planeDefinitionLine = new LineUV(PointUV.ORIGIN_UV, new PointUV(1.0, 0.0));
			this.startTextOffset = new VectorUV(0.0, 0.0);
			this.endTextOffset = new VectorUV(0.0, 0.0);
			this.detailingOptions = detailingOptions;
		}

		/// <summary>
		/// Builds one end symbol with its origin at the arrow point and every length a multiple of
		/// scale. ANSI: arrow between (0,2s) and (0,s), stem from the origin up to 2s less the
		/// arrowhead's endpoint offset, and a tick to +s on the first figure or -s otherwise. ISO:
		/// arrow between the origin and (0,-s), stem from -s to -3s, and a bar from -s to +s.
		/// </summary>
		public static FigureUV generateFigure(PointUV origin, bool firstFigure, int sectionLineStyle, ArrowHead arrowHead, double scale, bool includeFilledArrows)
		{
			CompositeFigureUV figure = new CompositeFigureUV();

			bool isArrowFilled = arrowHead.isFilled();

			switch (sectionLineStyle)
			{
				case ANSI_STYLE_OPEN:
				case ANSI_STYLE_CLOSED:
					// A filled head is drawn only when includeFilledArrows is set, with its fill
					// before its outline; otherwise the arrow is left out and the lines are still
					// drawn.
					if (!isArrowFilled || includeFilledArrows)
					{
						if (isArrowFilled)
						{
							figure.addFigure(arrowHead.getFillFigure(origin.offset(0.0, 2.0 * scale), origin.offset(0.0, scale), scale));
						}
						figure.addFigure(arrowHead.getFigure(origin.offset(0.0, 2.0 * scale), origin.offset(0.0, scale), scale));
					}
					//Main line
					figure.addFigure(new LineUV(origin, origin.offset(0.0, (2.0 * scale) - arrowHead.getEndpointOffsetLength(scale))));

					//horizontal line at end with projection/view mark
					if (firstFigure)
					{
						figure.addFigure(new LineUV(origin, origin.offset(scale, 0.0)));
					}
					else
					{
						figure.addFigure(new LineUV(origin, origin.offset(-scale, 0.0)));
					}
					break;

				case ISO_STYLE_OPEN:
				case ISO_STYLE_CLOSED:
					if (!isArrowFilled || includeFilledArrows)
					{
						if (isArrowFilled)
						{
							figure.addFigure(arrowHead.getFillFigure(origin, origin.offset(0.0, -scale), scale));
						}
						figure.addFigure(arrowHead.getFigure(origin, origin.offset(0.0, -scale), scale));
					}
					//Main line
					figure.addFigure(new LineUV(origin.offset(0.0, -scale), origin.offset(0.0, -3.0 * scale)));

					//horizontal line at end with projection/view mark
					figure.addFigure(new LineUV(origin.offset(-scale, 0.0), origin.offset(scale, 0.0)));
					break;
			}
			return figure;

		}

		/// <summary>
		/// After the base moves the figure, the anchor is put back on the figure's new start so the
		/// two stay together.
		/// </summary>
		public override void applyTransform(TransformUV transform)
		{
			base.applyTransform(transform);
			setAnchorPoint(getViewDefinitionFigure().getStart().asXYZ());
		}

		public override Annotation copyTransform(Sequence roots, com.renvonix.geometry.PointXYZ shoulder)
		{
			// The new annotation takes the current section line, plane line, name and both text
			// offsets; only the header properties are explicitly copied.
			Annotation newAnnotation = new SectionAnnotation(base.getAnnotationOptions(), this.detailingOptions, base.getHeaderProperties().copy(),
				getViewDefinitionFigure(), this.getPlaneDefinitionLine(), getName(), startTextOffset, endTextOffset);
			return newAnnotation;
		}

		public override ArrowHead getArrowHead()
		{
			// A new head on each call, so changes to it do not reach the cached arrowHead.
			return new ArrowHead(SECTION_ANNOTATION_ARROW_LENGTH, SECTION_ANNOTATION_ARROW_WIDTH, 13);
		}

		/// <summary>
		/// Builds the two label children once: each text point from generateTextPoint is scaled by
		/// MILLIMETER_PER_POINTS and then, in createChildAnnotation, added to this annotation's
		/// anchor.
		/// </summary>
		public override Sequence getChildAnnotations()
		{
			if (childAnnotations == null)
			{
				childAnnotations = new Array();

				TransformUV transformFigureScale = TransformUV.newScale(MILLIMETER_PER_POINTS);

				PointUV textStartPoint = transformFigureScale.transform(generateTextPoint(getStartSideTransform(), startTextOffset));

				childAnnotations.add(createChildAnnotation(textStartPoint.asXYZ(), null));

				PointUV textEndPoint = transformFigureScale.transform(generateTextPoint(getEndSideTransform(), endTextOffset));

				childAnnotations.add(createChildAnnotation(textEndPoint.asXYZ(), null));
			}

			return childAnnotations;
		}

		public override FontDescription getFont()
		{
			return detailingOptions.sectionViewFont;
		}

		/// <summary>
		/// The arrow symbols are scaled by MILLIMETER_PER_POINTS and moved to the anchor. Closed
		/// styles also add the section line shifted onto the anchor; open styles show only the end
		/// symbols.
		/// </summary>
		public override CompositeFigureUV getOverriddenLeaderFigure()
		{
			CompositeFigureUV overriddenLeaderFigure = (CompositeFigureUV) this.getArrows();
			overriddenLeaderFigure.applyTransform(TransformUV.newScale(MILLIMETER_PER_POINTS));
			PointXYZ point = this.getAnchorPoint().getPoint();

			overriddenLeaderFigure.applyTransform(TransformUV.newTranslation(point.x, point.y));

			switch (this.getStyle())
			{
				case ANSI_STYLE_CLOSED:
				case ISO_STYLE_CLOSED:
					overriddenLeaderFigure.addFigures(this.getNewViewDefinitionFigure().getFigures());
					break;
			}
			return overriddenLeaderFigure;
		}

		/// <summary>
		/// Makes one leader per end, both using a resized copy of the arrow head. Each is placed by
		/// the scale, the segment angle, the anchor, and that end's arrow point scaled by
		/// MILLIMETER_PER_POINTS.
		/// </summary>
		public override Sequence getOverriddenLeaders()
		{
			Sequence leaders = new Array();

			if (arrowHead == null)
			{
				arrowHead = getArrowHead();
			}
			// A shallow copy, so the resize below leaves the cached arrowHead at its base size for
			// getArrows.
			ArrowHead headCopy = (ArrowHead) arrowHead.MemberwiseClone();

			headCopy.setLength(SECTION_ANNOTATION_ARROW_LENGTH * getScale() * MILLIMETER_PER_POINTS);
			headCopy.setWidth(SECTION_ANNOTATION_ARROW_WIDTH * getScale() * MILLIMETER_PER_POINTS);

			PointXYZ point = this.getAnchorPoint().getPoint();

			TransformUV startTransform = TransformUV.newConcatenation
			(
				new TransformUV[]
				{
					TransformUV.newScale(this.getScale()),
					TransformUV.newRotation(this.getStartArrowAngle()),
					TransformUV.newTranslation(point.x, point.y),
					TransformUV.newTranslation(this.getStartArrowPoint().scale(MILLIMETER_PER_POINTS))
				}
			);
			Leader startLeader = new Leader(headCopy);

			this.positionLeader(startLeader, startTransform);

			leaders.add(startLeader);

			TransformUV endTransform = TransformUV.newConcatenation
			(
				new TransformUV[]
				{
					TransformUV.newScale(this.getScale()),
					TransformUV.newRotation(this.getEndArrowAngle()),
					TransformUV.newTranslation(point.x, point.y),
					TransformUV.newTranslation(this.getEndArrowPoint().scale(MILLIMETER_PER_POINTS))
				}
			);
			// Both leaders share the same resized head copy.
			Leader endLeader = new Leader(headCopy);

			this.positionLeader(endLeader, endTransform);

			leaders.add(endLeader);

			return leaders;
		}

		public virtual LineUV getPlaneDefinitionLine()
		{
			return planeDefinitionLine;
		}

		public virtual int getStyle()
		{
			return detailingOptions.sectionViewStyle;
		}

		/// <summary>
		/// Reverses the plane line and section line in place so the ends swap. The anchor moves to
		/// the new start, and the cache is cleared so the labels are rebuilt at the swapped ends.
		/// </summary>
		public virtual void reverseSectionLine()
		{
			this.planeDefinitionLine.reverse();
			FigureUV viewDefinitionFigure = this.getViewDefinitionFigure();
			viewDefinitionFigure.reverse();
			this.setAnchorPoint(viewDefinitionFigure.getStart().asXYZ());
			this.resetCachedData();
		}

		public override void resetCachedData()
		{
			// Dropping the child annotations makes the next getChildAnnotations rebuild them from
			// the current geometry and offsets.
			base.resetCachedData();
			childAnnotations = null;
		}

		public virtual void setDefaultDetailingOptions(DetailingOptions defaultDetailingOptions)
		{
			detailingOptions = defaultDetailingOptions;
		}

		public virtual void setPlaneDefinitionLine(LineUV planeDefinitionLine)
		{
			this.planeDefinitionLine = planeDefinitionLine;
		}

		public virtual void setSectionLine(LineUV sectionLine)
		{
			// A single line replaces the whole view-definition figure; the anchor and cache follow
			// the same rule as in reverseSectionLine.
			setViewDefinitionSingleFigure(sectionLine);
			setAnchorPoint(sectionLine.getStart().asXYZ());
			this.resetCachedData();
		}

		public override bool showBentLeader()
		{
			return false;
		}

		/// <summary>
		/// Both labels carry the same name, at the local text points from generateTextPoint; unlike
		/// the child annotations, these are not scaled by MILLIMETER_PER_POINTS.
		/// </summary>
		public override Sequence createTextObjects()
		{
			Sequence objects = new Array();

			TextBundle tBundle = new TextBundle(getFont(), 34);

			Text startText = new Text(generateTextPoint(getStartSideTransform(), startTextOffset), tBundle, getName());

			Text endText = new Text(generateTextPoint(getEndSideTransform(), endTextOffset), tBundle, getName());

			objects.add(startText);
			objects.add(endText);

			return objects;
		}

		/// <summary>
		/// Only the end symbols are returned; the section line itself is added in
		/// getOverriddenLeaderFigure, and only for closed styles.
		/// </summary>
		public override FigureUV getAnnotationFigure()
		{
			//Get the arrows at the ends of the line
			CompositeFigureUV figure = new CompositeFigureUV();
			figure.addFigure(getArrows());
			return figure;
		}

		/// <summary>
		/// Copies the section line and shifts it so its start lands on the anchor. For example,
		/// start (1,2) and anchor (4,6) give a shift of (3,4).
		/// </summary>
		public override CompositeFigureUV getNewViewDefinitionFigure()
		{
			PointXYZ anchor = this.getAnchorPoint().getPoint();
			PointUV anchorT = new PointUV(anchor.x, anchor.y);
			PointUV oldAnchor = this.getViewDefinitionFigure().getStart();
			TransformUV u = TransformUV.newTranslation(anchorT.subtract(oldAnchor));
			CompositeFigureUV figureCopy = (CompositeFigureUV) (getViewDefinitionFigure().copy());
			figureCopy.applyTransform(u);
			return figureCopy;
		}

		/// <summary>
		/// The anchor argument is an offset from the parent anchor. Callers here pass a null
		/// display figure, so the child's getAnnotationFigure returns null.
		/// </summary>
		private SectionAnnotation createChildAnnotation(PointXYZ anchor, FigureUV displayDefinitionFigure)
		{
			PointXYZ parentAnchor = getAnchorPoint().getPoint();
			SectionAnnotation annotation = new InnerClass(this, getAnnotationOptions(),
				this.detailingOptions,
				getHeaderProperties(),
				getViewDefinitionFigure(),
				getPlaneDefinitionLine(),
				getName(),
				displayDefinitionFigure);
			annotation.setAnchorPoint(parentAnchor.add(anchor));
			return annotation;
		}

		/// <summary>
		/// For example, ANSI with offset (2,0): the point (0,-0.762) plus (2,0) is (2,-0.762),
		/// which the side transform then scales, rotates and, for the end side, shifts.
		/// </summary>
		private PointUV generateTextPoint(TransformUV sideTransform, VectorUV textOffset)
		{
			int style = this.getStyle();
			double arrowHeadLength = getArrowHead().getLength();
			double textYOffset = -arrowHeadLength * (style == SectionAnnotation.ISO_STYLE_CLOSED || style == SectionAnnotation.ISO_STYLE_OPEN ? ISO_TEXT_OFFSET_RATIO : ANSI_TEXT_OFFSET_RATIO);

			PointUV textPoint = PointUV.ORIGIN_UV.offset(0.0, textYOffset);
			textPoint = textPoint.add(textOffset.asPoint());

			PointUV result = sideTransform.transform(textPoint);

			return result;
		}

		/// <summary>
		/// The start symbol uses firstFigure true and the end symbol false, so the ANSI ticks point
		/// opposite ways.
		/// </summary>
		private FigureUV getArrows()
		{
			PointUV startPoint = getStartArrowPoint();
			PointUV endPoint = getEndArrowPoint();

			AngleUV startAngle = this.getStartArrowAngle();
			AngleUV endAngle = this.getEndArrowAngle();

			if (arrowHead == null)
			{
				arrowHead = getArrowHead();
			}

			CompositeFigureUV arrows = new CompositeFigureUV();

			int style = this.getStyle();

			FigureUV startSideArrow = SectionAnnotation.generateFigure(PointUV.ORIGIN_UV, true, style, this.arrowHead, 1.0, true);
			startSideArrow.applyTransform(getStartSideTransform());
			arrows.addFigure(startSideArrow);

			FigureUV endSideArrow = SectionAnnotation.generateFigure(PointUV.ORIGIN_UV, false, style, this.arrowHead, 1.0, true);
			endSideArrow.applyTransform(getEndSideTransform());
			arrows.addFigure(endSideArrow);
			return arrows;
		}

		private PointUV getEndArrowPoint()
		{
			// Every segment of the ordered figure must be a LineUV, or this cast throws. For
			// example, a single segment from (0,0) to (4,0) gives an end arrow point of (60,0).
			PointUV rawPoint = ((LineUV)getOrderedViewDefinitionFigure().getFigures().back()).getEnd();
			PointUV point = rawPoint.subtract(getViewDefinitionFigure().getStart());
			point = point.scale(FIGURE_SCALE_FACTOR);

			return point;
		}

		private AngleUV getEndArrowAngle()
		{
			return ((LineUV)getOrderedViewDefinitionFigure().getFigures().back()).getAngle();
		}

		/// <summary>
		/// Scales, rotates by the last segment's angle, and shifts by the end arrow point minus the
		/// start arrow point, because the start side uses no shift and its arrow point is the local
		/// origin.
		/// </summary>
		private TransformUV getEndSideTransform()
		{
			PointUV offset = getEndArrowPoint().subtract(getStartArrowPoint());

			TransformUV t = TransformUV.newScale(getScale());
			TransformUV a = TransformUV.newRotation(getEndArrowAngle());
			TransformUV r = TransformUV.newTranslation(offset);
			return t.multiply(a).multiply(r);
		}

		/// <summary>
		/// Uses the first open figure. A lone figure is wrapped in a new composite so callers can
		/// take front() and back() in the same way.
		/// </summary>
		private CompositeFigureUV getOrderedViewDefinitionFigure()
		{
			FigureUV openFigure = (FigureUV) this.getViewDefinitionFigure().getOpenFigures().front();
			CompositeFigureUV figureToReturn;
			if (openFigure is CompositeFigureUV)
			{
				figureToReturn = (CompositeFigureUV) openFigure;
			}
			else
			{
				figureToReturn = new CompositeFigureUV();
				figureToReturn.addFigure(openFigure);
			}
			return figureToReturn;
		}

		private PointUV getStartArrowPoint()
		{
			PointUV point = ((LineUV)getOrderedViewDefinitionFigure().getFigures().front()).getStart().subtract(getViewDefinitionFigure().getStart()).scale(FIGURE_SCALE_FACTOR);

			return point;
		}

		public virtual VectorUV getStartTextOffset()
		{
			return this.startTextOffset;
		}
		public virtual void setStartTextOffset(VectorUV target)
		{
			this.startTextOffset = target;
			resetCachedData();
		}
		/// <summary>
		/// Maps the stored offset into the displayed frame: rotate by the start angle, multiply by
		/// the scale, then divide by FIGURE_SCALE_FACTOR. For example, (30,0) at angle 0 and scale
		/// 1 gives (2,0).
		/// </summary>
		public virtual VectorUV getStartTextDisplacement()
		{
			VectorUV textOffsetAtZeroRotation = new VectorUV(startTextOffset.u, startTextOffset.v);

			TransformUV rotation = TransformUV.newRotation(getStartArrowAngle());
			textOffsetAtZeroRotation = rotation.transform(textOffsetAtZeroRotation);

			textOffsetAtZeroRotation = textOffsetAtZeroRotation.scale(this.getScale());

			textOffsetAtZeroRotation = textOffsetAtZeroRotation.scale(1.0 / FIGURE_SCALE_FACTOR);

			return textOffsetAtZeroRotation;
		}
		/// <summary>
		/// Inverse of getStartTextDisplacement: multiply by FIGURE_SCALE_FACTOR, divide by the
		/// scale, then undo the rotation, so (2,0) at scale 1 and angle 0 is stored as (30,0).
		/// </summary>
		public virtual void setStartTextDisplacement(VectorUV target)
		{
			target = target.scale(FIGURE_SCALE_FACTOR);
			target = target.scale(1.0 / this.getScale());

			TransformUV rotation = TransformUV.newRotation(getStartArrowAngle());
			rotation = rotation.invert();
			target = rotation.transform(target);

			this.startTextOffset = target;

			resetCachedData();
		}

		public virtual VectorUV getEndTextOffset()
		{
			return this.endTextOffset;
		}
		public virtual void setEndTextOffset(VectorUV target)
		{
			this.endTextOffset = target;
			resetCachedData();
		}
		/// <summary>
		/// Same mapping as getStartTextDisplacement, using the last segment's angle.
		/// </summary>
		public virtual VectorUV getEndTextDisplacement()
		{
			VectorUV textOffsetAtZeroRotation = new VectorUV(endTextOffset.u, endTextOffset.v);

			TransformUV rotation = TransformUV.newRotation(getEndArrowAngle());
			textOffsetAtZeroRotation = rotation.transform(textOffsetAtZeroRotation);

			textOffsetAtZeroRotation = textOffsetAtZeroRotation.scale(this.getScale());

			textOffsetAtZeroRotation = textOffsetAtZeroRotation.scale(1.0 / FIGURE_SCALE_FACTOR);

			return textOffsetAtZeroRotation;
		}
		/// <summary>
		/// Inverse of getEndTextDisplacement; clearing the cache moves the child labels to the new
		/// offset.
		/// </summary>
		public virtual void setEndTextDisplacement(VectorUV target)
		{
			target = target.scale(FIGURE_SCALE_FACTOR);
			target = target.scale(1.0 / this.getScale());

			TransformUV rotation = TransformUV.newRotation(getEndArrowAngle());
			rotation = rotation.invert();
			target = rotation.transform(target);

			this.endTextOffset = target;

			resetCachedData();
		}

		private AngleUV getStartArrowAngle()
		{
			return ((LineUV)getOrderedViewDefinitionFigure().getFigures().front()).getAngle();
		}

		/// <summary>
		/// No translation is applied, so the start side's local origin maps to the start arrow
		/// point once the anchor is added.
		/// </summary>
		private TransformUV getStartSideTransform()
		{
			TransformUV s = TransformUV.newScale(getScale());
			TransformUV a = TransformUV.newRotation(getStartArrowAngle());
			return s.multiply(a);
		}

		/// <summary>
		/// Sets where a leader points to and where it comes from, in the local symbol frame before
		/// the transform. ANSI puts both points above the origin; ISO points to the origin from a
		/// point below it.
		/// </summary>
		private void positionLeader(Leader leader, TransformUV transform)
		{
			PointUV origin = PointUV.ORIGIN_UV;

			switch (this.getStyle())
			{
				case ANSI_STYLE_CLOSED:
				case ANSI_STYLE_OPEN:
					{
						leader.setToPoint(new PointHolderXYZ(transform.transform(origin.offset(0.0, 0.7055555555555555)).asXYZ()));
						leader.setFromPoint(new PointHolderXYZ(transform.transform(origin.offset(0.0, MILLIMETER_PER_POINTS)).asXYZ()));
						break;
					}
				case ISO_STYLE_CLOSED:
				case ISO_STYLE_OPEN:
					{
						leader.setToPoint(new PointHolderXYZ(transform.transform(origin).asXYZ()));
						leader.setFromPoint(new PointHolderXYZ(transform.transform(origin.offset(0.0, -0.35277777777777775)).asXYZ()));
						break;
					}
			}
		}

		/// <summary>
		/// A label-only child: it draws one name text at its own anchor, shows the supplied display
		/// figure, and reports no children of its own.
		/// </summary>
		public class InnerClass : SectionAnnotation
		{
			private SectionAnnotation parent;

			public readonly FigureUV displayDefinitionFigure;

			public InnerClass(SectionAnnotation parent, AnnotationOptions options, DetailingOptions detailingOptions, EntityHeaderProperties headerProperties,
				CompositeFigureUV sectionLine, LineUV planeDefinitionLine, string name, FigureUV displayDefinitionFigure)
				: base(options, detailingOptions, headerProperties, sectionLine, planeDefinitionLine, name)
			{
				this.parent = parent;
				this.displayDefinitionFigure = displayDefinitionFigure;
			}

			public override Sequence createTextObjects()
			{
				TextBundle tBundle = new TextBundle(getFont(), 34);
				// The text sits at the local origin because createChildAnnotation has already
				// placed the anchor at the label position.
				return new Array(1, new Text(PointUV.ORIGIN_UV, tBundle, getName()));
			}

			public override FigureUV getAnnotationFigure()
			{
				return displayDefinitionFigure;
			}

			public override bool hasChildAnnotations()
			{
				return false;
			}
		}
	}
}
