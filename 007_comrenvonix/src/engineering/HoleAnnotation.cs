#region Using directives
using System;
using com.renvonix.design;
using com.renvonix.geometry;
using com.renvonix.utils;
using java.lang;
using com.fenvovio.jgl;
using System.Xml.Serialization;
using Array = com.fenvovio.jgl.Array;
#endregion

namespace com.renvonix.engineering
{
/// <summary> Hole Callout takes hole info, displays it as text and arrows it to
/// a hole using a default callout structure
/// 
/// </summary>
	public partial class HoleAnnotation : Annotation
	{
		private static HashMap terms = new HashMap();
		
		
		/// <summary> Standard basePoint(bp) locations for annotation. 
		/// <br>  Right <= 2 <= Lead <= 1 <= Left</br>
		/// <br>  Right <= 5 <= Lead <= 4 <= Left</br>
		/// </summary>
		private static readonly string[] attachmentOptions = {"Left-Bottom", "Left-Middle", "Left-Top", "Right-Bottom", "Right-Middle", "Right-Top"};
		// Indices into attachmentOptions and the attachment points array.
		private const int LeftBottomAttachmentPoint = 0;
		private const int LeftMiddleAttachmentPoint = 1;
		private const int LeftTopAttachmentPoint = 2;
		private const int RightBottomAttachmentPoint = 3;
		private const int RightMiddleAttachmentPoint = 4;
		private const int RightTopAttachmentPoint = 5;
		private const int AttachmentPointTotal = 6;
		
		
		public IHoleInfoProvider holeInfoProvider;
		private int stateID;
		
		/// <summary> Array indexes for hole data.</summary>
		private const int DIAMETER_INDEX = 0;
		private const int CBORE_INDEX = 1;
		private const int CDEPTH_INDEX = 2;
		private const int CANGLE_INDEX = 3;
		private const int LARGESTDIA_INDEX = 4;
		
		/// <summary> Array indexes for thread data.</summary>
		private const int TAPPED_THREAD_INDEX = 0;
		private const int THREAD_ANGLE_INDEX = 1;
		private const int THREAD_PLANE_INDEX = 2;
		
		private int nodeID;
		
		private com.renvonix.utils.Guid designMemberGuid = com.renvonix.utils.Guid.NULL_GUID;
		private Sequence customStrings;
		private Sequence calloutStructure;
		private MeasurementFormat distanceFormat;
		[NonSerialized]
		private UnitOptions unitOptions;
		[NonSerialized]
		private bool suppressDistanceUnits;
		
		[NonSerialized]
		private PointUV[] attachmentPoints = null;
		
		[NonSerialized]
		double holeDepth;
		[NonSerialized]
		private int noOfNodes;
		[NonSerialized]
		private PointUV node;
		[NonSerialized]
		private IDesignPart designPart;
		
		private TransformXYZ origToFlatTransform = TransformXYZ.IDENTITY_TRANSFORM;
		[NonSerialized]
		private TransformXYZ memberTransform = TransformXYZ.IDENTITY_TRANSFORM;
		
		[NonSerialized]
		private Sequence holeData = new Array();
		[NonSerialized]
		private Sequence threadData = new Array();
		
		private string richTextString = null;
		private Sequence textObjects;

		/// <summary>Associated member config id</summary>
		public java.lang.Integer memberConfigId;
		
		/// <summary> Creates a Hole Callout Annotation.</summary>
		public HoleAnnotation(AnnotationOptions options, EntityHeaderProperties headerProperties):base(options, headerProperties)
		{
			// The default constructor creates exactly one leader. updateToPoint and the other
			// leader logic use only the front leader.
			getLeaders().add(new Leader(getArrowHead()));
			setHasLeader(true);
			setSmartAnchor(true);
			setAttachmentPointIndex(1);
		}
		
		/// <summary> Creates a Hole Callout Annotation from the given hole data.
		/// </summary>
		public HoleAnnotation(AnnotationOptions options, 
			EntityHeaderProperties headerProperties, 
			IPointProducerXYZ anchorPoint, Sequence leaders, 
			IHoleInfoProvider holeInfoProvider, 
			int stateID,
			com.renvonix.utils.Guid designMemberGuid,
			IDesignPart designPart, double holeDepth, 
			int noOfNodes, Sequence customStrings, 
			Sequence calloutStructure, 
			MeasurementFormat distanceFormat, 
			PointUV node, int nodeID, 
			TransformXYZ origToFlatTransform, 
			TransformXYZ memberTransform,
			Sequence holeData, 
			Sequence threadData):base(options, anchorPoint, leaders, headerProperties)
		{
			this.holeInfoProvider = holeInfoProvider;
			this.stateID = stateID;
			this.designMemberGuid = designMemberGuid;
			this.designPart = designPart;
			
			this.holeDepth = holeDepth;
			this.noOfNodes = noOfNodes;
			
			this.customStrings = customStrings;
			this.holeData = holeData;
			this.threadData = threadData;
			
			this.calloutStructure = calloutStructure;
			this.distanceFormat = distanceFormat;
			this.node = node;
			this.nodeID = nodeID;
			this.origToFlatTransform = origToFlatTransform;
			this.memberTransform = memberTransform;
			buildTerms();
			setSmartAnchor(true);
			setAttachmentPointIndex(1);
		}
		
		/// <summary> Creates a copy of this HoleCalloutAnnotation at the point
		/// specified by 'shoulder'.
		/// <br> Can be handy when copying annotations from
		/// the model to flat sheet.</br>
		/// </summary>
		public override Annotation copyTransform(Sequence roots, PointXYZ shoulder)
		{
			HoleAnnotation newAnno = new HoleAnnotation(getAnnotationOptions(), 
				getHeaderProperties().copy(), 
				new PointHolderXYZ(shoulder), 
				leadersCopyTransform(roots, shoulder), 
				holeInfoProvider,
				stateID, 
				designMemberGuid, 
				designPart, holeDepth, 
				noOfNodes, 
				customStrings, 
				calloutStructure, 
				distanceFormat, 
				node, nodeID, 
				origToFlatTransform, 
				memberTransform,
				holeData, 
				threadData);
			// superCopy runs after construction, and the anchor, leaders and attachment state are
			// set again after it. This keeps values that superCopy might overwrite.
			superCopy(newAnno);
			newAnno.setUnitOptions(getUnitOptions());
			newAnno.setAnchorPoint(new PointHolderXYZ(shoulder));
			newAnno.setLeaders(leadersCopyTransform(roots, shoulder));
			newAnno.setSmartAnchor(smartAnchor());
			newAnno.setAttachmentPointIndex(getAttachmentPointIndex());
			return newAnno;
		}
		
		public static HashMap getAllTerms()
		{
			// The table is filled lazily the first time, and also by every data constructor.
			// Repeated add calls on the same keys depend on HashMap.add behaviour with duplicates.
			if (terms.isEmpty())
			{
				buildTerms();
			}
			return terms;
		}
		
