/*
 * Draws a datum label as a rectangle around the datum name, with at most one leader. The figure is
 * built at the origin and scaled by the annotation scale and the name length. It is then moved by
 * an anchor offset chosen from the leader direction, then by the screen point. Eight attachment
 * points come from the rectangle's corners and midpoints and are cached in a non-serialized array;
 * name changes and re-transforms clear it, and methods that need it rebuild it. The attachment
 * choice, a fixed index or a smart anchor picked from the leader angle, also decides whether a
 * bent leader is suppressed.
 */
namespace com.renvonix.engineering
{
	
	/// <summary> Title:        DatumAnnotation
	/// 
	/// </summary>
	public class DatumAnnotation : Annotation
	{
		
		/// <summary>
		/// The position of each label is the index used by getAttachmentPoint and by the points
		/// array built in getAttachmentPointsArray; indexes 6 and 7 suppress the bent leader when
		/// chosen by hand.
		/// </summary>
		private static readonly System.String[] attachmentOptions = {"Left-Bottom", "Left-Middle", "Left-Top", "Right-Bottom", "Right-Middle", "Right-Top", "Bottom-Middle", "Top-Middle"};
		
		private System.String name;
		private int standard;
		private com.renvonix.geometry.PointUV anchorOffset;
		
		private com.renvonix.geometry.PointUV root;
		
		/// <summary>
		/// Not serialized; getAttachmentPointsArray rebuilds it from the current figure when it is
		/// null.
		/// </summary>
		[System.NonSerialized]
		[com.ms.vjsharp.cor.JavaFlags(130)]private com.renvonix.geometry.PointUV[] attachmentPoints;
		/// <summary>
		/// Not serialized; setupAttachmentAndBendSettings recomputes it before showBentLeader reads
		/// it.
		/// </summary>
		[System.NonSerialized]
		[com.ms.vjsharp.cor.JavaFlags(130)]private bool suppressBentLeader;

        public DatumAnnotation(AnnotationOptions options, EntityHeaderProperties headerProperties, com.renvonix.geometry.IPointProducerXYZ anchorPoint, com.fenvovio.jgl.Sequence leaders, System.String name, bool hasLeader)
            : base(options, anchorPoint, leaders, headerProperties)
		{
			this.name = name;
			standard = 0;
			anchorOffset = com.renvonix.geometry.PointUV.ORIGIN_UV;
			
			root = com.renvonix.geometry.PointUV.ORIGIN_UV;
			attachmentPoints = null;
			setHasLeader(hasLeader);
			// Index 1 is the Left-Middle entry of attachmentOptions.
			setAttachmentPointIndex(1);

        }

        public DatumAnnotation(AnnotationOptions options, EntityHeaderProperties headerProperties)
            : base(options, headerProperties)  
		{
			standard = 0;
			anchorOffset = com.renvonix.geometry.PointUV.ORIGIN_UV;
			
			root = com.renvonix.geometry.PointUV.ORIGIN_UV;
			attachmentPoints = null;
			setAttachmentPointIndex(1);

        }

        public override Annotation copyTransform(com.fenvovio.jgl.Sequence roots, com.renvonix.geometry.PointXYZ shoulder)
		{ // Returns a copy of this with points copied through transformation
			// The copy gets a new point holder at the shoulder, leaders transformed from the
			// roots, a new string copy of the name and a copy of the header properties.
			DatumAnnotation annotation = new DatumAnnotation(getAnnotationOptions(), getHeaderProperties().copy(), new com.renvonix.geometry.PointHolderXYZ(shoulder), leadersCopyTransform(roots, shoulder), com.ms.vjsharp.lang.StringImpl.createString(name), hasLeader());
			
			superCopy(annotation);
			annotation.setSmartAnchor(smartAnchor());
			annotation.setAttachmentPointIndex(getAttachmentPointIndex());
			// This private flag is copied directly, while the attachment point cache is left null
			// and rebuilt on demand.
			annotation.suppressBentLeader = suppressBentLeader;
			return annotation;
		}
		
		public override bool deriveSmartAnchorPoint()
		{
			return false;
		}
		
		public virtual com.renvonix.geometry.PointUV getAnchorOffset()
		{
			return anchorOffset;
		}
		
		public override ArrowHead getArrowHead()
		{
			return getAnnotationOptions(1).datumArrowHead;
		}
		
