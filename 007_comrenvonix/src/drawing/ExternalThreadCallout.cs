using com.renvonix.geometry;
using com.renvonix.utils;
using com.renvonix.engineering;
using com.fenvovio.jgl;

namespace com.renvonix.drawing {

	public class ExternalThreadCallout : Annotation {

		// a string used to identify attachment points
		private static readonly string[] attachmentOptions = { "mid-left", "bottom-left", "top-left", "bottom-right", 
		                                                       "mid-right", "top-right" };

		// topology information
		private int stateID;   // origin state
		private int majorFaceIndex;
		private int majorEdgeIndex;
		private int chamferFaceIndex;
		private int chamferEdgeIndex;
		private Guid designMemberGuid;         // the guid of the design member

		// location geometry
		private TransformXYZ memberTransform;          // the design member's transformation
		private RayXYZ startCenterRay;         // the design member's starting point and direction
		private double majorDiameter;          // the major diameter of the chamfered member

		// data for callout
		private double threadLength;          // the length of the threaded portion of this member
		private bool defaultPosition;         // true indicates a default call from the drawing side
		private string threadCalloutString;   // the text for the callout

		// cached items
		[System.NonSerialized]
		private PointUV[] attachmentPoints = null;
		[System.NonSerialized]
		private Sequence textObjects = null;

		// constructors

		public ExternalThreadCallout(AnnotationOptions options, EntityHeaderProperties headerProperties)
			: base(options, headerProperties) {

			// These defaults are also set by the full constructor before the passed-in values
			// replace them.
			designMemberGuid = Guid.NULL_GUID;
			memberTransform = TransformXYZ.IDENTITY_TRANSFORM;
			defaultPosition = true;
			attachmentPoints = null;

			// create a leader, setting the arrowHead variable to a default value
			getLeaders().add(new Leader(getArrowHead()));
			setHasLeader(true);
			setSmartAnchor(true);
			setAttachmentPointIndex(1);
		}

		public ExternalThreadCallout(AnnotationOptions options, EntityHeaderProperties headerProperties,
			IPointProducerXYZ anchorPoint, Sequence leaders, int stateID, int majorFaceIndex, int majorEdgeIndex,
			int chamferFaceIndex, int chamferEdgeIndex, Guid designMemberGuid, TransformXYZ memberTransform,
			RayXYZ startCenterRay, double majorDiameter, double threadLength, string threadCalloutString)
			: base(options, anchorPoint, leaders, headerProperties) {

			this.designMemberGuid = Guid.NULL_GUID;
			this.memberTransform = TransformXYZ.IDENTITY_TRANSFORM;
			defaultPosition = true;
			attachmentPoints = null;

			this.stateID = stateID;
			this.majorFaceIndex = majorFaceIndex;
			this.majorEdgeIndex = majorEdgeIndex;
			this.chamferFaceIndex = chamferFaceIndex;
			this.chamferEdgeIndex = chamferEdgeIndex;
			this.designMemberGuid = designMemberGuid;
			this.memberTransform = memberTransform;
			this.startCenterRay = startCenterRay;
			this.majorDiameter = majorDiameter;
			this.threadLength = threadLength;
			this.threadCalloutString = threadCalloutString;
			setSmartAnchor(true);
			setAttachmentPointIndex(1);
		}

		public override Annotation copyTransform(Sequence roots, PointXYZ shoulder) {
			ExternalThreadCallout dest = new ExternalThreadCallout(getAnnotationOptions(), getHeaderProperties().copy(), 
			                                                       new PointHolderXYZ(shoulder), 
			                                                       leadersCopyTransform(roots, shoulder),
			                                                       stateID, majorFaceIndex, majorEdgeIndex,
			                                                       chamferFaceIndex, chamferEdgeIndex, designMemberGuid,
			                                                       memberTransform, startCenterRay, majorDiameter,
			                                                       threadLength, threadCalloutString);
			// superCopy runs after construction, so the anchor, leaders, smart-anchor flag and
			// attachment index are set again afterward in case superCopy replaced them.
			superCopy(dest);
			dest.setAnchorPoint(new PointHolderXYZ(shoulder));
			dest.setLeaders(leadersCopyTransform(roots, shoulder));
			dest.setSmartAnchor(smartAnchor());
			dest.setAttachmentPointIndex(getAttachmentPointIndex());
			return dest;
		}

		public override PointUV getAttachmentPoint() {

			int index = getAttachmentPointIndex();
			PointUV[] aps;
			// The index must lie in 0 to 5, the size of the attachment array. With no leader, or
			// with empty extents, there is no attachment point.
			if (hasLeader() && index > -1 && index < 6 &&
				(aps = getAttachmentPointsArray()) != null) {
				return aps[index];
			} else {
				return null;
			}
		}