		/// <summary>Given that a leader exits and that a valid attachment point index
		/// exists, this method returns the requested attachment point.
		/// <br> Otherwise, this method returns null.</br>
		/// </summary>
		public override PointUV getAttachmentPoint()
		{
			int index = getAttachmentPointIndex();
			// The upper bound 6 matches the six entries of attachmentOptions. A negative or larger
			// index gives null, as does a missing leader.
			if (hasLeader() && index > - 1 && index < 6)
			{
				PointUV[] points = getAttachmentPointsArray();
				if (points != null)
				{
					return points[index];
				}
			}
			return null;
		}
		
		/// <summary> Returns the callout structure.</summary>
		public virtual Sequence getCalloutStructure()
		{
			return calloutStructure;
		}
		
		/// <summary> Returns a iterator which contains a list of user defined Strings.
		/// <br>This list can be accessed using the iterator position values from
		/// the predefined refrence list.</br>
		/// eg. Let the predefined refrence list contain tokens which refer to
		/// 3 user defined tokens. And let the iterator returned by this method
		/// return values as {"string1","string2","string3"}. Then accessing the
		/// element at the iterator location equal to the value 3002 will return
		/// the string3.
		/// <br><TABLE>
		/// <TR>
		/// <TH>Token</TH>
		/// <TH>Display value</TH>
		/// </TR>
		/// <TR>
		/// <TD>One</TD>
		/// <TD>String1</TD>
		/// </TR>
		/// <TR>
		/// <TD>Two</TD>
		/// <TD>String2</TD>
		/// </TR>
		/// <TR>
		/// <TD>Three</TD>
		/// <TD>String3</TD>
		/// </TR>
		/// </TABLE></br>
		/// </summary>
		public virtual Sequence getCustomStrings()
		{
			return customStrings;
		}
		
		public virtual com.renvonix.utils.Guid getDesignMemberGuid()
		{
			return designMemberGuid;
		}
		
		public virtual IDesignPart getDesignPart()
		{
			return designPart;
		}
		
		/// <summary> Returns the font height in millimeters.</summary>
		public virtual double getFontHeight()
		{
			return getAnnotationOptions().annotationFont.getSize() * MILLIMETER_PER_POINTS;
		}
		
		public virtual IHoleInfoProvider getHoleInfoProvider()
		{
			return holeInfoProvider;
		}
		
		public virtual int getHoleInfoProviderStateID()
		{
			return stateID;
		}
		
		/// <summary> Returns the Extents for this Annotation.</summary>
		public override ExtentUV getHighlightExtents()
		{
			return adjustExtents(getExtentsInMillimetersWithoutLeader());
		}
		
		/// <summary> Returns the Extents for this Annotation.</summary>
		public override ExtentUV getHighlightExtents(ExtentUV extentsInMillimetersWithoutLeader)
		{
			return adjustExtents(extentsInMillimetersWithoutLeader);
		}
		
		public virtual MeasurementFormat getMeasurementFormat()
		{
			return distanceFormat;
		}
		
		/// <summary> returns an array with all the possible locations where the
		/// annotation's base can attach.
		/// </summary>
		public override string[] getPossibleAttachmentPoints()
		{
			return attachmentOptions;
		}
		
		/// <summary> returns the node related to this annotation.</summary>
		public virtual int getNodeID()
		{
			return nodeID;
		}
		
		public virtual TransformXYZ getOrigToFlatTransform()
		{
			return origToFlatTransform;
		}
		
		public virtual string getRichTextString()
		{
			if (richTextString == null)
			{
				createTextObjects();
			}
			return richTextString;
		}
		
		/// <summary> Using the standard basepoint location(bpLoc), a smart point on
		/// the anchorPoint is found. 
		/// <br> for bpLoc <= 2 this point is to the left of the anchor</br>
		/// <br> for bpLoc >  2 this point is to the right of the anchor</br>
		/// </summary>
		public override PointXYZ getSmartPoint(PlaneXYZ annotationPlane, bool attachToRight)
		{
			if (annotationPlane == null)
				return null;
			
			PointUV annoPointUV = annotationPlane.mapXYZtoUV(getAnchorPoint().getPoint());
			
			PointUV offset = PointUV.ORIGIN_UV;
			if (getAttachmentPointsArray() != null)
			{
				// This call changes the stored attachment index as a side effect: left gives index
				// 1, right gives index 4 (Left-Middle and Right-Middle in attachmentOptions).
				setAttachmentPointIndex((!attachToRight)?1:4);
				offset = getAttachmentPointsArray()[getAttachmentPointIndex()];
			}
			
			return annotationPlane.mapUVtoXYZ(annoPointUV.add(offset));
		}
		
		/// <summary> Returns the text for a particular token.</summary>
		public virtual string getTextForToken(int token)
		{
			if (isConstantToken(token))
			{
				return getConstantTokenText(token);
			}
			
			if (isHoleInfoToken(token))
			{
				return getHoleInfoTokenText(token);
			}
			
			// Any token that is neither constant nor hole info is treated as user-defined, with no
			// range check.
			return getUserDefinedTokenText(token);
		}
		
		public override Sequence getTextObjects()
		{
			if (isVisible())
			{
				// The caller gets a MemberwiseClone of the sequence, so adding or removing items
				// does not change the cache. The Text objects inside are still shared.
				return (textObjects == null || textObjects.isEmpty()) ? (Sequence)createTextObjects().MemberwiseClone() : (Sequence)textObjects.MemberwiseClone();
			}
			
			return null;
		}
		
		/// <summary> Returns a UnitOptions Object</summary>
		/// <returns> unitOption Object
		/// 
		/// </returns>
		public virtual UnitOptions getUnitOptions()
		{
			return unitOptions;
		}
		
		/// <summary> Returns true if this annotation has a leader.</summary>
		public override bool hasAssociatedLeader()
		{
			return hasLeader();
		}
		
		/// <summary> Returns Boolean true if the token is a hole info token rather than an extra token.</summary>
		/// <param name="token">
		/// The token to be tested.
		/// </param>
		public virtual bool isHoleInfoToken(int token)
		{
			return (token >= IHoleInfoProvider.PLACEHOLDER_VALUE_TOKEN_START && token <= IHoleInfoProvider.PLACEHOLDER_VALUE_TOKEN_END);
		}
		
		/// <summary> Returns Boolean true if the token is an empty line token rather than
		/// a named place holder token.
		/// 
		/// </summary>
		public virtual bool isNewLineToken(int token)
		{
			return (token == IHoleInfoProvider.NEW_LINE);
		}
		
		/// <summary> Returns whether the leader is attached on the right side.</summary>
		/// <returns> true if (anchorPointIndex > 2) 
		/// <br> false otherwise </br></returns>
		public override bool isLeaderToTheRight()
		{
			// Indexes 0 to 2 are the Left entries of attachmentOptions, and 3 to 5 are the Right
			// entries.
			return (getAttachmentPointIndex() > 2);
		}
		
