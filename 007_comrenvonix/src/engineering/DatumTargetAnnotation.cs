/*
 * Models a datum target as a row of touching circles with text labels, and builds both its line
 * figure and its text objects in the annotation's UV space. The fields datumRefs, targetType,
 * targetArea, areaDisplay and displayOutside drive getAnnotationFigure, createTextObjects and
 * getAttachmentPoint, which all lay circles at a pitch of 3.5 unscaled units and then scale by
 * getScale(). Each setter stores its value and calls resetCachedData, and the setters for area
 * display, target area and target type also recompute the leader arrowhead. The constructor adds a
 * leader, and getRootPoint, getLeader and getAttachmentPoint read the first leader.
 */
using System.Runtime;
namespace com.renvonix.engineering
{
	public class DatumTargetAnnotation : Annotation
	{
		/// <summary>
		/// Values of targetType; the drawing and text methods compare against the literals 0, 1 and
		/// 2 rather than these names.
		/// </summary>
		public const int POINT_TARGET = 0;
		public const int CIRCULAR_TARGET = 1;
		public const int RECTANGLE_TARGET = 2;
		/// <summary>
		/// Passed to getAnnotationOptions by setArrowHead to choose the options that decide whether
		/// the leader gets its arrowhead.
		/// </summary>
		public const int OVERRIDE_DATUM_TARGET_DRAW_ARROWHEAD = 16777216;
		public const int OVERRIDE_DATUM_TARGET_POINT_SIZE = 33554432;
		public const int OVERRIDE_DATUM_TARGET_COLOR = 50331648;
		/// <summary>
		/// Circle diameter; the figure and text methods write it, and its half 1.75, as literals.
		/// </summary>
		private const double SIZE = 3.5D;
		/// <summary>
		/// Turns the area symbol and area text of circular and rectangular targets on or off; it
		/// has no visible effect on point targets.
		/// </summary>
		private bool areaDisplay = true;
		/// <summary>
		/// Reference labels, one circle each for a point target; copyTransform and datumRefsCopy
		/// cast each element to string.
		/// </summary>
		private com.fenvovio.jgl.Sequence datumRefs = new com.fenvovio.jgl.Array();
		/// <summary>
		/// Moves the area text and symbol from inside the first circle (v about 0.75) up to v = 3,
		/// joined to the circle by a line and a dot.
		/// </summary>
		private bool displayOutside = false;
		private int targetType = 0;
		/// <summary>
		/// The circular target reads only [0]; the rectangular target shows "[0] x [1]", and
		/// copyTransform always reads both entries.
		/// </summary>
		private string[] targetArea = new string[]{
            "",
            ""};

		public DatumTargetAnnotation(AnnotationOptions options, EntityHeaderProperties headerProperties) : base(options, headerProperties)
		{
            // Without this leader, getRootPoint would have no first leader to read.
            getLeaders().add(new com.renvonix.engineering.Leader(options.annotationArrowHead));
			setHasLeader(true);
		}

		public override Annotation copyTransform(com.fenvovio.jgl.Sequence roots, com.renvonix.geometry.PointXYZ shoulder)
		{
			// The copy starts with its own constructor-made leader, which setLeaders below
			// replaces with the transformed leaders.
			com.renvonix.engineering.DatumTargetAnnotation datumTargetAnnotation = new com.renvonix.engineering.DatumTargetAnnotation(getAnnotationOptions(), getHeaderProperties().copy());
			superCopy(datumTargetAnnotation);
			datumTargetAnnotation.areaDisplay = areaDisplay;
			com.fenvovio.jgl.ForwardIterator forwardIterator = datumRefs.start();
			while (!forwardIterator.atEnd())
			{
                // Each reference goes into the copy's own Array, so later edits to one
                // annotation's list leave the other's alone.
                datumTargetAnnotation.datumRefs.add((string)forwardIterator.nextElement());
			}
			datumTargetAnnotation.displayOutside = displayOutside;
			datumTargetAnnotation.targetType = targetType;
			// Copied entry by entry into the copy's own array, so the two annotations do not share
			// targetArea.
			datumTargetAnnotation.targetArea[0] = targetArea[0];
			datumTargetAnnotation.targetArea[1] = targetArea[1];
			// The anchor moves to the shoulder point, and leadersCopyTransform maps the leaders
			// with the given roots and shoulder.
			datumTargetAnnotation.setAnchorPoint(new com.renvonix.geometry.PointHolderXYZ(shoulder));
			datumTargetAnnotation.setLeaders(leadersCopyTransform(roots, shoulder));
			return datumTargetAnnotation;
		}