		/*
		 * Gets the chamfer face index of the topology of this external thread callout
		 */
		public virtual int getChamferFaceIndex() {
			return chamferFaceIndex;
		}

		/*
		 * Gets the chamfer edge index of the topology of this external thread callout
		 */
		public virtual int getChamferEdgeIndex() {
			return chamferEdgeIndex;
		}

		/**
		 * Gets the design member guid of the topology of this external thread callout
		 */
		public virtual Guid getDesignMemberGuid() {
			return designMemberGuid;
		}

		/**
		 * Gets the font height
		 */
		public virtual double getFontHeight() {
			// The font size is in points and is converted to millimetres.
			return getAnnotationOptions().annotationFont.getSize() * MILLIMETER_PER_POINTS;
		}

		/**
		 * Gets the extent of this external thread callout annotation.
		 */
		public override ExtentUV getHighlightExtents() {
			return adjustExtents(getExtentsInMillimetersWithoutLeader());
		}

		/**
		 * Gets the highlight extents of this external thread callout.
		 */
		public override ExtentUV getHighlightExtents(ExtentUV extentsInMillimetersWithoutLeader) {
			return adjustExtents(extentsInMillimetersWithoutLeader);
		}

		/*
		 * Gets the major face index of the topology of this external thread callout
		 */
		public virtual int getMajorFaceIndex() {
			return majorFaceIndex;
		}

		/*
		 * Gets the major edge index of the topology of this external thread callout
		 */
		public virtual int getMajorEdgeIndex() {
			return majorEdgeIndex;
		}

		/**
		 * Gets the major diameter of this external thread callout
		 */
		public virtual double getMajorDiameter() {
			return majorDiameter;
		}

		/**
		 * Gets the member transformation of this external thread callout
		 */
		public virtual TransformXYZ getMemberTransform() {
			return memberTransform;
		}

		/*
		 * Gets the textual representation of the attachment points of this Annotation.
		 */
		public override string[] getPossibleAttachmentPoints() {
			return attachmentOptions;
		}

		/*
		 * Gets the point that best suits this ExternalThreadCallout given the input annotation plane.  This
		 * method primarily supports the practice of inserting annotations into the 3D scene.
		 */
		public override PointXYZ getSmartPoint(PlaneXYZ annotationPlane, bool attachToRight) {
			PointUV intersectionPoint, offsetPoint;
			if (annotationPlane == null)
				return null;
			intersectionPoint = annotationPlane.mapXYZtoUV(getAnchorPoint().getPoint());
			offsetPoint = PointUV.ORIGIN_UV;
			if (getAttachmentPointsArray() != null) {
				// This call changes the stored attachment index as well as working out the point:
				// 1 for left, 4 for right.
				setAttachmentPointIndex(attachToRight == false? 1: 4);
				offsetPoint = getAttachmentPointsArray()[getAttachmentPointIndex()];
			}
			return annotationPlane.mapUVtoXYZ(intersectionPoint.add(offsetPoint));
		}

		/*
		 * Gets the start-center ray
		 */
		public virtual RayXYZ getStartCenterRay() {
			return startCenterRay;
		}

		/*
		 * Gets the state id of the topology of this external thread callout
		 */
		public virtual int getStateID() {
			return stateID;
		}

		/**
		 * Gets the text of the annotation and rendering bundles of the text portion
		 * of the external thread callout
		 */
		public override Sequence getTextObjects() {
			if (isVisible()) {
				// A clone is returned so callers cannot change the cached sequence. An empty cache
				// is rebuilt each time.
				return textObjects != null && !textObjects.isEmpty()? (Sequence) textObjects.MemberwiseClone(): 
				                                                      (Sequence) createTextObjects().MemberwiseClone();
			}
			return null;
		}

		/*
		 * Gets the text of the external thread callout
		 */
		public virtual string getThreadCalloutString() {
			return threadCalloutString;
		}

		/**
		 * Gets the thread length of this external thread callout
		 */
		public virtual double getThreadLength() {
			return threadLength;
		}

		/*
		 * Indicates whether or not this ExternalThreadCallout has an associated leader.
		 */
		public override bool hasAssociatedLeader() {
			return hasLeader();
		}

		/*
		 * Returns true if this ExternalThreadCallout has an associated leader to the right side of its
		 * text column.  Returns false, otherwise.
		 */
		public override bool isLeaderToTheRight() {
			// Indices 3 to 5 are the right-hand points.
			return (getAttachmentPointIndex() > 2)? true: false;
		}

		/*
		 * Gets whether or not this external thread callout is at its default position.
		 */
		public virtual bool isDefaultPosition() {
			return defaultPosition;
		}

		/*
		 * Resets the text objects
		 */
		public virtual void resetTextObjects() {
			textObjects = null;
		}