		/// <summary> This method pieces together a default callout structure based on
		/// either the Standard or Out of Hole callout locations
		/// </summary>
		public virtual Sequence prepareCalloutStructure(bool holeDataOnly)
		{
			Sequence defaultCalloutStructure = new Array();
			
			// Without a provider, the callout falls back to the cached holeData, threadData,
			// noOfNodes and node. Those must be populated, or the at(...) casts fail.
			int numberOfHoles = holeInfoProvider == null ? this.noOfNodes : holeInfoProvider.getNumberOfHoles();
			// A single hole gets no count prefix unless holeDataOnly asks for the raw data tokens.
			if (numberOfHoles > 1 || holeDataOnly)
				addNumberOfHolesToStructure(defaultCalloutStructure, holeDataOnly);
			
			// threadData is read at TAPPED_THREAD_INDEX. A null entry, or a thread of type NONE,
			// selects the plain diameter layout.
			TappedThread tappedThread = (holeInfoProvider == null) ? (TappedThread) threadData.at(TAPPED_THREAD_INDEX) : holeInfoProvider.getHole().getTappedThread();
			if (tappedThread != null && tappedThread.getThreadType() != TappedThread.THREAD_TYPE_NONE)
			{
				addThreadDataToStructure(defaultCalloutStructure, holeDataOnly);
			}
			else
			{
				addNominalDataToStructure(defaultCalloutStructure, holeDataOnly);
			}
			
			double cBoreDepth = (holeInfoProvider == null) ? ((java.lang.Double) holeData.at(CDEPTH_INDEX)).doubleValue() : holeInfoProvider.getCBoreDepth();
			// Each optional feature line is added only for a positive value. A NEW_LINE token goes
			// before each feature, and only when holeDataOnly is false.
			if (cBoreDepth > 0)
			{
				addCarriageReturnToStructure(defaultCalloutStructure, holeDataOnly);
				addCBoreDataToStructure(defaultCalloutStructure, holeDataOnly);
			}
			
			// Without a provider, the stored countersink value is compared as-is. With a provider,
			// it is taken in radians.
			double cSinkAngle = (holeInfoProvider == null) ? ((java.lang.Double) holeData.at(CANGLE_INDEX)).doubleValue() : holeInfoProvider.getCounterSinkAngle().getRadians();
			if (cSinkAngle > 0)
			{
				addCarriageReturnToStructure(defaultCalloutStructure, holeDataOnly);
				addCSinkDataToStructure(defaultCalloutStructure, holeDataOnly);
			}
			
			return defaultCalloutStructure;
		}		
		
		/// <summary>Update data based on the hole info provider state.
		/// The clear rich text flag should only be true when calloutStructure 
		/// is modified.
		/// <br> RTF data overrides calloutStructure when set. It would appear</br>
		/// <br> be that the two are to be mutually exclusive.</br>
		/// <br></br>
		/// </summary>
		public virtual void setCalloutStructure(Sequence calloutStructure, bool clearRichText)
		{
			this.calloutStructure = calloutStructure;
			// Cached text and attachment points are discarded so they are rebuilt from the new
			// structure. The RTF string is kept unless clearRichText is set, and when kept it
			// still overrides the structure.
			textObjects = null;
			attachmentPoints = null;
			if (clearRichText)
				this.clearRichText();
		}
		
		/// <summary> Updates dependant data but for performance updates RTF data only.</summary>
		public virtual void setCustomStrings(Sequence customStrings, bool clearRichText)
		{
			this.customStrings = customStrings;
			textObjects = null;
			attachmentPoints = null;
			if (clearRichText)
				this.clearRichText();
		}
		
		public virtual void setDesignMemberGuid(com.renvonix.utils.Guid designMemberGuid)
		{
			this.designMemberGuid = designMemberGuid;
		}
		
		public virtual void setDesignPart(IDesignPart designPart)
		{
			this.designPart = designPart;
		}
		
		/// <summary> Sets the distance format and resets the cached text and
		/// attachment points.
		/// </summary>
		public virtual void setDistanceFormat(MeasurementFormat distanceFormat, bool clearRichText)
		{
			this.distanceFormat = distanceFormat;
			attachmentPoints = null;
			textObjects = null;
			if (clearRichText)
				this.clearRichText();
		}
		
		public virtual void setHoleData(Sequence holeData)
		{
			this.holeData = holeData;
		}
		
		public virtual void setHoleDepth(double holeDepth)
		{
			this.holeDepth = holeDepth;
		}
		
		/// <summary> Sets the holeInfoProvider and forces stateID synchronization.</summary>
		public virtual void setHoleInfoProvider(IHoleInfoProvider holeInfoProvider)
		{
			this.holeInfoProvider = holeInfoProvider;
			if (holeInfoProvider != null)
			{
				// The provider must also implement IDesignOperation, or this cast throws.
				stateID = ((IDesignOperation) holeInfoProvider).getState().getStateID();
				
				// If a provider has fewer holes than before, nodeID wraps to 0 so
				// getHoleCenterNodes().at(nodeID) stays in range.
				if (nodeID >= holeInfoProvider.getNumberOfHoles())
				{
					nodeID = 0;
				}
			}
			// richTextString is always cleared here, unlike the other setters, where clearing is
			// optional.
			textObjects = null;
			attachmentPoints = null;
			richTextString = null;
		}
		
		public virtual void setHoleInfoProviderStateID(int stateID)
		{
			this.stateID = stateID;
		}
		
		public virtual void setMemberTransform(TransformXYZ memberTransform)
		{
			this.memberTransform = memberTransform;
		}
		
		public virtual void setNode(PointUV node)
		{
			this.node = node;
		}
		
		public virtual void setNodeID(int nodeID)
		{
			this.nodeID = nodeID;
		}
		
		public virtual void setNumberOfNodes(int noOfNodes)
		{
			this.noOfNodes = noOfNodes;
		}
		
		public virtual void setOrigToFlatTransform(TransformXYZ origToFlatTransform)
		{
			this.origToFlatTransform = origToFlatTransform;
		}
		
		/// <summary> Sets richTextString member.</summary>
		public virtual void setRichTextString(string richTextString)
		{
			this.richTextString = richTextString;
		}
		
		/// <summary> Update scale to reflect size change.</summary>
		public virtual void setScale(double scale)
		{
			if (textObjects != null)
			{
				Text t = (Text) textObjects.front();
				string s = RichTextHelper.modifyRTFFontSize(t.getString(), scale);
				t.setString(s);
			}
		}
		
		public virtual void setThreadData(Sequence threadData)
		{
			this.threadData = threadData;
		}
		
		/// <summary> Sets the unit options for the Annotation and whether
		/// distance units are suppressed.
		/// </summary>
		public virtual void setUnitOptions(UnitOptions unitOptions)
		{
			this.unitOptions = unitOptions;
			// A null unitOptions throws here. copyTransform passes the source's options, so a copy
			// fails when those were never set.
			suppressDistanceUnits = !unitOptions.getShowDimensionUnits();
		}
		
		public override string ToString()
		{
			return "Hole Callout";
		}
		