		public override com.renvonix.geometry.FigureUV getAnnotationFigure()
		{
			com.renvonix.geometry.CompositeFigureUV compositeFigureUV = new com.renvonix.geometry.CompositeFigureUV();
			int bubbleCount = datumRefs.size();
			// A non-point target always shows one circle, and a point target with no references
			// still shows one empty circle.
			if (targetType != 0 || bubbleCount == 0)
			{
				bubbleCount = 1;
			}
			// E.g. three references on a point target give a base line from u = 0 to 10.5 and
			// circles of radius 1.75 centred at 1.75, 5.25 and 8.75, so neighbouring circles
			// touch.
			compositeFigureUV.addFigure(new com.renvonix.geometry.LineUV(new com.renvonix.geometry.PointUV(0D, 0D), new com.renvonix.geometry.PointUV(3.5D * bubbleCount, 0D)));
			for (int index = 0; index < bubbleCount; ++index)
			{
				compositeFigureUV.addFigure(new com.renvonix.geometry.CircleUV(new com.renvonix.geometry.PointUV(3.5D * index + 1.75D, 0D), 1.75D));
			}
			// Inside display of a circular target's area: a small circle crossed by a slash in the
			// left of the first circle, beside the area text that createTextObjects places at
			// (1.2, 0.75).
			if (areaDisplay && !displayOutside && targetType == 1)
			{
				compositeFigureUV.addFigure(new com.renvonix.geometry.CircleUV(new com.renvonix.geometry.PointUV(0.725D, 0.75D), 0.4D));
				compositeFigureUV.addFigure(new com.renvonix.geometry.LineUV(new com.renvonix.geometry.PointUV(0.225D, 0.25D), new com.renvonix.geometry.PointUV(1.125D, 1.25D)));
			}
			// Outside display: a short line from (1.2, 3) to (1.7, 3) is joined by a slanted line
			// to a dot of radius 0.1 at (1.75, 0.75) inside the first circle.
			if (displayOutside && targetType != 0)
			{
				if (areaDisplay && targetType == 1)
				{
					compositeFigureUV.addFigure(new com.renvonix.geometry.CircleUV(new com.renvonix.geometry.PointUV(2.35D, 3D), 0.4D));
					compositeFigureUV.addFigure(new com.renvonix.geometry.LineUV(new com.renvonix.geometry.PointUV(1.95D, 2.5D), new com.renvonix.geometry.PointUV(2.75D, 3.5D)));
				}
				compositeFigureUV.addFigure(new com.renvonix.geometry.LineUV(new com.renvonix.geometry.PointUV(1.2D, 3D), new com.renvonix.geometry.PointUV(new com.renvonix.geometry.PointUV(1.7D, 3D))));
				compositeFigureUV.addFigure(new com.renvonix.geometry.LineUV(new com.renvonix.geometry.PointUV(1.2D, 3D), new com.renvonix.geometry.PointUV(1.75D, 0.75D)));
				compositeFigureUV.addFigure(new com.renvonix.geometry.CircleUV(new com.renvonix.geometry.PointUV(1.75D, 0.75D), 0.1D));
			}
			// Everything above is built unscaled; createTextObjects scales its text positions by
			// the same getScale(), so figure and text stay aligned.
			compositeFigureUV.applyTransform(com.renvonix.geometry.TransformUV.newScale(getScale()));
			return compositeFigureUV;
		}