		/*
		 * Resets all topology indices for this external thread callout
		 */
		public virtual void resetTopologyIndices() {
			// -1 marks each topology index as unset.
			stateID = -1;
			majorFaceIndex = -1;
			majorEdgeIndex = -1;
			chamferFaceIndex = -1;
			chamferEdgeIndex = -1;
		}

		/**
		 * Sets the chamfer face index of the topology of this external thread callout
		 */
		public virtual void setChamferFaceIndex(int chamferFaceIndex) {
			this.chamferFaceIndex = chamferFaceIndex;
		}

		/*
		 * Sets the chamfer edge index
		 */
		public virtual void setChamferEdgeIndex(int chamferEdgeIndex) {
			this.chamferEdgeIndex = chamferEdgeIndex;
		}

		/*
		 * Sets the design member's guid
		 */
		public virtual void setDesignMemberGuid(Guid designMemberGuid) {
			this.designMemberGuid = designMemberGuid;
		}

		/*
		 * Sets whether or not this external thread callout is at default position
		 */
		public virtual void setIsDefaultPosition(bool isDefaultPosition) {
			defaultPosition = isDefaultPosition;
		}

		/*
		 * Sets the major face index
		 */
		public virtual void setMajorFaceIndex(int majorFaceIndex) {
			this.majorFaceIndex = majorFaceIndex;
		}

		/*
		 * Sets the major edge index
		 */
		public virtual void setMajorEdgeIndex(int majorEdgeIndex) {
			this.majorEdgeIndex = majorEdgeIndex;
		}

		/**
		 * Sets the major diameter of the chamfered member
		 */
		public virtual void setMajorDiameter(double majorDiameter) {
			this.majorDiameter = majorDiameter;
		}

		/**
		 * Sets the transformation of the member that was chamfered
		 */
		public virtual void setMemberTransform(TransformXYZ memberTransform) {
			this.memberTransform = memberTransform;
		}

		/**
		 * Sets the start and center of the member that was chamfered
		 */
		public virtual void setStartCenterRay(RayXYZ startCenterRay) {
			this.startCenterRay = startCenterRay;
		}

		/*
		 * Sets the state id of the topology of this external thread callout
		 */
		public virtual void setStateID(int stateID) {
			this.stateID = stateID;
		}

		/*
		 * Sets the text of the external thread callout
		 */
		public virtual void setThreadCalloutString(string threadCalloutString) {
			this.threadCalloutString = threadCalloutString;
			// The cached text and attachment points are cleared so the next calls rebuild them
			// from the new string.
			resetTextObjects();
			attachmentPoints = null;
		}

		/**
		 * Sets the thread length of the member
		 */
		public virtual void setThreadLength(double threadLength) {
			this.threadLength = threadLength;
		}

		/*
		 * Scales the text on the annotation.  Used by Drawing Tables.
		 * @param scale the factor to scale text by
		 */
		public virtual void setScale(double scale) {
			// Only cached text is scaled; text built later starts again at the base font size.
			if (textObjects != null) {
				// scales text
				Text t = (Text) textObjects.front();
				string tempRTF = RichTextHelper.modifyRTFFontSize(t.getString(), scale);
				t.setString(tempRTF);
			}
		}

		/**
		 * Returns a textual string that represents this External Thread Callout Annotation
		 */
		public override string ToString() {
			return "External Thread Callout";
		}

		/**
		 * Finds the best point for the chamfer and a predefined offset
		 */
		public virtual void updateToPoint(PointXYZ chamferPoint, PlaneXYZ viewPlane, TransformUV viewToSheet, Sequence clipperSet) {

			// The view plane is moved into part coordinates, because startCenterRay and
			// chamferPoint are expressed there.
			PlaneXYZ planeInPartCoords = memberTransform.invert().transform(viewPlane);
			PointUV chamferPointInPartUV = planeInPartCoords.mapXYZtoUV(startCenterRay.start.add(chamferPoint));
			// The point threadLength along the ray direction, taken from the ray start, marks the
			// far end of the threaded length.
			PointXYZ nextCapCenter = startCenterRay.getVector().scale(threadLength).asPoint();
			PointUV capCenterInPartUV = planeInPartCoords.mapXYZtoUV(startCenterRay.start.add(nextCapCenter));
			LineUV chamferToCapCenterLine = new LineUV(chamferPointInPartUV, capCenterInPartUV);

			VectorUV perpendicular = chamferToCapCenterLine.asVector().normalize().perpendicular();
			// The point is offset by half the major diameter at right angles to the chamfer-to-cap
			// line, so it lands on the outer edge. For example, a 10 mm diameter gives 5 mm.
			VectorUV offset = perpendicular.scale(0.5 * majorDiameter);

			PointUV visiblePoint = chamferToCapCenterLine.getMidpoint().offset(offset);
			PointUV visibleClippedPoint = visiblePoint.getClippedPoint(clipperSet);

			// The callout is hidden when the point is clipped away or when there is no text, and
			// the leader is then left unchanged.
			if (visibleClippedPoint == null || (threadCalloutString == null) || (threadCalloutString.Length == 0)) {
				setVisible(false);
				return;
			}

			setVisible(true);
			PointUV atSheetCoords = viewToSheet.transform(visibleClippedPoint);
			((Leader) getLeaders().front()).setToPoint(new PointHolderXYZ(atSheetCoords.asXYZ()));
		}