		/// <summary> Prepends the number of holes to the callout structure unless
		/// it is already present or there is only one hole.
		/// </summary>
		public virtual void updateCalloutStructure()
		{
			int number = holeInfoProvider == null ? noOfNodes : holeInfoProvider.getNumberOfHoles();
			
			// The literal 7 is compared here, but the prefix added below starts with
			// NUMBER_OF_HOLES. The early return only prevents a duplicate prefix when those two
			// values are equal.
			if (calloutStructure.contains(new java.lang.Integer(7)) || number == 1)
			{
				return ;
			}
			
			// pushFront prepends, so the pushes run in reverse. The final order is
			// NUMBER_OF_HOLES, SPACE, 2013, SPACE, matching addNumberOfHolesToStructure.
			calloutStructure.pushFront(new java.lang.Integer(IHoleInfoProvider.SPACE)); 
			calloutStructure.pushFront(new java.lang.Integer(2013)); 
			calloutStructure.pushFront(new java.lang.Integer(IHoleInfoProvider.SPACE)); 
			calloutStructure.pushFront(new java.lang.Integer(IHoleInfoProvider.NUMBER_OF_HOLES)); 
		}
		
		/// <summary> Update hole callout's point on plane p.
		/// 
		/// </summary>
		public virtual void updateToPoint(PlaneXYZ viewPlane, TransformUV viewToSheet, double viewAdjustedScale, Sequence clipperSet)
		{
			PointUV holePointOnPlane = null;
			PointXYZ holePointInMainFrame = null;
			PlaneXYZ normalPlane = null;
			double currentHoleDiameter = 0;

			if (holeInfoProvider == null)
			{
				currentHoleDiameter = ((java.lang.Double) holeData.at(LARGESTDIA_INDEX)).doubleValue();
				double holeCBoreDepth = ((java.lang.Double) holeData.at(CDEPTH_INDEX)).doubleValue();
				double zAdjust = 0;
				// A counterbore moves the reference plane by its depth. A countersink below
				// overrides that value; the two adjustments are not added.
				if (holeCBoreDepth > 0) {
					zAdjust = -holeCBoreDepth;	
				}
				double holeCSinkAngle = ((java.lang.Double) holeData.at(CANGLE_INDEX)).doubleValue();
				if (holeCSinkAngle > 0) {
					double minHoleDiameter = ((java.lang.Double) holeData.at(DIAMETER_INDEX)).doubleValue();
					double maxHoleDiameter = ((java.lang.Double) holeData.at(CBORE_INDEX)).doubleValue();
					double deltaHoleDiameter = ((maxHoleDiameter-minHoleDiameter)/2.0);
					// zAdjust is the negated atan of the stored angle times the radial step. For
					// example, diameters 6 and 10 give a step of 2, and an angle value of 1 gives
					// -(atan(1) * 2), about -1.571.
					zAdjust = -(java.lang.Math.atan(holeCSinkAngle) * deltaHoleDiameter);
				}
				
				holePointOnPlane = node;
				PlaneXYZ threadPlane = ((PlaneXYZ) threadData.at(THREAD_PLANE_INDEX));
				// zAdjust is negated again here, so the plane is offset by a positive amount equal
				// to the counterbore depth or countersink term.
				normalPlane = threadPlane.offset(-zAdjust);
				holePointInMainFrame = threadPlane.mapUVtoXYZ(holePointOnPlane);
			}
			else
			{
				currentHoleDiameter = holeInfoProvider.getLargestDiameter();
				holePointOnPlane = ((NodeUV) holeInfoProvider.getHoleCenterNodes().at(nodeID)).getCentroid();
				
				normalPlane = holeInfoProvider.getHoleDefinitionPlane();
				holePointInMainFrame = normalPlane.mapUVtoXYZ(holePointOnPlane);
			}
			
			// designMemberGuid starts as NULL_GUID rather than null, so the member transform is
			// applied unless null was explicitly passed or set.
			if (designMemberGuid != null)
			{
				holePointInMainFrame = memberTransform.transform(holePointInMainFrame);
			}
			
			// transform by origToFlat
			holePointInMainFrame = origToFlatTransform.transform(holePointInMainFrame);

			PointUV clippedShoulderPointUV = viewPlane.mapXYZtoUV(holePointInMainFrame).getClippedPoint(clipperSet);
			
			// A hole clipped out of the view hides the whole callout. It is shown again on the
			// next update that finds the point inside the clipper set.
			if (clippedShoulderPointUV == null)
			{
				setVisible(false);
			}
			else
			{
				setVisible(true);
				PointUV clippedSheetPointUV = viewToSheet.transform(clippedShoulderPointUV);
				
				Leader leader = (Leader) getLeaders().front();
				
				// When the view looks straight down the hole axis, the arrow is pulled back from
				// the centre to the rim. It lands half the largest diameter, scaled by
				// viewAdjustedScale, from the centre along the leader direction. Otherwise the
				// arrow goes to the projected centre.
				if (viewPlane.isParallel(origToFlatTransform.transform(normalPlane)))
				{
					PointUV toPoint = leader.getFromPoint().getPoint().get2DPoint();
					//delta X value for the added line attached to the leader (if any) before making a kink
					double x_delta = ((!showBentLeader())?0:getScale() * SHOULDER_LENGTH_RATIO * MILLIMETER_PER_POINTS * ((!isLeaderToTheRight())?- 1:1));
					if (x_delta != 0)
						toPoint = toPoint.offset(x_delta, 0);
					// Find the leader angle 
					AngleUV angle = clippedSheetPointUV.findAngle(toPoint);
					
					// Address out of arc issues:
					PointUV finalPoint = clippedSheetPointUV.getRadialPoint(angle, currentHoleDiameter / 2 * viewAdjustedScale);
					leader.setToPoint(new PointHolderXYZ(finalPoint.asXYZ()));
				}
				else
				{
					leader.setToPoint(new PointHolderXYZ(clippedSheetPointUV.asXYZ()));
				}
			}
		}
		
		/// <summary>Clear the RTF data. Call this when the callout structure is modified to ensure the
		/// text is rebuilt.</summary>
		public virtual void clearRichText()
		{
			// by default we free up any RTF strings
			if (calloutStructure != null)
			{
				richTextString = null;
			}
		}
		
		/// <summary> Creates text objects pertinebt to this Annotation.</summary>
		public override Sequence createTextObjects()
		{
			textObjects = new Array();
			
			// With neither a structure nor RTF, an empty list is returned and cached.
			// getTextObjects treats an empty cache as missing and rebuilds it.
			if (calloutStructure == null && richTextString == null)
			{
				return textObjects;
			}
			
			string[] calloutTerms;
			TextBundle textBundle = new TextBundle(getFont(), 32);
			if (calloutStructure != null)
			{
				// The unit flag is re-read on each build, so changes to the unit options take
				// effect without calling setUnitOptions.
				suppressDistanceUnits = !(getUnitOptions().getShowDimensionUnits());
				calloutTerms = new string[calloutStructure.size()];
				int j = 0;

				ForwardIterator i = calloutStructure.start();
				while (!i.atEnd())
				{
					int term = ((java.lang.Integer) i.get()).intValue();
					calloutTerms[j++] = getTextForToken(term);
					i.advance();
				}
				
				// Use RTF string with priority over normal strings.
				if (richTextString == null)
				    richTextString = RichTextHelper.appendRichTextStrings(calloutTerms, 0, getFont());
			}
			
			textObjects = new Array(1, new Text(PointUV.ORIGIN_UV, textBundle, richTextString));
			return textObjects;
		}
		