		public override com.renvonix.geometry.PointUV getAttachmentPoint()
		{
			com.renvonix.geometry.PointXYZ point = getAnchorPoint().getPoint();
			// The leader offset is taken from x and y alone, so the method works only when there
			// is a leader and the anchor lies on the XY plane, and returns null otherwise.
			if (hasLeader() && point.isOnPlane(geometry.PlaneXYZ.PLANE_XY))
			{
				com.renvonix.geometry.PointXYZ point2 = ((com.renvonix.engineering.Leader)getAllLeaders().front()).getToPoint().getPoint();
				com.renvonix.geometry.PointUV pointUV = new com.renvonix.geometry.PointUV(point2.x - point.x, point2.y - point.y);
				// Puts the circle sizes into the units of the UV offset, using getScale and
				// MILLIMETER_PER_POINTS.
				double scaleFactor = getScale() * MILLIMETER_PER_POINTS;
				if (bentLeader())
				{
					int bubbleCount = datumRefs.size();
					if (bubbleCount == 0 || targetType != 0 && bubbleCount > 1)
					{
						bubbleCount = 1;
					}
					// A bent leader attaches at the end of the row nearer its to-point: two
					// circles with scaleFactor 1 span 7, so a to-point at u = 5 (past 3.5) gives
					// (7, 0) and one at u = 2 gives the origin.
					if (3.5D * bubbleCount * scaleFactor / 2D < pointUV.u)
					{
						return new com.renvonix.geometry.PointUV(3.5D * bubbleCount * scaleFactor, 0D);
					}
					return com.renvonix.geometry.PointUV.ORIGIN_UV;
				}
				// A straight leader attaches where the line from the first circle's centre toward
				// the to-point crosses that circle; the first intersection is used, and null is
				// returned if there is none.
				com.renvonix.geometry.LineUV lineUV = new com.renvonix.geometry.LineUV(new com.renvonix.geometry.PointUV(1.75D * scaleFactor, 0D), pointUV);
				com.renvonix.geometry.CircleUV circleUV = new com.renvonix.geometry.CircleUV(new com.renvonix.geometry.PointUV(1.75D * scaleFactor, 0D), 1.75D * scaleFactor);
				com.fenvovio.jgl.Sequence sequence = circleUV.getIntersectionsWithLine(lineUV, false);
				if (!sequence.isEmpty())
				{
					return (com.renvonix.geometry.PointUV)sequence.front();
				}
			}
			return null;
		}

		public virtual com.renvonix.geometry.IPointProducerXYZ getRootPoint()
		{
			// Reads the first leader without the empty check that getLeader makes.
			return ((com.renvonix.engineering.Leader)getLeaders().front()).getToPoint();
		}

		public virtual com.fenvovio.jgl.Sequence getDatumRefs()
		{
			// Returns the stored sequence itself; setDatumRefs is the setter that also calls
			// resetCachedData.
			return datumRefs;
		}

		public override com.fenvovio.jgl.Sequence createTextObjects()
		{
			com.fenvovio.jgl.Sequence sequence = new com.fenvovio.jgl.Array();
			com.renvonix.utils.TextBundle textBundle = new com.renvonix.utils.TextBundle(getFont(), 34);
			int labelCount = datumRefs.size();
			// A non-point target gets one label; an empty list gives no label, although the figure
			// still draws one circle.
			if (targetType != 0 && labelCount > 1)
			{
				labelCount = 1;
			}
			for (int index = 0; index < labelCount; ++index)
			{
				// Each label sits in the lower half of its circle, e.g. index 1 at (5.25, -0.75)
				// before scaling.
				com.renvonix.geometry.PointUV pointUV = new com.renvonix.geometry.PointUV(1.75D + 3.5D * index, -0.75D);
				com.renvonix.engineering.Text text = new com.renvonix.engineering.Text(pointUV.scale(getScale()), textBundle, datumRefs.at(index).ToString());
                sequence.add(text);
			}
			if (areaDisplay)
			{
				com.renvonix.utils.TextBundle textBundle2 = new com.renvonix.utils.TextBundle(getFont(), 32);
				// Point targets add no area text; the circular case uses a bundle built with 32,
				// and the rectangular case reuses the label bundle built with 34.
				switch (targetType)
				{
					case 1:
						{
							com.renvonix.geometry.PointUV pointUV2 = !displayOutside ? new com.renvonix.geometry.PointUV(1.2D, 0.75D) : new com.renvonix.geometry.PointUV(2.8D, 3D);
							// E.g. "12" becomes " 12", placed at (1.2, 0.75) inside or (2.8, 3)
							// outside.
							string areaString = new java.lang.StringBuffer().append(" ").append(targetArea[0]).ToString();
							com.renvonix.engineering.Text areaText = new com.renvonix.engineering.Text(pointUV2.scale(getScale()), textBundle2, areaString);
                            sequence.add(areaText);
							break;
						}
					case 2:
						{
							com.renvonix.geometry.PointUV pointUV3 = !displayOutside ? new com.renvonix.geometry.PointUV(1.75D, 0.75D) : new com.renvonix.geometry.PointUV(1.8D, 3D);
							// E.g. {"10", "20"} gives "10 x 20", placed inside the first circle at
							// (1.75, 0.75) or on the outside line at (1.8, 3).
							string sizeString = new java.lang.StringBuffer().append(targetArea[0]).append(" x ").append(targetArea[1]).ToString();
							com.renvonix.engineering.Text sizeText = new com.renvonix.engineering.Text(pointUV3.scale(getScale()), textBundle, sizeString);
                            sequence.add(sizeText);
							break;
						}
				}
			}
			return sequence;
		}