		public override com.renvonix.geometry.PointUV getAttachmentPoint()
		{ // Overridden for datums because their attachmentPoints array could be null
			DatumAnnotation datum = this;
			
			if (!hasLeader())
				return null;
			com.renvonix.geometry.PointUV[] at = datum.getAttachmentPointsArray();
			if (at == null)
				return null;
			// Recomputes the smart anchor offset and the bend flag before reading them, because
			// neither survives serialization.
			datum.setupAttachmentAndBendSettings(); // Set these anew
			
			// A smart anchor returns the offset just computed; otherwise the index must lie in
			// 0..7, and anything else gives null.
			if (smartAnchor())
				return anchorOffset;
			else
				return (getAttachmentPointIndex() > -1) && (getAttachmentPointIndex() < 8)?at[getAttachmentPointIndex()]:null;
		}
		
		public virtual Leader getLeader()
		{ // Only one allowed
			com.fenvovio.jgl.Sequence leaders = getLeaders();
			Leader leader;
			if (leaders.isEmpty())
				leader = null;
			else
				leader = (Leader) leaders.front();
			return leader;
		}
		
		public virtual System.String getName()
		{
			return name;
		}
		
		public override System.String[] getPossibleAttachmentPoints()
		{
			return attachmentOptions;
		}
		
		public virtual int getStandard()
		{
			return standard;
		}
		
		public override bool isLeaderToTheRight()
		{
			int right;
			// The leader counts as to the right only when the attachment point's u is strictly
			// positive; no leader or no attachment point gives false.
			if ((getAttachmentPoint() == null) || (!(getAttachmentPoint().u > 0.0)))
				right = 0;
			else
				right = 1;
			bool toTheRight = right != 0;
			
			return toTheRight;
		}
		
		public override bool isLeaderToTheCenter()
		{
			int centered;
			// The leader counts as centered only when u is exactly zero.
			if ((getAttachmentPoint() == null) || getAttachmentPoint().u != 0)
				centered = 0;
			else
				centered = 1;
			bool toTheCenter = centered != 0;
			
			return toTheCenter;
		}
		
		public override void setArrowHead(ArrowHead arrowHead)
		{
			ArrowHead current = getArrowHead();
			
			// An unchanged arrowhead returns early, so the override flag is not set for no change.
			if (current.Equals(arrowHead))
				return ;
			// Sets override flag 1, then writes the style, width and both arrowhead fields, and
			// resets the leader and cached data so they are redrawn with the new head.
			setOverrideFlags(1);
			getAnnotationOptions(1).datumArrowStyle = arrowHead.getArrowStyle();
			getAnnotationOptions(1).datumArrowWidth = arrowHead.getWidth();
			getAnnotationOptions(1).annotationArrowHead = arrowHead;
			getAnnotationOptions(1).datumArrowHead = arrowHead;
			resetLeader();
			resetCachedData();
		}
		
		/// <summary>
		/// Removes any existing leaders so only the given one remains, then takes on its arrowhead.
		/// </summary>
		public virtual void  setLeader(Leader leader)
		{
			com.fenvovio.jgl.Sequence leaders = getLeaders();
			leaders.clear();
			leaders.add(leader);
			setArrowHead(leader.getArrowHead());
		}
		
		public virtual void  setName(System.String name)
		{
			// The rectangle width depends on the name length, so the cached attachment points are
			// dropped and the leader point is recomputed.
			this.name = com.ms.vjsharp.lang.StringImpl.trim(name);
			attachmentPoints = null;
			updateLeaderPoint(getAnchorPoint());
			resetCachedData();
		}
		
		public override void  setRoot(com.renvonix.geometry.PointUV root)
		{
			this.root = root;
			resetCachedData();
		}
		
		public virtual void  setStandard(int standard)
		{
			this.standard = standard;
			// Pushes the current datum arrowhead onto the single leader, which must exist.
			getLeader().setArrowHead(getArrowHead());
			resetCachedData();
		}
		
		public override void setTransformedFigure(com.renvonix.geometry.PointUV screenPoint, double scale)
		{
			// Transform orginal figure to first overhang position
			DatumAnnotation datum = this;
			
			// Order matters: scale first, then shift by the anchor offset (only with a leader),
			// then move to the screen point; the attachment cache is cleared because the figure
			// moved.
			newScale(scale);
			if (hasLeader())
			{
				datum.setAnchorOffset();
				com.renvonix.geometry.PointUV offset = getAnchorOffset();
				// Shift to the resulting offset position
				getTransformedFigure().applyTransform(com.renvonix.geometry.TransformUV.newTranslation(offset));
			}
			
			// Then transform to input screenPoints
			getTransformedFigure().applyTransform(com.renvonix.geometry.TransformUV.newTranslation(screenPoint));
			attachmentPoints = null;
		}
		