		/// <summary> Callout Annotations do NOT have an actual figure - very few do</summary>
		public override FigureUV getAnnotationFigure()
		{
			return null;
		}
		
		/// <summary> Fills the map from token values to token names.</summary>
		private static void  buildTerms()
		{			
			terms.add(new java.lang.Integer(IHoleInfoProvider.CONSTANT_VALUE_TOKEN_START), IHoleInfoProvider.CONSTANT_VALUE_TOKEN_START_NAME);
			terms.add(new java.lang.Integer(IHoleInfoProvider.CBORE_STRING), IHoleInfoProvider.CBORE_STRING_NAME);
			terms.add(new java.lang.Integer(IHoleInfoProvider.CBORE_SYMBOL), IHoleInfoProvider.CBORE_SYMBOL_NAME);
			terms.add(new java.lang.Integer(IHoleInfoProvider.CSINK_STRING), IHoleInfoProvider.CSINK_STRING_NAME);
			terms.add(new java.lang.Integer(IHoleInfoProvider.CSINK_SYMBOL), IHoleInfoProvider.CSINK_SYMBOL_NAME);
			terms.add(new java.lang.Integer(IHoleInfoProvider.DASH), IHoleInfoProvider.DASH_NAME);
			terms.add(new java.lang.Integer(IHoleInfoProvider.DEGREE_SYMBOL), IHoleInfoProvider.DEGREE_SYMBOL_NAME);
			terms.add(new java.lang.Integer(IHoleInfoProvider.DEPTH_SYMBOL), IHoleInfoProvider.DEPTH_SYMBOL_NAME);
			terms.add(new java.lang.Integer(IHoleInfoProvider.DIAMETER_SYMBOL), IHoleInfoProvider.DIAMETER_SYMBOL_NAME);
			terms.add(new java.lang.Integer(IHoleInfoProvider.EXTERNAL_SYMBOL), IHoleInfoProvider.EXTERNAL_SYMBOL_NAME);
			terms.add(new java.lang.Integer(IHoleInfoProvider.INTERNAL_SYMBOL), IHoleInfoProvider.INTERNAL_SYMBOL_NAME);
			terms.add(new java.lang.Integer(IHoleInfoProvider.SPACE), IHoleInfoProvider.SPACE_NAME);
			terms.add(new java.lang.Integer(IHoleInfoProvider.CONSTANT_VALUE_TOKEN_END), IHoleInfoProvider.CONSTANT_VALUE_TOKEN_END_NAME);
			
			
			terms.add(new java.lang.Integer(IHoleInfoProvider.PLACEHOLDER_VALUE_TOKEN_START), IHoleInfoProvider.PLACEHOLDER_VALUE_TOKEN_START_NAME);
			terms.add(new java.lang.Integer(IHoleInfoProvider.THREAD_CLASS), IHoleInfoProvider.THREAD_CLASS_NAME);
			terms.add(new java.lang.Integer(IHoleInfoProvider.THREAD_DEPTH), IHoleInfoProvider.THREAD_DEPTH_NAME);
			terms.add(new java.lang.Integer(IHoleInfoProvider.THREAD_DRILL), IHoleInfoProvider.THREAD_DRILL_NAME);
			terms.add(new java.lang.Integer(IHoleInfoProvider.THREAD_CALLOUT), IHoleInfoProvider.THREAD_CALLOUT_NAME);
			terms.add(new java.lang.Integer(IHoleInfoProvider.COUNTER_DIA), IHoleInfoProvider.COUNTER_DIA_NAME);
			terms.add(new java.lang.Integer(IHoleInfoProvider.HOLE_DEPTH), IHoleInfoProvider.HOLE_DEPTH_NAME);
			terms.add(new java.lang.Integer(IHoleInfoProvider.NUMBER_OF_HOLES), IHoleInfoProvider.NUMBER_OF_HOLES_NAME);
			terms.add(new java.lang.Integer(IHoleInfoProvider.DIAMETER), IHoleInfoProvider.DIAMETER_NAME);
			terms.add(new java.lang.Integer(IHoleInfoProvider.DIAMETER_TOLERANCE), IHoleInfoProvider.DIAMETER_TOLERANCE_NAME);

			terms.add(new java.lang.Integer(IHoleInfoProvider.THREAD_MAJOR_DIAMETER), IHoleInfoProvider.THREAD_MAJOR_DIAMETER_NAME);
			terms.add(new java.lang.Integer(IHoleInfoProvider.THREAD_MINOR_DIAMETER), IHoleInfoProvider.THREAD_MINOR_DIAMETER_NAME);
			terms.add(new java.lang.Integer(IHoleInfoProvider.THREAD_PITCH_DIAMETER), IHoleInfoProvider.THREAD_PITCH_DIAMETER_NAME);

			terms.add(new java.lang.Integer(IHoleInfoProvider.CSINK_ANGLE), IHoleInfoProvider.CSINK_ANGLE_NAME);
			terms.add(new java.lang.Integer(IHoleInfoProvider.CBORE_DEPTH), IHoleInfoProvider.CBORE_DEPTH_NAME);
			terms.add(new java.lang.Integer(IHoleInfoProvider.PLACEHOLDER_VALUE_TOKEN_END), IHoleInfoProvider.PLACEHOLDER_VALUE_TOKEN_END_NAME);
			terms.add(new java.lang.Integer(IHoleInfoProvider.NEW_LINE), IHoleInfoProvider.NEW_LINE_NAME);
			terms.add(new java.lang.Integer(IHoleInfoProvider.USER_DEFINED_TOKEN_OFFSET), IHoleInfoProvider.USER_DEFINED_TOKEN_OFFSET_NAME);
		}
		
		/// <summary>Widens extents whose left or right edge lies at zero.</summary>
		private ExtentUV adjustExtents(ExtentUV input)
		{
			ExtentUV output = input;
			// An edge within 1e-06 of zero is treated as touching the anchor. The extent is
			// widened by 1 and nudged by 0.25 away from that edge.
			if (System.Math.Abs(output.lower.u) < 1e-06)
			{
				output = output.expand(1, 0);
				output = output.offset(.25, 0);
			}
			if (System.Math.Abs(output.upper.u) < 1e-06)
			{
				output = output.expand(1, 0);
				output = output.offset(-.25, 0);
			}
			return output;
		}
		