		public virtual com.renvonix.engineering.Leader getLeader()
		{
			com.fenvovio.jgl.Sequence leaders = getLeaders();
			// Returns null when the leader list is empty.
			if (leaders.isEmpty())
			{
				return null;
			}
			return (com.renvonix.engineering.Leader)leaders.front();
		}

		public virtual string[] getTargetArea()
		{
			// Returns the array itself, so writes made through it change this annotation without
			// resetCachedData.
			return targetArea;
		}

		public virtual int getTargetType()
		{
			return targetType;
		}

		public virtual bool isAreaDisplay()
		{
			return areaDisplay;
		}

		public virtual bool isDisplayOutside()
		{
			return displayOutside;
		}

		public override bool isLeaderToTheRight()
		{
			// True only when an attachment point exists and is not the origin; for a bent leader
			// that means it attaches at the row's right end.
			return getAttachmentPoint() == null || getAttachmentPoint().Equals((com.renvonix.geometry.PointUV)((object)com.renvonix.geometry.PointUV.ORIGIN_UV)) ? false : true;
		}

		/// <summary>
		/// The leader of a point target ends in the annotation arrowhead when the options ask for
		/// one; a target that shows its area, and a target whose options draw no arrowhead, end
		/// the leader without one.
		/// </summary>
		private void setArrowHead()
		{
			AnnotationOptions options = getAnnotationOptions(OVERRIDE_DATUM_TARGET_DRAW_ARROWHEAD);
			ArrowHead arrowHead = options.annotationArrowHead;
			bool drawArrowHead = options.datumTargetDrawArrowhead && !(areaDisplay && targetType != 0);
			// When no head is drawn, a NONE-style head still keeps the length and width of the
			// options' arrowhead.
			setArrowHead(drawArrowHead ? arrowHead : new ArrowHead(arrowHead.getLength(), arrowHead.getWidth(), ArrowHead.NONE));
		}

		public virtual void setAreaDisplay(bool areaDisplay)
		{
			this.areaDisplay = areaDisplay;
			setArrowHead();
			resetCachedData();
		}

		public virtual void setDatumRefs(com.fenvovio.jgl.Sequence datumRefs)
		{
			this.datumRefs = datumRefs;
			resetCachedData();
		}

		public virtual void setDisplayOutside(bool displayOutside)
		{
			this.displayOutside = displayOutside;
			// The arrowhead is not recomputed here, since setArrowHead depends only on
			// areaDisplay, targetType and the options.
			resetCachedData();
		}

		public virtual void setTargetArea(string[] targetArea)
		{
			// Stores the caller's array itself; it needs at least two entries, because
			// copyTransform reads [0] and [1].
			this.targetArea = targetArea;
			setArrowHead();
			resetCachedData();
		}

		public virtual void setTargetType(int targetType)
		{
			this.targetType = targetType;
			// Like the other setters this resets cached data, so cached drawings pick up the
			// new target type.
			setArrowHead();
			resetCachedData();
		}

		public override string ToString()
		{
			// The display name comes from the locale table, not from the annotation's data.
			return com.renvonix.executive.locale.LString.getLocalizedString("DOM_DATUM_TARGET");
		}

		private com.fenvovio.jgl.Sequence datumRefsCopy()
		{
			// Builds a new Array holding each reference passed through StringImpl.toString; a
			// non-string element fails the cast.
			com.fenvovio.jgl.Sequence sequence = new com.fenvovio.jgl.Array();
			com.fenvovio.jgl.ForwardIterator forwardIterator = datumRefs.start();
			while (!forwardIterator.atEnd())
			{
                sequence.add(com.ms.vjsharp.lang.StringImpl.toString((string)forwardIterator.nextElement()));
			}
			return sequence;
		}