		public override bool showBentLeader()
		{
			DatumAnnotation datum = this;
			datum.setupAttachmentAndBendSettings(); // Set these anew
			int bent;
			// A bent leader is shown only when the base class requests one and the current
			// attachment does not suppress it.
			if (suppressBentLeader || (!bentLeader()))
				bent = 0;
			else
				bent = 1;
			return bent != 0;
		}
		
		public override System.String ToString()
		{
			return com.renvonix.executive.locale.LString.getLocalizedString("DOM_DATUM");
		}
		
		[com.ms.vjsharp.cor.JavaFlags(4)]public override com.renvonix.geometry.FigureUV getAnnotationFigure()
		{ // Figure needs to be transformed - for Datum it is drawn at origin
			double tmpScale = getScale();
			// With scale 1 and name "AB", u is scaled by 1 × (2 + 1) = 3, so the corner points at
			// u ±0.5 move to u ±1.5, while v stays at ±1.
			com.renvonix.geometry.FigureUV tmpDatumRect = new com.renvonix.geometry.RectangleUV(new com.renvonix.geometry.PointUV(- 0.5, - 1), new com.renvonix.geometry.PointUV(0.5, - 1), new com.renvonix.geometry.PointUV(0.5, 1));
			tmpDatumRect.applyTransform(com.renvonix.geometry.TransformUV.newScale(tmpScale * (com.ms.vjsharp.lang.StringImpl.length(name) + 1), tmpScale));
			
			return tmpDatumRect;
		}
		
		[com.ms.vjsharp.cor.JavaFlags(4)]public override com.fenvovio.jgl.Sequence createTextObjects()
		{
			// A single text object with the name, placed at the origin like the rectangle.
			com.renvonix.utils.TextBundle textBundle = new com.renvonix.utils.TextBundle(getFont(), 34);
			
			Text text = new Text(com.renvonix.geometry.PointUV.ORIGIN_UV, textBundle, name);
			
			return new com.fenvovio.jgl.Array(1, text);
		}
		
		private com.renvonix.geometry.PointUV[] getAttachmentPointsArray()
		{
			com.renvonix.geometry.FigureUV fig;
			com.renvonix.geometry.ExtentUV extent;
			com.renvonix.geometry.PointUV[] result;
			
			// A cached array is returned as is; it is rebuilt only after setName or
			// setTransformedFigure clears it.
			if (attachmentPoints != null)
				result = attachmentPoints;
			else
			{
				fig = getAnnotationFigure();
				extent = fig != null?fig.getExtents():null;
				if (extent.isEmpty())
					result = null;
				else
				{
					// Extents are scaled by MILLIMETER_PER_POINTS before corners are taken; the
					// array holds the four corners plus midpoints of corner pairs 0–1, 2–3, 0–2
					// and 1–3.
					com.renvonix.geometry.PointUV[] at = extent.scale(MILLIMETER_PER_POINTS).getCorners();
					com.renvonix.geometry.PointUV[] points = new com.renvonix.geometry.PointUV[8];
					points[0] = at[0];
					points[1] = com.renvonix.geometry.PointUV.midPoint(at[0], at[1]);
					points[2] = at[1];
					points[3] = at[2];
					points[4] = com.renvonix.geometry.PointUV.midPoint(at[2], at[3]);
					points[5] = at[3];
					points[6] = com.renvonix.geometry.PointUV.midPoint(at[0], at[2]);
					points[7] = com.renvonix.geometry.PointUV.midPoint(at[1], at[3]);
					result = points;
				}
			}
			return result;
		}
		