		private double convertToModelUnits(double value, int threadType)
		{
			// Thread types 1 to 4, 9 and 1000 use conversion type 203. Every other type uses 200.
			int distDimensionType = 200;
			switch (threadType)
			{
				
				case 1: 
				case 2: 
				case 3: 
				case 4: 
				case 9: 
				case 1000: 
					distDimensionType = 203;
					break;
				
				default: 
					distDimensionType = 200;
					break;
				
			}
			// designPart must be an IDesignComponent with an owner, or the cast or the owner
			// lookup fails.
			return value * designPart.getOwner().getUnitOptions().getCurrentDistanceFactory().getDelimiters().getConversionFactor(distDimensionType);
		}
		
		/// <returns> String formatted value from model for the holecalloutclass
		/// </returns>
		private string getHoleCBoreDepthText(double cBoreDepth)
		{
			return FormattedStringBuilder.getFormattedString(distanceFormat, getUnitOptions().getCurrentUnitMode(), suppressDistanceUnits, false, holeInfoProvider == null ? cBoreDepth : holeInfoProvider.getCBoreDepth());
		}
		
		/// <returns> String formatted value from model for the holecalloutclass
		/// </returns>
		private string getHoleCSinkAngleText(double cSinkAngle)
		{
			return FormattedStringBuilder.getFormattedString(getUnitOptions().getCurrentAngleFactory().newFormat(), getUnitOptions().getCurrentUnitMode(), false, false, holeInfoProvider == null ? cSinkAngle : holeInfoProvider.getCounterSinkAngle().getRadians());
		}
		
		/// <returns> String formatted value from model for the holecalloutclass
		/// </returns>
		private string getHoleCBoreDiaText(double cBoreDiameter)
		{
			return FormattedStringBuilder.getFormattedString(distanceFormat, getUnitOptions().getCurrentUnitMode(), suppressDistanceUnits, false, holeInfoProvider == null ? cBoreDiameter : holeInfoProvider.getCounterDiameter());
		}
		
		/// <returns> String formatted value from model for the holecalloutclass
		/// </returns>
		private string getHoleDiaText(double diameter)
		{
			return FormattedStringBuilder.getFormattedString(distanceFormat, getUnitOptions().getCurrentUnitMode(), suppressDistanceUnits, false, holeInfoProvider == null ? diameter : holeInfoProvider.getDiameter());
		}
		
		/// <returns> String formatted value from model for the holecalloutclass
		/// </returns>
		private string getHoleDepthText()
		{
			double value = holeInfoProvider == null ? holeDepth : holeInfoProvider.getHoleDepth();
			string output;
			
			// A depth of zero or below prints the THRU symbol. The DEFAULT_THRU_SYMBOL is used
			// when the unit options have none.
			if (value > 0)
			{
				output = FormattedStringBuilder.getFormattedString(distanceFormat, getUnitOptions().getCurrentUnitMode(), suppressDistanceUnits, false, value);
			}
			else
			{
				string out_Renamed = getUnitOptions().getTHRUSymbol() != null ? getUnitOptions().getTHRUSymbol() : UnitOptions.DEFAULT_THRU_SYMBOL;
				output = out_Renamed;
			}
			return output;
		}
		
		private string getThreadClassText(TappedThread tappedThread)
		{
			// An invalid thread still prints the DASH text, followed by an empty class.
			string value = (!tappedThread.isValidThread()) ? "" : tappedThread.getThreadClass();
			return new java.lang.StringBuffer().append(getConstantTokenText(IHoleInfoProvider.DASH)).append(value).ToString();
		}
		
		/// <returns> String formatted value from model for the holecalloutclass
		/// </returns>
		private string getThreadDepthText(TappedThread tappedThread)
		{
			double value = (!tappedThread.isValidThread()) ? 0 : tappedThread.getThreadLength();
			string output;
			
			if (value > 0)
			{
				output = FormattedStringBuilder.getFormattedString(distanceFormat, getUnitOptions().getCurrentUnitMode(), suppressDistanceUnits, false, value);
			}
			else if (value == - 1 && holeDepth == - 1)
			{
				string out_Renamed = getUnitOptions().getTHRUSymbol() != null ? getUnitOptions().getTHRUSymbol() : UnitOptions.DEFAULT_THRU_SYMBOL;
				output = out_Renamed;
			}
			else
			{
				output = FormattedStringBuilder.getFormattedString(distanceFormat, getUnitOptions().getCurrentUnitMode(), suppressDistanceUnits, false, holeDepth);
			}
			
			return output;
		}
		
		/// <returns> String formatted value from model for the holecalloutclass
		/// </returns>
		private string getThreadDrillText(TappedThread tappedThread)
		{
			double value = 0;
			
			if (tappedThread.isValidThread())
			{
				value = tappedThread.getTapDrillDiameter();
			}
			else
			{
				// An invalid thread falls back to the nominal diameter. That value is then
				// converted as if it had the thread's units.
				value = holeInfoProvider == null ? ((java.lang.Double) holeData.at(DIAMETER_INDEX)).doubleValue() : holeInfoProvider.getDiameter();
			}
			return FormattedStringBuilder.getFormattedString(distanceFormat, getUnitOptions().getCurrentUnitMode(), suppressDistanceUnits, false, convertToModelUnits(value, tappedThread.getThreadType()));
		}
		
		/// <returns> String formatted value from model for the holecalloutclass
		/// </returns>
		private string getThreadMinorDiameter(TappedThread tappedThread)
		{
			double value = 0;
			
			if (tappedThread.isValidThread())
			{
				value = tappedThread.getMinorDiameter();
			}
			else
			{
				value = holeInfoProvider == null ? ((java.lang.Double) holeData.at(DIAMETER_INDEX)).doubleValue() : holeInfoProvider.getDiameter();
			}
			return FormattedStringBuilder.getFormattedString(distanceFormat, getUnitOptions().getCurrentUnitMode(), suppressDistanceUnits, false, convertToModelUnits(value, tappedThread.getThreadType()));
		}
		
		/// <returns> String formatted value from model for the holecalloutclass
		/// </returns>
		private string getThreadPitchDiameter(TappedThread tappedThread)
		{
			double value = 0;
			
			if (tappedThread.isValidThread())
			{
				value = tappedThread.getPitchDiameter();
			}
			else
			{
				value = holeInfoProvider == null ? ((java.lang.Double) holeData.at(DIAMETER_INDEX)).doubleValue() : holeInfoProvider.getDiameter();
			}
			return FormattedStringBuilder.getFormattedString(distanceFormat, getUnitOptions().getCurrentUnitMode(), suppressDistanceUnits, false, convertToModelUnits(value, tappedThread.getThreadType()));
		}
		
		/// <returns> String formatted value from model for the holecalloutclass
		/// </returns>
		private string getThreadMajorDiameter(TappedThread tappedThread)
		{
			double value = 0;
			
			if (tappedThread.isValidThread())
			{
				value = tappedThread.getMajorDiameter();
			}
			else
			{
				value = holeInfoProvider == null ? ((java.lang.Double) holeData.at(DIAMETER_INDEX)).doubleValue() : holeInfoProvider.getDiameter();
			}
			return FormattedStringBuilder.getFormattedString(distanceFormat, getUnitOptions().getCurrentUnitMode(), suppressDistanceUnits, false, convertToModelUnits(value, tappedThread.getThreadType()));
		}
		