		private com.renvonix.geometry.FigureUV getUnitCircle()
		{
			com.renvonix.geometry.CompositeFigureUV compositeFigureUV = new com.renvonix.geometry.CompositeFigureUV();
			// Circle of radius 0.5 hatched with parallel 45-degree chords whose ends lie on it,
			// e.g. 0.353553² + 0.353553² ≈ 0.25 = 0.5².
			compositeFigureUV.addFigure(new com.renvonix.geometry.CircleUV(new com.renvonix.geometry.PointUV(0D, 0D), 0.5D));
			compositeFigureUV.addFigure(new com.renvonix.geometry.LineUV(new com.renvonix.geometry.PointUV(-0.353553D, -0.353553D), new com.renvonix.geometry.PointUV(0.353553D, 0.353553D)));
			compositeFigureUV.addFigure(new com.renvonix.geometry.LineUV(new com.renvonix.geometry.PointUV(-0.430715D, -0.253928D), new com.renvonix.geometry.PointUV(0.253938D, 0.430715D)));
			compositeFigureUV.addFigure(new com.renvonix.geometry.LineUV(new com.renvonix.geometry.PointUV(-0.253928D, -0.430715D), new com.renvonix.geometry.PointUV(0.430715D, 0.253938D)));
			compositeFigureUV.addFigure(new com.renvonix.geometry.LineUV(new com.renvonix.geometry.PointUV(-0.482963D, -0.129409D), new com.renvonix.geometry.PointUV(0.129409D, 0.482963D)));
			compositeFigureUV.addFigure(new com.renvonix.geometry.LineUV(new com.renvonix.geometry.PointUV(0.482963D, 0.129409D), new com.renvonix.geometry.PointUV(-0.129409D, -0.482963D)));
			compositeFigureUV.addFigure(new com.renvonix.geometry.LineUV(new com.renvonix.geometry.PointUV(-0.499019D, 0.031312D), new com.renvonix.geometry.PointUV(-0.031312D, 0.499019D)));
			compositeFigureUV.addFigure(new com.renvonix.geometry.LineUV(new com.renvonix.geometry.PointUV(0.499019D, -0.031312D), new com.renvonix.geometry.PointUV(0.031312D, -0.499019D)));
			return compositeFigureUV;
		}

		private com.renvonix.geometry.FigureUV getUnitSquare()
		{
			com.renvonix.geometry.CompositeFigureUV compositeFigureUV = new com.renvonix.geometry.CompositeFigureUV();
			// Square from (-0.5, -0.5) to (0.5, 0.5), hatched by seven parallel 45-degree lines
			// whose ends step 0.25 along the edges.
			compositeFigureUV.addFigure(new com.renvonix.geometry.RectangleUV(new com.renvonix.geometry.ExtentUV(new com.renvonix.geometry.PointUV(-0.5D, -0.5D), new com.renvonix.geometry.PointUV(0.5D, 0.5D))));
			compositeFigureUV.addFigure(new com.renvonix.geometry.LineUV(new com.renvonix.geometry.PointUV(-0.5D, -0.5D), new com.renvonix.geometry.PointUV(0.5D, 0.5D)));
			compositeFigureUV.addFigure(new com.renvonix.geometry.LineUV(new com.renvonix.geometry.PointUV(-0.5D, -0.25D), new com.renvonix.geometry.PointUV(0.25D, 0.5D)));
			compositeFigureUV.addFigure(new com.renvonix.geometry.LineUV(new com.renvonix.geometry.PointUV(-0.5D, 0D), new com.renvonix.geometry.PointUV(0D, 0.5D)));
			compositeFigureUV.addFigure(new com.renvonix.geometry.LineUV(new com.renvonix.geometry.PointUV(-0.5D, 0.25D), new com.renvonix.geometry.PointUV(-0.25D, 0.5D)));
			compositeFigureUV.addFigure(new com.renvonix.geometry.LineUV(new com.renvonix.geometry.PointUV(-0.25D, -0.5D), new com.renvonix.geometry.PointUV(0.5D, 0.25D)));
			compositeFigureUV.addFigure(new com.renvonix.geometry.LineUV(new com.renvonix.geometry.PointUV(0D, -0.5D), new com.renvonix.geometry.PointUV(0.5D, 0D)));
			compositeFigureUV.addFigure(new com.renvonix.geometry.LineUV(new com.renvonix.geometry.PointUV(0.25D, -0.5D), new com.renvonix.geometry.PointUV(0.5D, -0.25D)));
			return compositeFigureUV;
		}
	}
}