		private void  setAnchorOffset()
		{
			// Chooses the offset from the leader's direction and the transformed figure's half
			// width and half height.
			com.renvonix.geometry.ExtentUV extent = getTransformedFigure().getExtents();
			
			double height = extent.getHeight();
			double width = extent.getWidth();
			double halfMinorAxis = 0.5 * height;
			double halfMajorAxis = 0.5 * width;
			
			Leader leader = getLeader();
			
			com.renvonix.geometry.PointXYZ before = leader.getFromPoint().getPoint();
			com.renvonix.geometry.PointXYZ after = leader.getToPoint().getPoint();
			
			// Direction from the leader's to-point back to its from-point.
			double signedAngle = java.lang.Math.atan2(before.y - after.y, before.x - after.x);
			double objectAngle = java.lang.Math.abs(java.lang.Math.atan2(halfMinorAxis, halfMajorAxis));
			double minorAngle = java.lang.Math.abs(java.lang.Math.atan2(halfMajorAxis, halfMinorAxis));
			// For width 4 and height 2, objectAngle ≈ 0.464, minorAngle ≈ 1.107, giving ≈ 2.678. A
			// leader at angle 0 gives the origin, 1.0 gives (-2, -1), 3.0 gives (-4, 0), and -1.0
			// gives (-2, 1).
			double centerToCornerAngle = objectAngle + 2.0 * minorAngle;
			
			// Determine which side the leader comes in from
			// Leader comes in from the right
			if ((signedAngle >= -objectAngle) && (signedAngle <= objectAngle))
				anchorOffset = com.renvonix.geometry.PointUV.ORIGIN_UV;
			else if ((signedAngle > objectAngle) && (signedAngle < centerToCornerAngle))
				anchorOffset = new com.renvonix.geometry.PointUV(- halfMajorAxis, - halfMinorAxis);
			// Leader comes in from the left
			else if ((signedAngle >= centerToCornerAngle && signedAngle <= System.Math.PI) || (signedAngle >= - System.Math.PI && signedAngle < - centerToCornerAngle))
				anchorOffset = new com.renvonix.geometry.PointUV(- width, com.renvonix.geometry.PointUV.ORIGIN_UV.v);
			else if ((signedAngle >= - centerToCornerAngle) && (signedAngle < - objectAngle))
				anchorOffset = new com.renvonix.geometry.PointUV(- halfMajorAxis, halfMinorAxis);
		}
		
		private void  setupAttachmentAndBendSettings()
		{ // Description documents might need attachment points which are cached in the annotation.
			// During serialization, the cached version would be serialized as well... We do not want
			// the attachment points to serialize into that document instance.
			// Hence, we lose them while serializing but derive them at run time from within methods
			// that depend on their values
			DatumAnnotation datum = this;
			// Cleared on each call so an earlier suppression does not persist after the anchor
			// changes.
			suppressBentLeader = false;
			
			com.renvonix.geometry.PointXYZ anchorPoint = getAnchorPoint().getPoint();
			int attachPoint = getAttachmentPointIndex();
			com.renvonix.geometry.PointUV[] at = datum.getAttachmentPointsArray();
			if (smartAnchor())
			{
				// The smart anchor uses the direction from the anchor point to the first leader's
				// to-point, compared with the diagonal angle to attachment point 5.
				com.renvonix.geometry.PointXYZ after = ((Leader) getAllLeaders().front()).getToPoint().getPoint();
				double angle = java.lang.Math.atan2(after.y - anchorPoint.y, after.x - anchorPoint.x);
				
				// If this angle is 0.5, an angle of 0.2 picks point 4, 1.2 picks point 7, 3.0
				// picks point 1 and -1.2 picks point 6.
				double angleToNorthEast = java.lang.Math.atan2(at[5].v, at[5].u);
				double angleToNorthWest = System.Math.PI - angleToNorthEast;
				if ((angle >= - angleToNorthEast) && (angle <= angleToNorthEast))
					anchorOffset = at[4];
				else if ((angle > angleToNorthEast) && (angle < angleToNorthWest))
				{
					anchorOffset = at[7];
					suppressBentLeader = bentLeader(); // No sense in bending if the leader is going to come in at 90 degrees
				}
				else if ((angle >= angleToNorthWest) || (angle <= - angleToNorthWest))
					anchorOffset = at[1];
				else if ((angle < - angleToNorthEast) && (angle > - angleToNorthWest))
				{
					anchorOffset = at[6];
					suppressBentLeader = bentLeader(); // No sense in bending if the leader is going to come in at 90 degrees
				}
			}
			else
			{ // If it is a user defined attach point offset, do not show bent lead for top or bottom locations
				DatumAnnotation current = this;
				
				int suppress;
				// Only the hand-picked indexes 6 and 7 suppress the bend.
				if ((attachPoint != 6) && (attachPoint != 7))
					suppress = 0;
				else
					suppress = 1;
				current.suppressBentLeader = suppress != 0;
			}
		}
	}
}