		/// <returns> String formatted value from model for the holecalloutclass
		/// </returns>
		private string getThreadName(TappedThread tappedThread)
		{
			string output = "";
			
			// When a provider is present, its thread name is used even if the thread itself is
			// invalid.
			if (holeInfoProvider != null)
			{
				output = holeInfoProvider.getThreadName();
			}
			else if (tappedThread.isValidThread())
			{
				output = tappedThread.getName();
			}
			return output;
		}
		
		/// <returns> String formatted value from model for the holecalloutclass
		/// </returns>
		/// <summary>
		/// The text of a constant token: words, drafting symbols and separators. The symbols are
		/// the standard drafting characters: counterbore, countersink, depth and diameter.
		/// </summary>
		private string getConstantTokenText(int token)
		{
			switch (token)
			{
				case IHoleInfoProvider.CBORE_STRING: return "CBORE";
				case IHoleInfoProvider.CBORE_SYMBOL: return "\u2334";
				case IHoleInfoProvider.CSINK_STRING: return "CSINK";
				case IHoleInfoProvider.CSINK_SYMBOL: return "\u2335";
				case IHoleInfoProvider.DASH: return "-";
				case IHoleInfoProvider.DEGREE_SYMBOL: return "\u00b0";
				case IHoleInfoProvider.DEPTH_SYMBOL: return "\u21a7";
				case IHoleInfoProvider.DIAMETER_SYMBOL: return getUnitOptions().getDiameterSymbol() != null ? getUnitOptions().getDiameterSymbol() : UnitOptions.DEFAULT_DIAMETER_SYMBOL;
				case IHoleInfoProvider.EXTERNAL_SYMBOL: return "EXT";
				case IHoleInfoProvider.INTERNAL_SYMBOL: return "INT";
				case IHoleInfoProvider.SPACE: return " ";
				case IHoleInfoProvider.UPPERCASE_X: return "X";
				case IHoleInfoProvider.LOWERCASE_X: return "x";
				case IHoleInfoProvider.NEW_LINE: return "\n";
			}
			return "";
		}
		
		/// <summary>
		/// The text of a hole information token, from the hole info provider or, without one, from
		/// the cached hole and thread data.
		/// </summary>
		private string getHoleInfoTokenText(int token)
		{
			TappedThread tappedThread = (holeInfoProvider == null) ? (TappedThread) threadData.at(TAPPED_THREAD_INDEX) : holeInfoProvider.getHole().getTappedThread();
			switch (token)
			{
				case IHoleInfoProvider.THREAD_CLASS: return getThreadClassText(tappedThread);
				case IHoleInfoProvider.THREAD_DEPTH: return getThreadDepthText(tappedThread);
				case IHoleInfoProvider.THREAD_DRILL: return getThreadDrillText(tappedThread);
				case IHoleInfoProvider.THREAD_CALLOUT: return getThreadName(tappedThread);
				case IHoleInfoProvider.COUNTER_DIA: return getHoleCBoreDiaText(holeInfoProvider == null ? ((java.lang.Double) holeData.at(CBORE_INDEX)).doubleValue() : 0);
				case IHoleInfoProvider.HOLE_DEPTH: return getHoleDepthText();
				case IHoleInfoProvider.NUMBER_OF_HOLES: return java.lang.Integer.toString(holeInfoProvider == null ? noOfNodes : holeInfoProvider.getNumberOfHoles());
				case IHoleInfoProvider.DIAMETER: return getHoleDiaText(holeInfoProvider == null ? ((java.lang.Double) holeData.at(DIAMETER_INDEX)).doubleValue() : 0);
				case IHoleInfoProvider.CSINK_ANGLE: return getHoleCSinkAngleText(holeInfoProvider == null ? ((java.lang.Double) holeData.at(CANGLE_INDEX)).doubleValue() : 0);
				case IHoleInfoProvider.CBORE_DEPTH: return getHoleCBoreDepthText(holeInfoProvider == null ? ((java.lang.Double) holeData.at(CDEPTH_INDEX)).doubleValue() : 0);
				case IHoleInfoProvider.THREAD_MAJOR_DIAMETER: return getThreadMajorDiameter(tappedThread);
				case IHoleInfoProvider.THREAD_PITCH_DIAMETER: return getThreadPitchDiameter(tappedThread);
				case IHoleInfoProvider.THREAD_MINOR_DIAMETER: return getThreadMinorDiameter(tappedThread);
			}
			return "";
		}
		
		private string getUserDefinedTokenText(int token)
		{
			// User tokens index customStrings from USER_DEFINED_TOKEN_OFFSET. For example, offset
			// + 2 gives the third string. A token below the offset gives a negative index.
			return customStrings.at(token - IHoleInfoProvider.USER_DEFINED_TOKEN_OFFSET).ToString();
		}
		
		private PointUV[] getAttachmentPointsArray()
		{
			// The cache is dropped whenever the callout structure, custom strings or distance
			// format change. Any other setter that changes the text must also null
			// attachmentPoints, or stale positions are returned.
			if (attachmentPoints != null)
				return attachmentPoints; // return cached copy
			ExtentUV extents = adjustExtents(getExtentsInMillimetersWithoutLeader());
			if (extents.isEmpty())
				return null;
			
			// This reads richTextString directly, without building it first. It relies on
			// getExtentsInMillimetersWithoutLeader having caused createTextObjects to run.
			int[] lHeights = RichTextHelper.getLineHeightsInPixels(richTextString);
			int sz = lHeights.Length;
			// Half the last line's height, in pixels, is taken as the distance from that line's
			// base to the text centre. RichTextHelper must return at least one line height, or
			// lHeights[sz - 1] fails on an empty array.
			double heightFromLastLineBaseToCenter = 0.5 * lHeights[sz - 1];
			// With one line both vertical offsets stay 0, so the top, middle and bottom points on
			// each side coincide.
			double ascentBottomOne = (sz >= 2) ? heightFromLastLineBaseToCenter - 0.5 * lHeights[0] : 0;
			double descentTopOne = (sz >= 2) ? lHeights[sz - 1] - 0.5 * (lHeights[sz - 1] - lHeights[sz - 2]) - heightFromLastLineBaseToCenter : 0;
			double x_offset = 0.5;
			
			PointUV[] corners = extents.getCorners();
			attachmentPoints = new PointUV[AttachmentPointTotal];
			// Only the left side is pushed outward by x_offset (0.5 mm). The right-side points sit
			// exactly on the extent edge.
			attachmentPoints[LeftMiddleAttachmentPoint] = PointUV.midPoint(corners[0], corners[1]).offset(- x_offset, 0);
			// Line heights are in pixels but are scaled by MILLIMETER_PER_POINTS. The bottom
			// points use a 0.96 factor and the top points use 0.94, so the two sides are not
			// symmetric.
			attachmentPoints[LeftBottomAttachmentPoint] = attachmentPoints[LeftMiddleAttachmentPoint].offset(0, (- descentTopOne * MILLIMETER_PER_POINTS) * 0.96d);
			attachmentPoints[LeftTopAttachmentPoint] = attachmentPoints[LeftMiddleAttachmentPoint].offset(0, (ascentBottomOne * MILLIMETER_PER_POINTS) * 0.94d);
			attachmentPoints[RightMiddleAttachmentPoint] = PointUV.midPoint(corners[2], corners[3]);
			attachmentPoints[RightBottomAttachmentPoint] = attachmentPoints[RightMiddleAttachmentPoint].offset(0, (- descentTopOne * MILLIMETER_PER_POINTS) * 0.96d);
			attachmentPoints[RightTopAttachmentPoint] = attachmentPoints[RightMiddleAttachmentPoint].offset(0, (ascentBottomOne * MILLIMETER_PER_POINTS) * 0.94d);
			
			return attachmentPoints;
		}
		