		// protected methods

		/**
		 * Creates the text objects for this annotation.
		 */
		public override Sequence createTextObjects() {
			textObjects = new Array();

			if (threadCalloutString == null) {
				return textObjects;
			}

			string fontedThreadCalloutString = RichTextHelper.setFontOnRichText(threadCalloutString, getFont().getFont());

			// 32 matches DEFAULT_DRAWING_TABLE_VERT_ALIGNMENT.
			TextBundle textBundle = new TextBundle(getFont(), 32);
			textObjects = new Array(1, new Text(PointUV.ORIGIN_UV, textBundle, fontedThreadCalloutString));
			return textObjects;
		}

		/**
		 * Returns the annotation figure.
		 */
		public override FigureUV getAnnotationFigure() {
			return null;    // do not show an annotation figure
		}

		// private methods

		/*
		 * Adjusts the input extent by extending the edge towards the leader
		 * to meet the axis line.  This extension is preferred to cover the
		 * entire visible part of the chamfer. (and would not be so if the
		 * visible part were just the circle)
		 */
		private ExtentUV adjustExtents(ExtentUV input) {
			ExtentUV highlightExtents = input;
			// An edge within 1e-06 of u = 0 is taken to lie on the axis line. The extent is
			// widened by 1.0 and shifted 0.25 to stretch that side out.
			if (System.Math.Abs(highlightExtents.lower.u) < 1e-06) {
				highlightExtents = highlightExtents.expand(1.0, 0.0);
				highlightExtents = highlightExtents.offset(0.25, 0);
			}
			if (System.Math.Abs(highlightExtents.upper.u) < 1e-06) {
				highlightExtents = highlightExtents.expand(1.0, 0.0);
				highlightExtents = highlightExtents.offset(-0.25, 0);
			}
			return highlightExtents;
		}

		/**
		 * Gets the attachment point array representing the three points about each
		 * side of the callout's extents.
		 * @return an array of points, ordered bottom-left, mid-left, top-left, bottom-right, mid-right, top-right.
		 */
		private PointUV[] getAttachmentPointsArray() {
			if (attachmentPoints != null)
				return attachmentPoints;

			ExtentUV overallBounds = adjustExtents(getExtentsInMillimetersWithoutLeader());

			if (overallBounds.isEmpty()) {
				return null;
			}

			// This assumes at least one line height; an empty array makes the index rows - 1 out
			// of range.
			int[] lineHeights = RichTextHelper.getLineHeightsInPixels(threadCalloutString);

			int rows = lineHeights.Length;
			double yCenter = 0.5 * lineHeights[rows - 1];
			// With a single line, both vertical offsets are 0, so all three points on each side
			// coincide.
			double yTop = rows >= 2? (yCenter - 0.5 * lineHeights[0]): 0.0;
			double yBottom = rows >= 2? (lineHeights[rows - 1] - 0.5 * (lineHeights[rows - 1] -
			                             lineHeights[rows - 2]) - yCenter): 0.0;
			double bufferX = 0.5;

			// get the corners of the overall bounds
			PointUV[] overallCorners = overallBounds.getCorners();

			// populate the attachment points array starting with the mid-left point
			int maxSize = 6;
			attachmentPoints = new PointUV[maxSize];
			// The left points sit 0.5 mm outside the extents, while the right points have no
			// buffer.
			attachmentPoints[1] = PointUV.midPoint(overallCorners[0], overallCorners[1]).offset(-bufferX, 0);
			// The 0.96 and 0.94 factors scale the pixel-based offsets separately for the bottom
			// and top points.
			attachmentPoints[0] = attachmentPoints[1].offset(0.0, (-yBottom) * MILLIMETER_PER_POINTS * 0.96);
			attachmentPoints[2] = attachmentPoints[1].offset(0.0, yTop * MILLIMETER_PER_POINTS * 0.94);
			attachmentPoints[4] = PointUV.midPoint(overallCorners[2], overallCorners[3]);
			attachmentPoints[3] = attachmentPoints[4].offset(0.0, (-yBottom) * MILLIMETER_PER_POINTS * 0.96);
			attachmentPoints[5] = attachmentPoints[4].offset(0.0, yTop * MILLIMETER_PER_POINTS * 0.94);

			return attachmentPoints;
		}
	}
}