		/// <summary > Method to determine if token defined by this class or if token is
		/// special context sensative place holder token.
		/// 
		/// </summary>
		private bool isConstantToken(int token)
		{
			return (token >= IHoleInfoProvider.CONSTANT_VALUE_TOKEN_START && token <= IHoleInfoProvider.CONSTANT_VALUE_TOKEN_END);
		}
		
		/// <summary>Returns true if the token refers to a user defined string.</summary>
		private bool isUserDefinedToken(int token)
		{
			return (token >= IHoleInfoProvider.USER_DEFINED_TOKEN_OFFSET);
		}
		
		private void  addNumberOfHolesToStructure(Sequence defaultCalloutStructure, bool holeDataOnly)
		{
			// NUMBER_OF_HOLES is always first. In display mode it is followed by SPACE, 2013 and
			// SPACE, the same tokens updateCalloutStructure prepends.
			defaultCalloutStructure.add(new java.lang.Integer(IHoleInfoProvider.NUMBER_OF_HOLES));
			if (!holeDataOnly)
			{
				defaultCalloutStructure.add(new java.lang.Integer(IHoleInfoProvider.SPACE));
				defaultCalloutStructure.add(new java.lang.Integer(2013));
				defaultCalloutStructure.add(new java.lang.Integer(IHoleInfoProvider.SPACE));
			}
		}
		
		private void  addThreadDataToStructure(Sequence defaultCalloutStructure, bool holeDataOnly)
		{
			defaultCalloutStructure.add(new java.lang.Integer(IHoleInfoProvider.THREAD_CALLOUT));
			if( !holeDataOnly )
			{
				defaultCalloutStructure.add(new java.lang.Integer(IHoleInfoProvider.SPACE));
				defaultCalloutStructure.add(new java.lang.Integer(IHoleInfoProvider.DEPTH_SYMBOL));
				defaultCalloutStructure.add(new java.lang.Integer(IHoleInfoProvider.SPACE));
			} else {
				defaultCalloutStructure.add(new java.lang.Integer(IHoleInfoProvider.THREAD_CLASS));
				defaultCalloutStructure.add(new java.lang.Integer(IHoleInfoProvider.THREAD_DRILL));
				defaultCalloutStructure.add(new java.lang.Integer(IHoleInfoProvider.THREAD_MAJOR_DIAMETER));
				defaultCalloutStructure.add(new java.lang.Integer(IHoleInfoProvider.THREAD_MINOR_DIAMETER));
				defaultCalloutStructure.add(new java.lang.Integer(IHoleInfoProvider.THREAD_PITCH_DIAMETER));
			}
			defaultCalloutStructure.add(new java.lang.Integer(IHoleInfoProvider.THREAD_DEPTH));
		}
		
		private void  addNominalDataToStructure(Sequence defaultCalloutStructure, bool holeDataOnly)
		{
			if( !holeDataOnly )
			{
				defaultCalloutStructure.add(new java.lang.Integer(IHoleInfoProvider.DIAMETER_SYMBOL));
			}
			defaultCalloutStructure.add(new java.lang.Integer(IHoleInfoProvider.DIAMETER));
			if( !holeDataOnly )
			{
				defaultCalloutStructure.add(new java.lang.Integer(IHoleInfoProvider.SPACE));
				defaultCalloutStructure.add(new java.lang.Integer(IHoleInfoProvider.DEPTH_SYMBOL));
				defaultCalloutStructure.add(new java.lang.Integer(IHoleInfoProvider.SPACE));
			}
			defaultCalloutStructure.add(new java.lang.Integer(IHoleInfoProvider.HOLE_DEPTH));
		}
		
		private void  addCarriageReturnToStructure(Sequence defaultCalloutStructure, bool holeDataOnly)
		{
			if( !holeDataOnly )
				defaultCalloutStructure.add(new java.lang.Integer(IHoleInfoProvider.NEW_LINE));
		}
		
		private void  addCBoreDataToStructure(Sequence defaultCalloutStructure, bool holeDataOnly)
		{
			if( !holeDataOnly )
			{
				defaultCalloutStructure.add(new java.lang.Integer(IHoleInfoProvider.CBORE_SYMBOL));
				defaultCalloutStructure.add(new java.lang.Integer(IHoleInfoProvider.DIAMETER_SYMBOL));
			}
			defaultCalloutStructure.add(new java.lang.Integer(IHoleInfoProvider.COUNTER_DIA));
			if( !holeDataOnly )
			{
				defaultCalloutStructure.add(new java.lang.Integer(IHoleInfoProvider.SPACE));
				defaultCalloutStructure.add(new java.lang.Integer(IHoleInfoProvider.DEPTH_SYMBOL));
				defaultCalloutStructure.add(new java.lang.Integer(IHoleInfoProvider.SPACE));
			}
			defaultCalloutStructure.add(new java.lang.Integer(IHoleInfoProvider.CBORE_DEPTH));
		}
		
		private void  addCSinkDataToStructure(Sequence defaultCalloutStructure, bool holeDataOnly)
		{
			if( !holeDataOnly )
			{
				defaultCalloutStructure.add(new java.lang.Integer(IHoleInfoProvider.CSINK_SYMBOL));
				defaultCalloutStructure.add(new java.lang.Integer(IHoleInfoProvider.DIAMETER_SYMBOL));
			}
			defaultCalloutStructure.add(new java.lang.Integer(IHoleInfoProvider.COUNTER_DIA));
			if( !holeDataOnly )
			{
				defaultCalloutStructure.add(new java.lang.Integer(IHoleInfoProvider.SPACE));
				// Token 2012 sits between the countersink diameter and angle in display mode only.
				defaultCalloutStructure.add(new java.lang.Integer(2012));
				defaultCalloutStructure.add(new java.lang.Integer(IHoleInfoProvider.SPACE));
			}
			defaultCalloutStructure.add(new java.lang.Integer(IHoleInfoProvider.CSINK_ANGLE));
		}
	}
}
