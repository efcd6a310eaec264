using com.renvonix.constraint;
using com.renvonix.design.SM;
using com.renvonix.design.server;
using com.renvonix.engineering;
using com.renvonix.engineering.server;
using com.renvonix.geometry;
using com.renvonix.net;
using com.renvonix.parametrics;
using com.renvonix.parametrics.server;
using com.renvonix.topology;
using com.renvonix.topology.server;
using com.renvonix.utils;
using com.ms.vjsharp.lang;
using com.fenvovio.jgl;
using java.lang;

namespace com.renvonix.design.ops
{
	/// <summary>
	/// Used to create topology operation instances on a single part
	/// </summary>
	public sealed class SheetMetalOperationFactory : ISheetMetalOperationFactory
	{
		/// <summary>
		/// Orb singleton; narrow is called on interface references before they are cast to the
		/// concrete sketch, parameter, primitive and session classes.
		/// </summary>
		private Orb orb;

		/// <summary>
		/// Session that supplies target proxies, parameters, plane and axis producers, sketch
		/// sessions, the sheet-metal anchor and the commit of new sketches.
		/// </summary>
		private DesignSession session;

		/// <summary>
		/// Local workspace taken from the session once, in the constructor; operations, profile
		/// producers and dimension styles use this captured instance, while the flange sketch code
		/// also asks the session afresh for getWorkspaceLocal() and getWorkspace().
		/// </summary>
		private DesignWorkspace workspace;

		private MeasurementFormat distanceFormat;

		/// <summary>
		/// Initializes a new instance of the <see cref="SheetMetalOperationFactory" /> class.
		/// </summary>
		/// <param name="session">The session.</param>
		public SheetMetalOperationFactory(DesignSession session)
		{
			this.orb = Orb.getSingleton();
			this.session = session;
			// The session is dereferenced here, so a null session fails at construction; the field
			// keeps whichever workspace the session returns at this moment.
			this.workspace = session.getWorkspaceLocal();
		}

		/// <summary>
		/// newTabOperation
		/// </summary>
		public ITopologyOperation newTabOperation(IDesignSketch sketch, bool isReversed)
		{
			// No sketch is drawn on this path; the tab keeps the narrowed sketch and the reversal
			// flag exactly as given.
			DesignSketch remoteSketch = (DesignSketch)this.orb.narrow(sketch);
			return new TabOperation(remoteSketch, isReversed);
		}

		/// <summary>
		/// Rebuilds a tab from an existing one: the old operation's sketch is the key into
		/// sketchMap, the mapped value becomes the new tab's sketch, and the reversal flag is
		/// copied from the old operation.
		/// </summary>
		public ITopologyOperation newTabOperation(ITabOperation tabInterface, HashMap sketchMap, HashMap parameterMap, TransformXYZ oldSCStoNewSCS)
		{
			// The cast needs the concrete TabOperation class; any other ITabOperation
			// implementation throws InvalidCastException.
			TabOperation tabOp = (TabOperation)tabInterface;
			IDesignSketch iSketch = tabOp.getSketch();
			DesignSketch sketch = (DesignSketch)sketchMap.get(iSketch);
			return new TabOperation(sketch, tabOp.getReversed());
		}

		/// <summary>
		/// newTabOperation
		/// </summary>
		public ITopologyOperation newTabOperation(IDesignSketch profileSketch, IBlockPrimitive tabPrimitive, string tabSketchName, IDesignSketch oldSketch, IDoubleParameter depthParameter, int depthType, bool reverseThickness, IDesignState parent)
		{
			DesignSketch remoteSketch = (DesignSketch)this.orb.narrow(profileSketch);
			ITopologyOperation tabOperation;
			// Only a primitive whose figure is a LineUV can produce a tab here; a null primitive,
			// a null figure or another figure type returns null without opening a sketch session.
			if (tabPrimitive != null && tabPrimitive.getFigure() != null && tabPrimitive.getFigure() is LineUV)
			{
				BlockPrimitive remotePrimitive = (BlockPrimitive)this.orb.narrow(tabPrimitive);
				// getTabSketchFromProfile returns null both when no plane could be built and when
				// it caught an exception, and the tab is then refused.
				IDesignSketch identicalTabSketch = this.getTabSketchFromProfile(remoteSketch, remotePrimitive, tabSketchName, oldSketch, depthParameter, depthType, parent);
				if (identicalTabSketch == null)
				{
					tabOperation = null;
				}
				else
				{
					DesignSketch tabSketch = (DesignSketch)this.orb.narrow(identicalTabSketch);
					// The new tab's direction comes from reverseThickness, not from any setting of
					// the old sketch.
					tabOperation = new TabOperation(tabSketch, reverseThickness);
				}
			}
			else
			{
				tabOperation = null;
			}
			return tabOperation;
		}

		/// <summary>
		/// Builds the tab sketch: an axis is made from the profile line, the profile plane is
		/// turned 90 degrees about it to get a plane that contains the line, and on that plane a
		/// closed rectangle is drawn whose one side lies on the line and whose opposite side is
		/// offset by depth along the profile plane's normal. Corners and sides are then tied with
		/// block relations and the sketch is committed under parent. The result is null when no
		/// plane is found, no session opens, the commit returns null or an exception occurs.
		/// </summary>
		private IDesignSketch getTabSketchFromProfile(IDesignSketch profileSketch, BlockPrimitive primitive, string sketchName, IDesignSketch oldTabSketch, IDoubleParameter depthParameter, int depthType, IDesignState parent)
		{
			IDesignSketchSession iDesignSketchSession;
			IDesignSketch iSketch;
			try
			{
				iDesignSketchSession = null;
				VectorXYZ vector = null;
				DoubleParameter remoteParameter = (DoubleParameter)this.orb.narrow(depthParameter);
				DesignSketch currentSketch = (DesignSketch)this.orb.narrow(oldTabSketch);
				// depth is the parameter's value at this moment and sets the length of the
				// rectangle's sides along the normal.
				double depth = remoteParameter.getDoubleValue();
				PlaneXYZ normalPlane = null;
				IDesignMember normalMember = profileSketch.getPlaneMember();
				PlaneXYZ sketchPlane = profileSketch.getPlane();
				IRemotePlaneProducerXYZ sketchPlaneProducer = null;
				FigureUV currentFigure = primitive.getFigure();
				IRemoteAxisProducerXYZ remoteAxisProducer = null;
				if (currentFigure is LineUV)
				{
					// The axis producer follows the selected primitive of the profile sketch;
					// targetProxy wraps it with no member, while profileTargetProxy wraps the
					// profile's plane member and plane producer.
					remoteAxisProducer = this.session.newSketchLineAxisProducer(profileSketch, primitive);
					OperationTargetProxy targetProxy = this.session.newTargetProxy(null, remoteAxisProducer);
					OperationTargetProxy profileTargetProxy = this.session.newTargetProxy(profileSketch.getPlaneMember(), profileSketch.getPlaneProducer());
					// A fixed 90 degree angle turns the profile plane about the line axis, so the
					// new plane stands perpendicular to the profile and still contains the line.
					IAngleParameter angle = this.session.newAngleParameter(null, AngleUV.fromDegrees(90.0));
					sketchPlaneProducer = new AxisAnglePlaneProducer(profileTargetProxy, targetProxy, angle);
					// calculateGeometry evaluates the producer now; the resulting plane is used
					// for mapping corners to UV, while the producer object is what the new sketch
					// session is opened on.
					normalPlane = (PlaneXYZ)((AxisAnglePlaneProducer)sketchPlaneProducer).calculateGeometry();
				}
				// With no plane the method returns null before any sketch session is cancelled or
				// opened.
				if (normalPlane == null)
				{
					iSketch = null;
				}
				else
				{
					// Any current sketch session is cancelled before a new one is opened;
					// commitSketchSession takes no session argument, so the commit below relies on
					// the session opened here being the current one.
					if (this.session.getCurrentSketchSession() != null)
					{
                        this.session.getCurrentSketchSession().cancel();
					}
					vector = sketchPlane.normal;
					// The offset is the profile plane's unit normal times depth. Example: normal
					// (0,0,2) and depth 4 give (0,0,1) scaled to (0,0,4).
					vector = vector.normalize().scale(depth);
					PointUV referenceStartPoint = currentFigure.getStart();
					PointUV referenceEndPoint = currentFigure.getEnd();
					PointXYZ referenceStart1 = sketchPlane.mapUVtoXYZ(referenceStartPoint);
					PointXYZ referenceEnd1 = sketchPlane.mapUVtoXYZ(referenceEndPoint);
					// depthType 1 centres the rectangle on the profile plane: both base corners
					// move back by half the offset, so with depth 4 the sides run from -2 to +2
					// along the normal instead of from 0 to 4.
					if (depthType == 1)
					{
						VectorXYZ vectorOffset1 = vector.scale(-0.5);
						referenceStart1 = referenceStart1.add(vectorOffset1.asPoint());
						referenceEnd1 = referenceEnd1.add(vectorOffset1.asPoint());
					}
					// The far corners are the base corners plus the full offset, giving the order
					// start1, end1, end2, start2 around the rectangle.
					PointXYZ referenceEnd2 = referenceEnd1.add(vector.asPoint());
					PointXYZ referenceStart2 = referenceStart1.add(vector.asPoint());
					if (iDesignSketchSession == null)
					{
						// The session is opened with no member on the axis-angle plane producer
						// and named sketchName; a null session ends the method with null.
						iDesignSketchSession = this.session.newSketchSession(null, sketchPlaneProducer, sketchName, false, false);
					}
					if (iDesignSketchSession == null)
					{
						iSketch = null;
					}
					else
					{
						DesignSketchSession remoteDesignSketchSession = (DesignSketchSession)this.orb.narrow(iDesignSketchSession);
						// The session's plane is set to normalPlane, the same plane used just
						// below to map the corners into UV, so the drawn lines sit at the computed
						// corners.
						remoteDesignSketchSession.setActualPlane(normalPlane, false);
						BlockDefinition blockDefinition = remoteDesignSketchSession.getBlockDefinition();
						PointUV referenceStart1UV = normalPlane.mapXYZtoUV(referenceStart1);
						PointUV referenceEnd1UV = normalPlane.mapXYZtoUV(referenceEnd1);
						PointUV referenceEnd2UV = normalPlane.mapXYZtoUV(referenceEnd2);
						PointUV referenceStart2UV = normalPlane.mapXYZtoUV(referenceStart2);
						// The lines chain the corners end to start: start1 to end1 lies on the
						// profile line, end1 to end2 and start2 to start1 are the sides along the
						// normal, and end2 to start2 is the far side.
						LineUV figure1 = new LineUV(referenceStart1UV, referenceEnd1UV);
						LineUV figure2 = new LineUV(referenceEnd1UV, referenceEnd2UV);
						LineUV figure3 = new LineUV(referenceEnd2UV, referenceStart2UV);
						LineUV figure4 = new LineUV(referenceStart2UV, referenceStart1UV);
						// Each line becomes a sketch primitive; its corner points are fetched back
						// later with getReferencePoint, using the same UV points as keys.
						IBlockPrimitive referencePrimitive1 = iDesignSketchSession.newPrimitive(figure1, true, false, new EntityHeaderProperties(0, null));
						IBlockPrimitive referencePrimitive2 = iDesignSketchSession.newPrimitive(figure2, true, false, new EntityHeaderProperties(0, null));
						IBlockPrimitive referencePrimitive3 = iDesignSketchSession.newPrimitive(figure3, true, false, new EntityHeaderProperties(0, null));
						IBlockPrimitive referencePrimitive4 = iDesignSketchSession.newPrimitive(figure4, true, false, new EntityHeaderProperties(0, null));
						// The profile line's axis producer is also placed into the tab sketch as a
						// primitive.
						IBlockPrimitive blockPrimitive1 = iDesignSketchSession.newPrimitiveForObject(null, remoteAxisProducer, false, true, true);
						Array relationTargets = new Array();
						IReferencePointUV referencePointSide1 = null;
						IReferencePointUV referencePointSide2 = null;
						bool sketchChanged = false;
						bool success = false;
						// These locals name the integer relation codes passed to
						// addBlockRelations.
						int parallelxy = 16;
						int horizontal = 4;
						int equallength = 64;
						int collinear = 128;
						// A parallelxy relation is added at each shared corner, in the order end1,
						// end2, start2, start1, pairing the end point of one side with the start
						// point of the next; relationTargets is cleared after every call so each
						// relation gets exactly two targets.
						referencePointSide1 = referencePrimitive1.getReferencePoint(referenceEnd1UV);
						referencePointSide2 = referencePrimitive2.getReferencePoint(referenceEnd1UV);
						relationTargets.add(referencePointSide1);
						relationTargets.add(referencePointSide2);
						success = iDesignSketchSession.addBlockRelations(parallelxy, relationTargets, sketchChanged);
						relationTargets.clear();
						referencePointSide1 = referencePrimitive2.getReferencePoint(referenceEnd2UV);
						referencePointSide2 = referencePrimitive3.getReferencePoint(referenceEnd2UV);
						relationTargets.add(referencePointSide1);
						relationTargets.add(referencePointSide2);
						success = iDesignSketchSession.addBlockRelations(parallelxy, relationTargets, sketchChanged);
						relationTargets.clear();
						referencePointSide1 = referencePrimitive3.getReferencePoint(referenceStart2UV);
						referencePointSide2 = referencePrimitive4.getReferencePoint(referenceStart2UV);
						relationTargets.add(referencePointSide1);
						relationTargets.add(referencePointSide2);
						success = iDesignSketchSession.addBlockRelations(parallelxy, relationTargets, sketchChanged);
						relationTargets.clear();
						referencePointSide1 = referencePrimitive4.getReferencePoint(referenceStart1UV);
						referencePointSide2 = referencePrimitive1.getReferencePoint(referenceStart1UV);
						relationTargets.add(referencePointSide1);
						relationTargets.add(referencePointSide2);
						success = iDesignSketchSession.addBlockRelations(parallelxy, relationTargets, sketchChanged);
						relationTargets.clear();
						// Opposite sides are paired with the collinear code: the profile-line side
						// with the far side through their first reference figures, and the two
						// normal sides as whole primitives.
						relationTargets.add(referencePrimitive1.getReferenceFigures().front());
						relationTargets.add(referencePrimitive3.getReferenceFigures().front());
						success = iDesignSketchSession.addBlockRelations(collinear, relationTargets, sketchChanged);
						relationTargets.clear();
						relationTargets.add(referencePrimitive2);
						relationTargets.add(referencePrimitive4);
						success = iDesignSketchSession.addBlockRelations(collinear, relationTargets, sketchChanged);
						relationTargets.clear();
						// Two equallength relations link side 1 with side 2 and side 4 with side
						// 1.
						relationTargets.add(referencePrimitive1);
						relationTargets.add(referencePrimitive2);
						success = iDesignSketchSession.addBlockRelations(equallength, relationTargets, sketchChanged);
						relationTargets.clear();
						relationTargets.add(referencePrimitive4);
						relationTargets.add(referencePrimitive1);
						success = iDesignSketchSession.addBlockRelations(equallength, relationTargets, sketchChanged);
						relationTargets.clear();
						// The sketch is committed under parent; a null commit falls through to the
						// null return at the end.
						IDesignSketch newSketch = this.session.commitSketchSession(false, false, parent);
						DesignSketch remoteNewSketch = (DesignSketch)this.orb.narrow(newSketch);
						if (newSketch != null)
						{
							iSketch = newSketch;
							return iSketch;
						}
					}
				}
			}
			catch (System.Exception exception)
			{
				// Any exception cancels the current sketch session so no partly drawn session is
				// left open, and the method then returns null.
				Throwable throwable = ThrowableWrapper.wrapThrowable(exception);
				if (this.session.getCurrentSketchSession() != null)
				{
                    this.session.getCurrentSketchSession().cancel();
				}
			}
			iSketch = null;
			return iSketch;
		}

		/// <summary>
		/// First creates a sketch of the planned flange, then returns this
		/// sketch so that it can be assigned to a FlangeOperation
		/// </summary>
		/// <param name="sketch">Ignored; a new sketch is always created.</param>
		/// <param name="sketchName">name of new sketch</param>
		private IDesignSketch GetSketchForFlangeCreation(IDesignSketch sketch, string sketchName, IEdge innerEdge, IEdge outerEdge, int legLengthType, IDoubleParameter legLengthParameter, IDoubleParameter bendRadiusParameter, IAngleParameter bendAngleParameter, int bendAlignmentType, bool reversed, bool isBendOnly, bool matchTaper, bool useUnfoldLength, IDoubleParameter kFactorParameter, IDoubleParameter unfoldLengthParameter, IIntegerParameter bendReliefTypeParameter, IDoubleParameter bendReliefDepthParameter, IDoubleParameter bendReliefWidthParameter, bool trimSideBends)
		{
			// Forwards with a null sketch and a null parent, so the full overload always draws a
			// new sketch and commits it with no parent state.
			return this.GetSketchForFlangeCreation(null, sketchName, innerEdge, outerEdge, legLengthType, legLengthParameter, bendRadiusParameter, bendAngleParameter, bendAlignmentType, reversed, isBendOnly, matchTaper, useUnfoldLength, kFactorParameter, unfoldLengthParameter, bendReliefTypeParameter, bendReliefDepthParameter, bendReliefWidthParameter, trimSideBends, null);
		}

		/// <summary>
		/// Draws the flange profile sketch on a plane produced from the inner edge and the bend
		/// angle. If an existing sketch is given, the session first tries to update it; otherwise
		/// SheetMetalHelper supplies the inner and outer end points, a sketch session is opened on
		/// that plane, bend axis producers are placed into it, a four-line outline is drawn and
		/// tied at its corners, two distance dimensions and a leg-length dimension bound to the leg
		/// length parameter are added, and the end lines are then tied by equal length and
		/// collinearity or, with matchTaper, by angular dimensions. Null means no plane, no
		/// session, a null commit or a caught exception.
		/// </summary>
		private IDesignSketch GetSketchForFlangeCreation(IDesignSketch sketch, string sketchName, IEdge innerEdge, IEdge outerEdge, int legLengthType, IDoubleParameter legLengthParameter, IDoubleParameter bendRadiusParameter, IAngleParameter bendAngleParameter, int bendAlignmentType, bool reversed, bool isBendOnly, bool matchTaper, bool useUnfoldLength, IDoubleParameter kFactorParameter, IDoubleParameter unfoldLengthParameter, IIntegerParameter bendReliefTypeParameter, IDoubleParameter bendReliefDepthParameter, IDoubleParameter bendReliefWidthParameter, bool trimSideBends, IDesignState parent)
		{
			IDesignSketch iDesignSketch;
			try
			{
				// Each edge is resolved to its design member by GUID through the topology context,
				// then wrapped in a target proxy for that member with the sheet-metal opcode 102.
				Guid guid0 = this.session.getWorkspaceLocal().getTopologyContext().getMemberGuid(innerEdge);
				IDesignMember iMember0 = this.session.getWorkspaceLocal().getTopologyContext().findMember(guid0);
				OperationTargetProxy targetProxy0 = this.session.newTargetProxyWithSMOpcode(iMember0, innerEdge, 102);
				Guid guid1 = this.session.getWorkspaceLocal().getTopologyContext().getMemberGuid(outerEdge);
				IDesignMember iMember1 = this.session.getWorkspaceLocal().getTopologyContext().findMember(guid1);
				OperationTargetProxy targetProxy1 = this.session.newTargetProxyWithSMOpcode(iMember1, outerEdge, 102);
				IFace layerFace = this.getLayerFace(innerEdge);
				AngleParameter newBendAngleAmount = (AngleParameter)this.orb.narrow(bendAngleParameter);
				PlaneXYZ plane = null;
				IFace layerFaceOpen = null;
				OperationTargetProxy newProxy = null;
				OperationTargetProxy newProxy2 = null;
				AxisAnglePlaneProducer testProducer = null;
				TangentPlaneProducer tangentPlaneProducer = null;
				PlaneXYZ newPlane = null;
				PlaneXYZ newPlane2 = null;
				bool includePrimitiveForProducer = false;
				// An existing sketch's plane producer is passed back to getAxisAnglePlaneProducer,
				// which receives it or null together with the inner edge proxy and the bend angle;
				// the cast requires that producer to be an AxisAnglePlaneProducer.
				if (sketch != null)
				{
					testProducer = (AxisAnglePlaneProducer)sketch.getPlaneProducer();
				}
				testProducer = this.session.getAxisAnglePlaneProducer(testProducer, targetProxy0, (AngleParameter)bendAngleParameter);
				plane = testProducer.getPlane();
				// Without a plane the method returns null before cancelling or opening any sketch
				// session.
				if (plane == null)
				{
					iDesignSketch = null;
				}
				else
				{
					// The current sketch session is cancelled first, as in the tab path, so the
					// commit at the end acts on the session opened below.
					if (this.session.getCurrentSketchSession() != null)
					{
                        this.session.getCurrentSketchSession().cancel();
					}
					IDesignSketchSession sketchSession = null;
					FlangeAxisProducer newInnerAxisProducer = null;
					FlangeAxisProducer newOuterAxisProducer = null;
					FlangeAxisProducer newInnerPlaneProfileAxisProducer = null;
					FlangeAxisProducer newOuterPlaneProfileAxisProducer = null;
					// Every parameter is narrowed to its concrete class; their current values feed
					// computeCoolPointsAndEndPoints and the objects themselves go to the flange
					// axis producers and updateFlangeSketch.
					DoubleParameter newLegLengthParameter = (DoubleParameter)this.orb.narrow(legLengthParameter);
					DoubleParameter newBendRadiusParameter = (DoubleParameter)this.orb.narrow(bendRadiusParameter);
					AngleParameter newBendAngleParameter = (AngleParameter)this.orb.narrow(bendAngleParameter);
					DoubleParameter newKFactorParameter = (DoubleParameter)this.orb.narrow(kFactorParameter);
					DoubleParameter newUnfoldLengthParameter = (DoubleParameter)this.orb.narrow(unfoldLengthParameter);
					IntegerParameter newBendReliefTypeParameter = (IntegerParameter)this.orb.narrow(bendReliefTypeParameter);
					DoubleParameter newBendReliefDepthParameter = (DoubleParameter)this.orb.narrow(bendReliefDepthParameter);
					DoubleParameter newBendReliefWidthParameter = (DoubleParameter)this.orb.narrow(bendReliefWidthParameter);
					// Thickness comes from the session's sheet-metal anchor, not from a caller
					// parameter: the parameter object goes to updateFlangeSketch and the flange
					// axis producers, and its current value to computeCoolPointsAndEndPoints.
					DoubleParameter thickness = (DoubleParameter)this.orb.narrow(this.session.getSheetMetalAnchor().getThickness());
					double bendRadius = this.session.getSheetMetalAnchor().getGlobalBendRadius().getDoubleValue();
					double thicknessValue = this.session.getSheetMetalAnchor().getThickness().getDoubleValue();
					double kFactorValue = this.session.getSheetMetalAnchor().getKFactor().getDoubleValue();
					if (kFactorParameter != null)
					{
						kFactorValue = kFactorParameter.getDoubleValue();
					}
					double bendAllowance = (bendRadius + kFactorValue * thicknessValue) * bendAngleParameter.getAngle().getRadians();
					// With an existing sketch, updateFlangeSketch rewrites it for the current
					// edges and parameters and the updated sketch is returned at once; if it
					// returns null, sketch becomes null and the method goes on to draw a new
					// sketch from scratch.
					if (sketch != null)
					{
						sketch = this.session.updateFlangeSketch((DesignSketch)sketch, targetProxy0, targetProxy1, newBendAngleAmount, bendAlignmentType, newBendRadiusParameter, thickness, useUnfoldLength, newKFactorParameter, newUnfoldLengthParameter, matchTaper, trimSideBends, legLengthType, newLegLengthParameter, reversed, bendReliefTypeParameter.getInteger().intValue(), (DoubleParameter)bendReliefDepthParameter, (DoubleParameter)bendReliefWidthParameter, false, includePrimitiveForProducer);
						if (sketch != null)
						{
							iDesignSketch = sketch;
							return iDesignSketch;
						}
					}
					// Output buffers of x, y and z for the first and second inner end points and
					// the first and second outer end points of the flange outline.
					double[] endPoint1Inner = new double[3];
					double[] endPoint2Inner = new double[3];
					double[] endPoint1Outer = new double[3];
					double[] endPoint2Outer = new double[3];
					for (int i = 0; i < 3; i++)
					{
						endPoint1Inner[i] = 0.0;
						endPoint2Inner[i] = 0.0;
						endPoint1Outer[i] = 0.0;
						endPoint2Outer[i] = 0.0;
					}
					// The helper identifies the inner edge by its hash code and fills the four
					// buffers in place from thickness, leg length and type, bend radius, angle in
					// radians, alignment, relief settings and flags; the buffers are then copied
					// into PointXYZ values.
					SheetMetalHelper.getSingleton().computeCoolPointsAndEndPoints(innerEdge.GetHashCode(), thicknessValue, newLegLengthParameter.getDoubleValue(), legLengthType, newBendRadiusParameter.getDoubleValue(), newBendAngleParameter.getAngle().getRadians(), bendAlignmentType, reversed, matchTaper, useUnfoldLength, newKFactorParameter.getDoubleValue(), newUnfoldLengthParameter.getDoubleValue(), newBendReliefTypeParameter.getInteger().intValue(), newBendReliefDepthParameter.getDoubleValue(), newBendReliefWidthParameter.getDoubleValue(), trimSideBends, endPoint1Inner, endPoint2Inner, endPoint1Outer, endPoint2Outer, includePrimitiveForProducer);
					PointXYZ endPoint0Inner = new PointXYZ(endPoint1Inner[0], endPoint1Inner[1], endPoint1Inner[2]);
					PointXYZ endPoint1Inner2 = new PointXYZ(endPoint2Inner[0], endPoint2Inner[1], endPoint2Inner[2]);
					PointXYZ endPoint0Outer = new PointXYZ(endPoint1Outer[0], endPoint1Outer[1], endPoint1Outer[2]);
					PointXYZ endPoint1Outer2 = new PointXYZ(endPoint2Outer[0], endPoint2Outer[1], endPoint2Outer[2]);
					// A new session is opened only when no sketch is being updated; it belongs to
					// the inner edge's member and is opened on the axis-angle plane producer under
					// sketchName.
					if (sketch == null && sketchSession == null)
					{
						sketchSession = this.session.newSketchSession(iMember0, testProducer, sketchName, false, false);
					}
					if (sketchSession == null)
					{
						iDesignSketch = null;
					}
					else
					{
						DesignSketchSession remoteDesignSketchSession = (DesignSketchSession)this.orb.narrow(sketchSession);
						// The session's plane is set to the producer's plane, the same plane every
						// UV point below is mapped with, so the drawn lines sit at the computed
						// points.
						remoteDesignSketchSession.setActualPlane(plane, false);
						BlockDefinition blockDefinition = remoteDesignSketchSession.getBlockDefinition();
						// Inner and outer bend axis producers are built from the inner edge proxy
						// with the same bend settings, differing in their last flag (true for
						// inner, false for outer); calculateAxis evaluates each before it is
						// placed into the sketch.
						if (newInnerAxisProducer == null)
						{
							newInnerAxisProducer = this.session.newFlangeAxis(this.session.getWorkspace(), null, "", targetProxy0, newBendAngleParameter, bendAlignmentType, newBendRadiusParameter, thickness, useUnfoldLength, newKFactorParameter, newUnfoldLengthParameter, matchTaper, trimSideBends, true);
							newInnerAxisProducer.calculateAxis();
						}
						if (newOuterAxisProducer == null)
						{
							newOuterAxisProducer = this.session.newFlangeAxis(this.session.getWorkspace(), null, "", targetProxy0, newBendAngleParameter, bendAlignmentType, newBendRadiusParameter, thickness, useUnfoldLength, newKFactorParameter, newUnfoldLengthParameter, matchTaper, trimSideBends, false);
							newOuterAxisProducer.calculateAxis();
						}
						VectorXYZ planeNormalVector2 = new VectorXYZ(plane.normal);
						if (newInnerPlaneProfileAxisProducer == null)
						{
							// The plane-profile producers also take the sketch plane's normal and
							// a mode value, 3 for the inner and 4 for the outer producer.
							newInnerPlaneProfileAxisProducer = this.session.newFlangeAxis(this.session.getWorkspace(), null, "", targetProxy0, newBendAngleParameter, planeNormalVector2, bendAlignmentType, newBendRadiusParameter, thickness, useUnfoldLength, newKFactorParameter, newUnfoldLengthParameter, matchTaper, trimSideBends, 3);
							newInnerPlaneProfileAxisProducer.calculateAxis();
						}
						if (newOuterPlaneProfileAxisProducer == null)
						{
							newOuterPlaneProfileAxisProducer = this.session.newFlangeAxis(this.session.getWorkspace(), null, "", targetProxy0, newBendAngleParameter, planeNormalVector2, bendAlignmentType, newBendRadiusParameter, thickness, useUnfoldLength, newKFactorParameter, newUnfoldLengthParameter, matchTaper, trimSideBends, 4);
							newOuterPlaneProfileAxisProducer.calculateAxis();
						}
						PointUV innerStart = plane.mapXYZtoUV(newInnerAxisProducer.GetStartPoint());
						PointUV innerEnd = plane.mapXYZtoUV(newInnerAxisProducer.GetEndPoint());
						PointUV outerStart = plane.mapXYZtoUV(newOuterAxisProducer.GetStartPoint());
						PointUV outerEnd = plane.mapXYZtoUV(newOuterAxisProducer.GetEndPoint());
						// Both bend axes are placed into the sketch as primitives; the inner axis
						// later serves the horizontal relation and both distance dimensions, the
						// outer axis the leg dimension when legLengthType is 2.
						IBlockPrimitive innerAxisProducerPrimitive = sketchSession.newPrimitiveForObject(null, newInnerAxisProducer, false, true, true);
						IBlockPrimitive outerAxisProducerPrimitive = sketchSession.newPrimitiveForObject(null, newOuterAxisProducer, false, true, true);
						// The helper's end points are mapped into the plane's UV frame; these four
						// points are the corners of the outline.
						PointUV innerStart2 = plane.mapXYZtoUV(endPoint0Inner);
						PointUV innerEnd2 = plane.mapXYZtoUV(endPoint1Inner2);
						PointUV outerStart2 = plane.mapXYZtoUV(endPoint0Outer);
						PointUV outerEnd2 = plane.mapXYZtoUV(endPoint1Outer2);
						VectorXYZ diffStart = new VectorXYZ(endPoint0Inner, endPoint0Outer);
						VectorXYZ shiftVectorStart = diffStart.scale(bendAllowance / diffStart.getLength());
						PointXYZ shiftOffsetStart = new PointXYZ(shiftVectorStart.x, shiftVectorStart.y, shiftVectorStart.z);
						PointXYZ shiftStart = new PointXYZ(endPoint0Inner);
						shiftStart = shiftStart.add(shiftOffsetStart);
						double shiftLengthStart = shiftVectorStart.getLength();
						VectorXYZ diffEnd = new VectorXYZ(endPoint1Inner2, endPoint1Outer2);
						VectorXYZ shiftVectorEnd = diffEnd.scale(bendAllowance / diffEnd.getLength());
						PointXYZ shiftOffsetEnd = new PointXYZ(shiftVectorEnd.x, shiftVectorEnd.y, shiftVectorEnd.z);
						PointXYZ shiftEnd = new PointXYZ(endPoint1Inner2);
						shiftEnd = shiftEnd.add(shiftOffsetEnd);
						double shiftLengthEnd = shiftVectorEnd.getLength();
						PointUV shiftPointUVStart = plane.mapXYZtoUV(shiftStart);
						PointUV shiftPointUVEnd = plane.mapXYZtoUV(shiftEnd);
						IBlockPrimitive innerFlangePrimitive = null;
						IBlockPrimitive outerFlangePrimitive = null;
						// When includePrimitiveForProducer is true the real inner and outer edges
						// are placed into the sketch, otherwise the two plane-profile axis
						// producers are; either pair supplies the leg dimension reference for
						// legLengthType values other than 2.
						if (includePrimitiveForProducer)
						{
							innerFlangePrimitive = sketchSession.newPrimitiveForObject(null, innerEdge, false, true, true);
							outerFlangePrimitive = sketchSession.newPrimitiveForObject(null, outerEdge, false, true, true);
						}
						else
						{
							innerFlangePrimitive = sketchSession.newPrimitiveForObject(null, newInnerPlaneProfileAxisProducer, false, true, true);
							outerFlangePrimitive = sketchSession.newPrimitiveForObject(null, newOuterPlaneProfileAxisProducer, false, true, true);
						}
						// The outline runs innerStart2 to innerEnd2, across to outerEnd2, back to
						// outerStart2 and across to innerStart2, so primitive 0 is the inner line,
						// 2 the outer line and 1 and 3 are the two end lines.
						LineUV figure1 = new LineUV(innerStart2, innerEnd2);
						LineUV figure2 = new LineUV(innerEnd2, outerEnd2);
						LineUV figure3 = new LineUV(outerEnd2, outerStart2);
						LineUV figure4 = new LineUV(outerStart2, innerStart2);
						IBlockPrimitive referencePrimitive0 = sketchSession.newPrimitive(figure1, true, false, new EntityHeaderProperties(0, null));
						IBlockPrimitive referencePrimitive1 = sketchSession.newPrimitive(figure2, true, false, new EntityHeaderProperties(0, null));
						IBlockPrimitive referencePrimitive2 = sketchSession.newPrimitive(figure3, true, false, new EntityHeaderProperties(0, null));
						IBlockPrimitive referencePrimitive3 = sketchSession.newPrimitive(figure4, true, false, new EntityHeaderProperties(0, null));
						LineUV diffFigure = new LineUV(innerStart2, innerEnd2);
						LineUV diffFigure2 = new LineUV(shiftPointUVStart, shiftPointUVEnd);
						Array relationTargets = new Array();
						IReferencePointUV referencePoint1 = null;
						IReferencePointUV referencePoint2 = null;
						bool sketchChanged = false;
						bool success = false;
						PointUV pt1 = null;
						PointUV pt2 = null;
						AxisUV dimensionAxis = null;
						int parallelxy = 16;
						int horizontal = 4;
						int equallength = 64;
						int collinear = 128;
						// Corner relations pair the end of one outline line with the start of the
						// next at innerEnd2, outerEnd2, outerStart2 and innerStart2, clearing
						// relationTargets after every call so each relation has exactly two
						// targets.
						referencePoint1 = referencePrimitive0.getReferencePoint(innerEnd2);
						referencePoint2 = referencePrimitive1.getReferencePoint(innerEnd2);
						relationTargets.add(referencePoint1);
						relationTargets.add(referencePoint2);
						success = sketchSession.addBlockRelations(parallelxy, relationTargets, sketchChanged);
						relationTargets.clear();
						referencePoint1 = referencePrimitive1.getReferencePoint(outerEnd2);
						referencePoint2 = referencePrimitive2.getReferencePoint(outerEnd2);
						relationTargets.add(referencePoint1);
						relationTargets.add(referencePoint2);
						success = sketchSession.addBlockRelations(parallelxy, relationTargets, sketchChanged);
						relationTargets.clear();
						referencePoint1 = referencePrimitive2.getReferencePoint(outerStart2);
						referencePoint2 = referencePrimitive3.getReferencePoint(outerStart2);
						relationTargets.add(referencePoint1);
						relationTargets.add(referencePoint2);
						success = sketchSession.addBlockRelations(parallelxy, relationTargets, sketchChanged);
						relationTargets.clear();
						referencePoint1 = referencePrimitive3.getReferencePoint(innerStart2);
						referencePoint2 = referencePrimitive0.getReferencePoint(innerStart2);
						relationTargets.add(referencePoint1);
						relationTargets.add(referencePoint2);
						success = sketchSession.addBlockRelations(parallelxy, relationTargets, sketchChanged);
						relationTargets.clear();
						// The inner and outer lines are made collinear through their first
						// reference figures, then the inner line and the inner bend axis are
						// related with the horizontal code.
						relationTargets.add(referencePrimitive0.getReferenceFigures().front());
						relationTargets.add(referencePrimitive2.getReferenceFigures().front());
						success = sketchSession.addBlockRelations(collinear, relationTargets, sketchChanged);
						relationTargets.clear();
						relationTargets.add(referencePrimitive0.getReferenceFigures().front());
						relationTargets.add(innerAxisProducerPrimitive.getReferenceFigures().front());
						success = sketchSession.addBlockRelations(horizontal, relationTargets, sketchChanged);
						relationTargets.clear();
						// Dimensions use the workspace's default style; these first annotations
						// start from a zero distance measurement taken from the workspace's
						// distance factory.
						DimensionStyle defaultDimStyle = this.workspace.getDefaultDimStyle();
						DimensionAnnotation annotation = new DimensionAnnotation(defaultDimStyle, this.workspace.getUnitOptions(), new EntityHeaderProperties(0, null), this.workspace.getDistanceFactory().newMeasurement(0.0), new TextBundle(defaultDimStyle.dimTextFont));
						LinearDimensionUV linearDimensionUV = null;
						referencePoint2 = referencePrimitive3.getReferencePoint(innerStart2);
						referencePoint1 = innerAxisProducerPrimitive.getReferencePoint(innerStart2);
						IReferenceFigureUV iReferencedFigure = (IReferenceFigureUV)referencePrimitive3.getReferenceFigures().front();
						if (referencePoint1 != null && referencePoint2 != null)
						{
							pt1 = referencePoint1.getPoint();
							pt2 = referencePoint2.getPoint();
							// The text sits one tenth of the measured distance off the midpoint,
							// perpendicular to the line between the points. Example: points (0,0)
							// and (10,0) give distance 10, a unit perpendicular scaled to 1 and
							// text one unit off (5,0).
							double distance1 = pt2.distance(pt1);
							VectorUV pVector1 = new AxisUV(pt2, pt1).perpendicular().direction.normalize().scale(distance1 / 10.0);
							PointUV textPoint1 = pt2.midPoint(pt1).offset(pVector1);
							dimensionAxis = null;
							linearDimensionUV = LinearDimensionUV.newParallelDimension(defaultDimStyle, annotation, new EntityHeaderProperties(0, null), pt2, pt1, textPoint1, dimensionAxis);
							if (iReferencedFigure != null)
							{
								IBlockDimension blockDimension = sketchSession.newCartesianDimension(linearDimensionUV, iReferencedFigure, referencePoint1, referencePoint2, referencePoint1, true);
							}
							else
							{
								IBlockDimension blockDimension2 = sketchSession.newCartesianDimension(linearDimensionUV, referencePoint1, referencePoint2, referencePoint1, referencePoint2, true);
							}
						}
						IReferenceFigureUV iReferencedFigure2 = (IReferenceFigureUV)referencePrimitive1.getReferenceFigures().front();
						DimensionAnnotation annotation2 = new DimensionAnnotation(defaultDimStyle, this.workspace.getUnitOptions(), new EntityHeaderProperties(0, null), this.workspace.getDistanceFactory().newMeasurement(0.0), new TextBundle(defaultDimStyle.dimTextFont));
						LinearDimensionUV linearDimensionUV2 = null;
						referencePoint2 = referencePrimitive1.getReferencePoint(innerEnd2);
						referencePoint1 = innerAxisProducerPrimitive.getReferencePoint(innerEnd2);
						if (referencePoint1 != null && referencePoint2 != null)
						{
							pt1 = referencePoint1.getPoint();
							pt2 = referencePoint2.getPoint();
							double distance2 = pt2.distance(pt1);
							VectorUV pVector2 = new AxisUV(pt2, pt1).perpendicular().direction.normalize().scale(distance2 / 10.0);
							PointUV textPoint2 = pt2.midPoint(pt1).offset(pVector2);
							dimensionAxis = null;
							linearDimensionUV2 = LinearDimensionUV.newParallelDimension(defaultDimStyle, annotation2, new EntityHeaderProperties(0, null), pt1, pt2, textPoint2, dimensionAxis);
							if (iReferencedFigure2 != null)
							{
								IBlockDimension blockDimension3 = sketchSession.newCartesianDimension(linearDimensionUV2, referencePoint1, iReferencedFigure2, referencePoint1, referencePoint2, true);
							}
							else
							{
								IBlockDimension blockDimension4 = sketchSession.newCartesianDimension(linearDimensionUV2, referencePoint1, referencePoint2, referencePoint1, referencePoint2, true);
							}
						}
						// The leg dimension's second reference depends on legLengthType: 2 uses
						// the start of the outer bend axis, 0 the start of the inner flange
						// primitive, and any other value the end of the outer flange primitive.
						IReferenceFigureUV legPrimitive = null;
						if (legLengthType == 2)
						{
							legPrimitive = (IReferenceFigureUV)outerAxisProducerPrimitive.getReferenceFigures().front();
							referencePoint2 = outerAxisProducerPrimitive.getReferencePoint(outerAxisProducerPrimitive.getFigure().getStart());
						}
						else if (legLengthType == 0)
						{
							legPrimitive = (IReferenceFigureUV)innerFlangePrimitive.getReferenceFigures().front();
							referencePoint2 = innerFlangePrimitive.getReferencePoint(innerFlangePrimitive.getFigure().getStart());
						}
						else
						{
							legPrimitive = (IReferenceFigureUV)outerFlangePrimitive.getReferenceFigures().front();
							referencePoint2 = outerFlangePrimitive.getReferencePoint(outerFlangePrimitive.getFigure().getEnd());
						}
						// The first reference is the outer outline line at outerEnd2, and that
						// line's figure is the other side of the dimension.
						IReferenceFigureUV otherFlange = (IReferenceFigureUV)referencePrimitive2.getReferenceFigures().front();
						// This measurement is bound to newLegLengthParameter and the dimension is
						// created with that parameter, so it is the only dimension in this sketch
						// tied to a caller parameter.
						Measurement format = this.workspace.getDistanceFactory().newMeasurement(0.0);
						format.setParameter(newLegLengthParameter);
						DimensionAnnotation annotation3 = new DimensionAnnotation(defaultDimStyle, this.workspace.getUnitOptions(), new EntityHeaderProperties(0, null), format, new TextBundle(defaultDimStyle.dimTextFont));
						LinearDimensionUV diamensionUV = null;
						referencePoint1 = referencePrimitive2.getReferencePoint(outerEnd2);
						if (referencePoint1 != null && referencePoint2 != null)
						{
							pt1 = referencePoint1.getPoint();
							pt2 = referencePoint2.getPoint();
							double distance3 = pt2.distance(pt1);
							VectorUV pVector3 = new AxisUV(pt2, pt1).perpendicular().direction.normalize().scale(distance3 / 10.0);
							PointUV textPoint3 = pt2.midPoint(pt1).offset(pVector3);
							dimensionAxis = null;
							diamensionUV = LinearDimensionUV.newParallelDimension(defaultDimStyle, annotation3, new EntityHeaderProperties(0, null), pt1, pt2, textPoint3, dimensionAxis);
							// Without both figures the leg dimension falls back to the two
							// reference points.
							if (legPrimitive != null && otherFlange != null)
							{
								IBlockDimension blockDimension5 = sketchSession.newCartesianDimension(diamensionUV, newLegLengthParameter, otherFlange, legPrimitive, referencePoint1, referencePoint2, true);
							}
							else
							{
								IBlockDimension blockDimension6 = sketchSession.newCartesianDimension(diamensionUV, newLegLengthParameter, referencePoint1, referencePoint2, referencePoint1, referencePoint2, true);
							}
						}
						if (!matchTaper)
						{
							relationTargets.add(referencePrimitive0);
							relationTargets.add(referencePrimitive1);
							success = sketchSession.addBlockRelations(equallength, relationTargets, sketchChanged);
							relationTargets.clear();
							relationTargets.add(referencePrimitive3);
							relationTargets.add(referencePrimitive0);
							success = sketchSession.addBlockRelations(equallength, relationTargets, sketchChanged);
							relationTargets.clear();
							relationTargets.add(referencePrimitive1);
							relationTargets.add(referencePrimitive3);
							success = sketchSession.addBlockRelations(collinear, relationTargets, sketchChanged);
							relationTargets.clear();
						}
						else
						{
							// With matchTaper the end lines are measured by angle instead: these
							// annotations start from a zero measurement of the workspace's angle
							// factory.
							DimensionAnnotation annotation4 = new DimensionAnnotation(defaultDimStyle, this.workspace.getUnitOptions(), new EntityHeaderProperties(0, null), this.workspace.getAngleFactory().newMeasurement(0.0), new TextBundle(defaultDimStyle.dimTextFont));
							AngularDimensionUV angularDimension1 = null;
							referencePoint2 = referencePrimitive3.getReferencePoint(innerStart2);
							referencePoint1 = referencePrimitive0.getReferencePoint(innerStart2);
							IReferenceFigureUV iRefFigureNewFlange = (IReferenceFigureUV)referencePrimitive0.getReferenceFigures().front();
							if (referencePoint1 != null && referencePoint2 != null)
							{
								pt1 = referencePoint1.getPoint();
								pt2 = referencePoint2.getPoint();
								double distance4 = pt2.distance(pt1);
								VectorUV pVector4 = new AxisUV(pt2, pt1).perpendicular().direction.normalize().scale(distance4 / 10.0);
								PointUV textPoint4 = pt2.midPoint(pt1).offset(pVector4);
								// The arms are axes through each primitive's start and end; the
								// text point uses the same one-tenth perpendicular offset as the
								// distance dimensions.
								AxisUV fig1 = new AxisUV(referencePrimitive3.getFigure().getStart(), referencePrimitive3.getFigure().getEnd());
								AxisUV fig2 = new AxisUV(referencePrimitive0.getFigure().getStart(), referencePrimitive0.getFigure().getEnd());
								angularDimension1 = new AngularDimensionUV(defaultDimStyle, annotation4, new EntityHeaderProperties(0, null), 1, fig2, fig1, pt2, pt1, textPoint4);
								if (iReferencedFigure != null && angularDimension1 != null)
								{
									IBlockDimension blockDimension7 = sketchSession.newAngularDimension(angularDimension1, (IReferenceAxisUV)iRefFigureNewFlange, (IReferenceAxisUV)iReferencedFigure, referencePoint2, referencePoint1, true);
								}
							}
							DimensionAnnotation annotation5 = new DimensionAnnotation(defaultDimStyle, this.workspace.getUnitOptions(), new EntityHeaderProperties(0, null), this.workspace.getAngleFactory().newMeasurement(0.0), new TextBundle(defaultDimStyle.dimTextFont));
							AngularDimensionUV angularDimension2 = null;
							referencePoint2 = referencePrimitive1.getReferencePoint(innerEnd2);
							referencePoint1 = referencePrimitive0.getReferencePoint(innerEnd2);
							if (referencePoint1 != null && referencePoint2 != null)
							{
								pt1 = referencePoint1.getPoint();
								pt2 = referencePoint2.getPoint();
								double distance5 = pt2.distance(pt1);
								VectorUV pVector5 = new AxisUV(pt2, pt1).perpendicular().direction.normalize().scale(distance5 / 10.0);
								PointUV textPoint5 = pt2.midPoint(pt1).offset(pVector5);
								AxisUV figure = new AxisUV(referencePrimitive1.getFigure().getStart(), referencePrimitive1.getFigure().getEnd());
								AxisUV figure2Axis = new AxisUV(referencePrimitive0.getFigure().getStart(), referencePrimitive0.getFigure().getEnd());
								angularDimension2 = new AngularDimensionUV(defaultDimStyle, annotation5, new EntityHeaderProperties(0, null), 1, figure, figure2Axis, pt2, pt1, textPoint5);
								if (iReferencedFigure != null && angularDimension2 != null)
								{
									IBlockDimension blockDimension8 = sketchSession.newAngularDimension(angularDimension2, (IReferenceAxisUV)iReferencedFigure2, (IReferenceAxisUV)iRefFigureNewFlange, referencePoint2, referencePoint1, true);
								}
							}
						}
						// The sketch is committed under parent; a null result reaches the null
						// return at the end.
						iDesignSketch = this.session.commitSketchSession(false, false, parent);
						DesignSketch remoteDesignSketch = (DesignSketch)this.orb.narrow(iDesignSketch);
						if (iDesignSketch != null)
						{
							return iDesignSketch;
						}
					}
				}
			}
			catch (System.Exception exception)
			{
				// Any exception cancels the current sketch session so no partly drawn session
				// stays open, and null is returned.
				Throwable throwable = ThrowableWrapper.wrapThrowable(exception);
				if (this.session.getCurrentSketchSession() != null)
				{
                    this.session.getCurrentSketchSession().cancel();
				}
			}
			iDesignSketch = null;
			return iDesignSketch;
		}

		/// <summary>
		/// Create and return flange operation
		/// </summary>
		public ITopologyOperation newFlangeOperation(IEdge edgeForFlange, int legLengthType, IDoubleParameter legLengthParameter, IDoubleParameter bendRadiusParameter, IAngleParameter bendAngleParameter, int bendAlignmentType, bool reversed, bool isBendOnly, bool matchTaper, bool useUnfoldLength, IDoubleParameter kFactorParameter, IDoubleParameter unfoldLengthParameter, IIntegerParameter bendReliefTypeParameter, IDoubleParameter bendReliefDepthParameter, IDoubleParameter bendReliefWidthParameter, bool trimSideBends, string sketchName)
		{
			// Forwards with a null parent, so commitSketchSession receives null as the parent
			// state.
			return this.newFlangeOperation(edgeForFlange, legLengthType, legLengthParameter, bendRadiusParameter, bendAngleParameter, bendAlignmentType, reversed, isBendOnly, matchTaper, useUnfoldLength, kFactorParameter, unfoldLengthParameter, bendReliefTypeParameter, bendReliefDepthParameter, bendReliefWidthParameter, trimSideBends, sketchName, null);
		}

		/// <summary>
		/// Create and return flange operation
		/// </summary>
		public ITopologyOperation newFlangeOperation(IEdge edgeForFlange, int legLengthType, IDoubleParameter legLengthParameter, IDoubleParameter bendRadiusParameter, IAngleParameter bendAngleParameter, int bendAlignmentType, bool reversed, bool isBendOnly, bool matchTaper, bool useUnfoldLength, IDoubleParameter kFactorParameter, IDoubleParameter unfoldLengthParameter, IIntegerParameter bendReliefTypeParameter, IDoubleParameter bendReliefDepthParameter, IDoubleParameter bendReliefWidthParameter, bool trimSideBends, string sketchName, IDesignState parent)
		{
			// Builds a flange from one edge: it picks the inner and outer edges of the sheet,
			// draws the flange sketch for them and wraps that sketch, a proxy for the picked edge
			// and the narrowed parameters in a FlangeOperation. Null comes back when no opposing
			// edge is found, when the sketch cannot be drawn, or on an exception.
			ITopologyOperation flangeOperation;
			try
			{
				IDesignSketch flangeSketch = null;
				// reversed swaps the roles: unreversed, the picked edge is inner and its opposing
				// layer edge outer; reversed, the opposing edge becomes inner. The target proxy
				// below always wraps the picked edge, whichever role it takes.
				IEdge innerEdge = ((!reversed) ? edgeForFlange : this.getOpposingLayerEdge(edgeForFlange));
				IEdge outerEdge = ((!reversed) ? this.getOpposingLayerEdge(edgeForFlange) : edgeForFlange);
				// getOpposingLayerEdge gives null for an unbent layer face, for an edge without a
				// non-layer face and when no edge matches, and the flange is then refused.
				if (innerEdge == null || outerEdge == null)
				{
					flangeOperation = null;
				}
				else
				{
					OperationTargetProxy targetProxy = this.session.newTargetProxyWithSMOpcode(null, edgeForFlange, 102);
					Guid guid0 = this.session.getWorkspaceLocal().getTopologyContext().getMemberGuid(innerEdge);
					IDesignMember iMember0 = this.session.getWorkspaceLocal().getTopologyContext().findMember(guid0);
					IFace layerFace = this.getLayerFace(innerEdge);
					AngleParameter remoteBendAngleParameter = (AngleParameter)this.orb.narrow(bendAngleParameter);
					DoubleParameter remoteLegLengthParameter = (DoubleParameter)this.orb.narrow(legLengthParameter);
					DoubleParameter remoteBendRadiusParameter = (DoubleParameter)this.orb.narrow(bendRadiusParameter);
					AngleParameter remoteBendAngleParameter2 = (AngleParameter)this.orb.narrow(bendAngleParameter);
					DoubleParameter remoteKFactorParameter = (DoubleParameter)this.orb.narrow(kFactorParameter);
					DoubleParameter remoteUnfoldLengthParameter = (DoubleParameter)this.orb.narrow(unfoldLengthParameter);
					IntegerParameter remoteBendReliefTypeParameter = (IntegerParameter)this.orb.narrow(bendReliefTypeParameter);
					DoubleParameter remoteBendReliefDepthParameter = (DoubleParameter)this.orb.narrow(bendReliefDepthParameter);
					DoubleParameter remoteBendReliefWidthParameter = (DoubleParameter)this.orb.narrow(bendReliefWidthParameter);
					double bendRadius = this.session.getSheetMetalAnchor().getGlobalBendRadius().getDoubleValue();
					double thicknessValue = this.session.getSheetMetalAnchor().getThickness().getDoubleValue();
					double kFactorValue = this.session.getSheetMetalAnchor().getKFactor().getDoubleValue();
					if (kFactorParameter != null)
					{
						kFactorValue = kFactorParameter.getDoubleValue();
					}
					double bendAllowance = (bendRadius + kFactorValue * thicknessValue) * bendAngleParameter.getAngle().getRadians();
					// The existing-sketch argument is null, so GetSketchForFlangeCreation always
					// draws a new sketch here.
					flangeSketch = this.GetSketchForFlangeCreation(null, sketchName, innerEdge, outerEdge, legLengthType, remoteLegLengthParameter, remoteBendRadiusParameter, remoteBendAngleParameter2, bendAlignmentType, reversed, isBendOnly, matchTaper, useUnfoldLength, remoteKFactorParameter, remoteUnfoldLengthParameter, remoteBendReliefTypeParameter, remoteBendReliefDepthParameter, remoteBendReliefWidthParameter, trimSideBends, parent);
					if (flangeSketch == null)
					{
						flangeOperation = null;
					}
					else
					{
						DesignSketch remoteSketch = (DesignSketch)this.orb.narrow(flangeSketch);
						// The operation receives the same narrowed parameter instances that were
						// handed to the sketch builder.
						flangeOperation = new FlangeOperation(remoteSketch, targetProxy, legLengthType, remoteLegLengthParameter, remoteBendRadiusParameter, remoteBendAngleParameter2, bendAlignmentType, reversed, isBendOnly, matchTaper, useUnfoldLength, remoteKFactorParameter, remoteUnfoldLengthParameter, remoteBendReliefTypeParameter, remoteBendReliefDepthParameter, remoteBendReliefWidthParameter, trimSideBends);
					}
				}
			}
			catch (System.Exception exception)
			{
				// Exceptions raised here, outside the sketch builder, give a null operation
				// without cancelling any sketch session.
				Throwable throwable = ThrowableWrapper.wrapThrowable(exception);
				flangeOperation = null;
			}
			return flangeOperation;
		}

		/// <summary>
		/// Create and return flange operation with a sketch param that must not be null.
		/// This method is used for creating flange feature operations.
		/// </summary>
		public ITopologyOperation newFlangeOperation(IDesignSketch sketch, IEdge edgeForFlange, int legLengthType, IDoubleParameter legLengthParameter, IDoubleParameter bendRadiusParameter, IAngleParameter bendAngleParameter, int bendAlignmentType, bool reversed, bool isBendOnly, bool matchTaper, bool useUnfoldLength, IDoubleParameter kFactorParameter, IDoubleParameter unfoldLengthParameter, IIntegerParameter bendReliefTypeParameter, IDoubleParameter bendReliefDepthParameter, IDoubleParameter bendReliefWidthParameter, bool trimSideBends, bool isV6Flange)
		{
			// Sketch-based overload: no sketch is drawn, inner and outer edges follow the same
			// reversed rule, and a missing opposing edge still returns null; nothing here is
			// inside a try block, so exceptions reach the caller.
			IEdge innerEdge = ((!reversed) ? edgeForFlange : this.getOpposingLayerEdge(edgeForFlange));
			IEdge outerEdge = ((!reversed) ? this.getOpposingLayerEdge(edgeForFlange) : edgeForFlange);
			ITopologyOperation flangeOperation;
			if (innerEdge == null || outerEdge == null)
			{
				flangeOperation = null;
			}
			else
			{
				OperationTargetProxy targetProxy = this.session.newTargetProxyWithSMOpcode(null, edgeForFlange, 102);
				DoubleParameter remoteLegLengthParameter = (DoubleParameter)this.orb.narrow(legLengthParameter);
				DoubleParameter remoteBendRadiusParameter = (DoubleParameter)this.orb.narrow(bendRadiusParameter);
				AngleParameter remoteBendAngleParameter = (AngleParameter)this.orb.narrow(bendAngleParameter);
				DoubleParameter remoteKFactorParameter = (DoubleParameter)this.orb.narrow(kFactorParameter);
				DoubleParameter remoteUnfoldLengthParameter = (DoubleParameter)this.orb.narrow(unfoldLengthParameter);
				IntegerParameter remoteBendReliefTypeParameter = (IntegerParameter)this.orb.narrow(bendReliefTypeParameter);
				DoubleParameter remoteBendReliefDepthParameter = (DoubleParameter)this.orb.narrow(bendReliefDepthParameter);
				DoubleParameter remoteBendReliefWidthParameter = (DoubleParameter)this.orb.narrow(bendReliefWidthParameter);
				DesignSketch returnSketch = null;
				IDesignSketch sketchToPaass = null;
				// The caller's sketch is cast directly instead of narrowed, and false and
				// isV6Flange are passed after trimSideBends.
				flangeOperation = new FlangeOperation((DesignSketch)sketch, targetProxy, legLengthType, remoteLegLengthParameter, remoteBendRadiusParameter, remoteBendAngleParameter, bendAlignmentType, reversed, isBendOnly, matchTaper, useUnfoldLength, remoteKFactorParameter, remoteUnfoldLengthParameter, remoteBendReliefTypeParameter, remoteBendReliefDepthParameter, remoteBendReliefWidthParameter, trimSideBends, false, isV6Flange);
			}
			return flangeOperation;
		}

		public ITopologyOperation newContourFlangeOperation(IDesignSketch sketch, IEdge edgeForFlange, bool reverseThickness, IDoubleParameter depth, int depthType, IDoubleParameter bendRadius, bool seedAutomatic, IBlockPrimitive seedPrimitive, bool useUnfoldLength, IDoubleParameter kFactorParameter, IDoubleParameter unfoldLengthParameter)
		{
			// The edge is proxied with the sheet-metal opcode; the sketch is cast directly while
			// depth, bend radius, k-factor, unfold length and seed primitive are narrowed, and the
			// trailing true is passed to ContourFlangeOperation unchanged.
			OperationTargetProxy edgeProxy = this.session.newTargetProxyWithSMOpcode(null, edgeForFlange, 102);
			DoubleParameter newBendRadiusParameter = (DoubleParameter)this.orb.narrow(bendRadius);
			DoubleParameter newKFactorParameter = (DoubleParameter)this.orb.narrow(kFactorParameter);
			DoubleParameter newUnfoldLengthParameter = (DoubleParameter)this.orb.narrow(unfoldLengthParameter);
			DoubleParameter newDepthParameter = (DoubleParameter)this.orb.narrow(depth);
			BlockPrimitive newSeedPrimitive = (BlockPrimitive)this.orb.narrow(seedPrimitive);
			return new ContourFlangeOperation((DesignSketch)sketch, edgeProxy, reverseThickness, newDepthParameter, depthType, newBendRadiusParameter, seedAutomatic, newSeedPrimitive, useUnfoldLength, newKFactorParameter, newUnfoldLengthParameter, true);
		}

		/// <summary>
		/// Creates a dimple with deformation and a cutout if it is true
		/// </summary>
		public ITopologyOperation newDimpleOperation(IDesignSketch sketch, IDoubleParameter depthParameter, IAngleParameter draftAngleParameter, bool alignmentInside, bool isMaterialCutout, bool includeRounding, IDoubleParameter dieRadiusParameter, IDoubleParameter punchRadiusParameter, bool roundProfileCorners, IDoubleParameter profileRadiusParameter)
		{
			// Every object argument is narrowed to its concrete class; the flags go to
			// DimpleOperation unchanged.
			DesignSketch newSketch = (DesignSketch)this.orb.narrow(sketch);
			DoubleParameter newDepthParameter = (DoubleParameter)this.orb.narrow(depthParameter);
			AngleParameter newDraftAngleParameter = (AngleParameter)this.orb.narrow(draftAngleParameter);
			DoubleParameter newDieRadiusParameter = (DoubleParameter)this.orb.narrow(dieRadiusParameter);
			DoubleParameter newPunchRadiusParameter = (DoubleParameter)this.orb.narrow(punchRadiusParameter);
			DoubleParameter newProfileRadiusParameter = (DoubleParameter)this.orb.narrow(profileRadiusParameter);
			return new DimpleOperation(newSketch, newDepthParameter, newDraftAngleParameter, alignmentInside, isMaterialCutout, includeRounding, newDieRadiusParameter, newPunchRadiusParameter, roundProfileCorners, newProfileRadiusParameter);
		}

		/// <summary>
		/// Rebuilds a dimple from an existing DimpleOperation: its sketch is replaced by the
		/// sketchMap entry, each parameter by its parameterMap entry, and the flags are copied from
		/// the old operation.
		/// </summary>
		public ITopologyOperation newDimpleOperation(IDimpleOperation dimpleInterface, HashMap sketchMap, HashMap parameterMap, TransformXYZ oldSCStoNewSCS)
		{
			DimpleOperation dOp = (DimpleOperation)dimpleInterface;
			IDesignSketch iSketch = dOp.getSketch();
			DesignSketch sketch = (DesignSketch)sketchMap.get(iSketch);
			IDoubleParameter iDepth = dOp.getDepth();
			DoubleParameter depth = null;
			// A parameter that is null on the old operation stays null instead of being used as a
			// map key; the same holds for the die, profile and punch radii and the draft angle.
			if (iDepth != null)
			{
				depth = (DoubleParameter)parameterMap.get(iDepth);
			}
			IDoubleParameter iDieRad = dOp.getDieRadius();
			DoubleParameter dieRad = null;
			if (iDieRad != null)
			{
				dieRad = (DoubleParameter)parameterMap.get(iDieRad);
			}
			IDoubleParameter iProfRad = dOp.getProfileRadius();
			DoubleParameter profRad = null;
			if (iProfRad != null)
			{
				profRad = (DoubleParameter)parameterMap.get(iProfRad);
			}
			IDoubleParameter iPunchRad = dOp.getPunchRadius();
			DoubleParameter punchRad = null;
			if (iPunchRad != null)
			{
				punchRad = (DoubleParameter)parameterMap.get(iPunchRad);
			}
			IAngleParameter iDraftAngle = dOp.getDraftAngle();
			AngleParameter draftAngle = null;
			if (iDraftAngle != null)
			{
				draftAngle = (AngleParameter)parameterMap.get(iDraftAngle);
			}
			return new DimpleOperation(sketch, depth, draftAngle, dOp.getSketchAlignmentInside(), dOp.getMaterialCutOut(), dOp.getIncludeRounding(), dieRad, punchRad, dOp.getRoundProfileCorners(), profRad);
		}

		/// <summary>
		/// Creates punch sketch boolean operation
		/// </summary>
		public ITopologyOperation newPunchOperation(IDesignSketch sketch)
		{
			// Only the narrowed sketch is passed; the punch takes no other settings.
			DesignSketch newSketch = (DesignSketch)this.orb.narrow(sketch);
			return new PunchOperation(newSketch);
		}

		/// <summary>
		/// Rebuilds a punch from an existing PunchOperation by swapping its sketch for the
		/// sketchMap entry.
		/// </summary>
		public ITopologyOperation newPunchOperation(IPunchOperation punchInterface, HashMap sketchMap, HashMap parameterMap, TransformXYZ oldSCStoNewSCS)
		{
			PunchOperation pOp = (PunchOperation)punchInterface;
			IDesignSketch iSketch = pOp.getSketch();
			DesignSketch sketch = (DesignSketch)sketchMap.get(iSketch);
			return new PunchOperation(sketch);
		}

		/// <summary>
		/// Creates unbend operation. This operation can also be used to Rebend a part.
		/// </summary>
		public ITopologyOperation newUnbendOperation(IFace referenceFace, Sequence bendFaces)
		{
			SheetMetalOperationFactory iOpFactory = this;
			// Both the reference face and the bend faces are proxied with allowSketches false, so
			// a sketch passed here yields a null reference proxy or is left out of the bend list.
			OperationTargetProxy referenceFace2 = (OperationTargetProxy)iOpFactory.newProxyForTarget(referenceFace, false);
			Sequence bendFaces2 = iOpFactory.newProxiesForTargets(bendFaces, false);
			return new UnbendOperation(this.workspace, referenceFace2, bendFaces2);
		}

		/// <summary>
		/// Creates rebend operation
		/// </summary>
		public ITopologyOperation newRebendOperation(Sequence bendFaces)
		{
			SheetMetalOperationFactory iOpFactory = this;
			// The bend faces are proxied the same way as for unbend, with sketches left out.
			Sequence bendFaces2 = iOpFactory.newProxiesForTargets(bendFaces, false);
			return new RebendOperation(this.workspace, bendFaces2);
		}

		/// <summary>
		/// Creates Closed Corner Sheetmetal operation
		/// </summary>
		/// <param name="seamEdge">Specifies the seam edge that separates at the
		/// corner</param>
		/// <param name="nJointType">Specifies the type of joint for the corner</param>
		public ITopologyOperation newClosedCornerOperation(IEdge seamEdge, int nJointType)
		{
			// The seam edge is proxied with the sheet-metal opcode, like the flange edges;
			// nJointType goes to the operation unchanged.
			OperationTargetProxy edgeProxy = this.session.newTargetProxyWithSMOpcode(null, seamEdge, 102);
			return new ClosedCornerOperation(this.workspace, edgeProxy, nJointType);
		}

		/// <summary>
		/// Creates a Mock Flange operation
		/// </summary>
		public IMockFlangeOperation newMockFlangeOperation(IEdge edge, IDoubleParameter length, IDoubleParameter bendRadius, IAngleParameter bendAngle, bool isReversed)
		{
			SheetMetalOperationFactory iOpFactory = this;
			// This edge goes through newProxyForTarget, which calls newTargetProxy without a
			// sheet-metal opcode; an IDesignSketch here would give a null proxy.
			OperationTargetProxy targetProxy = (OperationTargetProxy)iOpFactory.newProxyForTarget(edge, false);
			DoubleParameter newLength = (DoubleParameter)this.orb.narrow(length);
			DoubleParameter newBendRadius = (DoubleParameter)this.orb.narrow(bendRadius);
			AngleParameter newBendAngle = (AngleParameter)this.orb.narrow(bendAngle);
			return new MockFlangeOperation(this.workspace, targetProxy, newLength, newBendRadius, newBendAngle, isReversed);
		}

		/// <summary>
		/// Creates a DoubleDistance Chamfer operation with left and right setbacks.
		/// </summary>
		/// <param name="selection">Specifies the Target(s) that will be beveled.</param>
		/// <param name="leftSetback">Specifies the left setback distance for the bevel.</param>
		/// <param name="rightSetback">Specifies the right setback distance for the bevel.</param>
		public ITopologyOperation newSMChamferDDOperation(Sequence selection, IDoubleParameter leftSetback, IDoubleParameter rightSetback)
		{
			SheetMetalOperationFactory iOpFactory = this;
			// The selection is replaced by its proxies, dropping any sketches, before the two
			// setbacks are narrowed.
			selection = iOpFactory.newProxiesForTargets(selection, false);
			DoubleParameter leftDD = (DoubleParameter)this.orb.narrow(leftSetback);
			DoubleParameter rightDD = (DoubleParameter)this.orb.narrow(rightSetback);
			return new SMChamferDDOperation(this.workspace, selection, leftDD, rightDD);
		}

		/// <summary>
		/// Creates a Chamfer DD operation with single distance and angle.
		/// </summary>
		/// <param name="selection">Specifies the Target(s) that will be beveled.</param>
		/// <param name="leftSetback">Specifies the distance for the bevel.</param>
		/// <param name="angle">Specifies the angle for the bevel.</param>
		public ITopologyOperation newSMChamferDDOperation(Sequence selection, IDoubleParameter leftSetback, IAngleParameter angle)
		{
			SheetMetalOperationFactory iOpFactory = this;
			selection = iOpFactory.newProxiesForTargets(selection, false);
			DoubleParameter leftDD = (DoubleParameter)this.orb.narrow(leftSetback);
			// The second value is an AngleParameter, so the distance-and-angle form of the
			// SMChamferDDOperation constructor is chosen.
			AngleParameter rightDD = (AngleParameter)this.orb.narrow(angle);
			return new SMChamferDDOperation(this.workspace, selection, leftDD, rightDD);
		}

		/// <summary>
		/// Creates a Symmetrical Chamfer DD operation
		/// </summary>
		/// <param name="selection">Specifies the Target(s) that will be symmetrically beveled.</param>
		/// <param name="setback">Specifies the bevel DD.</param>
		public ITopologyOperation newSMChamferDDOperation(Sequence selection, IDoubleParameter setback)
		{
			SheetMetalOperationFactory iOpFactory = this;
			// Same proxying of the selection; a single setback selects the symmetrical
			// constructor.
			selection = iOpFactory.newProxiesForTargets(selection, false);
			DoubleParameter newDDSetback = (DoubleParameter)this.orb.narrow(setback);
			return new SMChamferDDOperation(this.workspace, selection, newDDSetback);
		}

		/// <summary>
		/// Creates an fillet sheetmetal operation
		/// </summary>
		/// <param name="selection">Specifies the Target(s) that will be filleted.</param>
		/// <param name="radiusParameter">Specifies the radius of the fillet.</param>
		public ITopologyOperation newSMFilletOperation(Sequence selection, IDoubleParameter radiusParameter)
		{
			SheetMetalOperationFactory iOpFactory = this;
			// The selection is proxied with sketches dropped, and the radius is narrowed.
			selection = iOpFactory.newProxiesForTargets(selection, false);
			DoubleParameter newRadiusParameter = (DoubleParameter)this.orb.narrow(radiusParameter);
			return new SMFilletOperation(this.workspace, selection, newRadiusParameter);
		}

		/// <summary>
		/// Creates an Flatten operation
		/// </summary>
		public ITopologyOperation newFlattenOperation()
		{
			// Needs no targets or parameters; the operation gets only the factory's workspace.
			return new FlattenOperation(this.workspace);
		}

		/// <summary>
		/// Create a LoftedFlange operation
		/// </summary>
		public ITopologyOperation newLoftedFlangeOperation(ILoftedTransition transition, bool reverseThickness, IDoubleParameter kFactor)
		{
			// The transition is cast directly, so it must be a LoftedTransition instance; only the
			// k-factor is narrowed.
			LoftedTransition newTransition = (LoftedTransition)transition;
			DoubleParameter newKFactor = (DoubleParameter)this.orb.narrow(kFactor);
			return new LoftedFlangeOperation(this.workspace, newTransition, reverseThickness, newKFactor);
		}

		/// <summary>
		/// Create a Lofted Transition
		/// </summary>
		public ILoftedTransition newLoftedTransition(ILoftable profile1, ILoftable profile2, IDoubleParameter seamWidth, Integer type)
		{
			// The profiles, seam width and type go to the transition as given, without narrowing.
			return new LoftedTransition(profile1, profile2, seamWidth, type);
		}

		public void updateProfilePlane(ILoftedFlangeProfileProducer profile, IRemote basePlane, IMember planeMember)
		{
			// Wraps the new base plane and its member in a proxy and hands it to the profile,
			// which must be a LoftedFlangeProfileProducer for the cast to succeed.
			OperationTargetProxy targetProxy = this.session.newTargetProxy(planeMember, basePlane);
			((LoftedFlangeProfileProducer)profile).setbasePlaneProxy(targetProxy);
		}

		public ICircleProfileProducer newCircleProfileProducer(IRemote basePlane, IDesignMember planeMember, IDoubleParameter offset, IDoubleParameter centerOffsetU, IDoubleParameter centerOffsetV, IAngleParameter angle, IDoubleParameter diameter, IDoubleParameter seamWidth)
		{
			// The producer gets a proxy for its base plane and member, is built from the
			// parameters as given and receives the factory's workspace before it is returned.
			OperationTargetProxy targetProxy = this.session.newTargetProxy(planeMember, basePlane);
			CircleProfileProducer producer = new CircleProfileProducer(targetProxy, offset, centerOffsetU, centerOffsetV, angle, diameter, seamWidth);
			producer.setWorkspace(this.workspace);
			return producer;
		}

		public IEllipseProfileProducer newEllipseProfileProducer(IRemote basePlane, IDesignMember planeMember, IDoubleParameter offset, IDoubleParameter centerOffsetU, IDoubleParameter centerOffsetV, IAngleParameter angle, IDoubleParameter majorDiameter, IDoubleParameter minorDiameter, IDoubleParameter seamWidth)
		{
			// Same pattern as the circle producer, with major and minor diameters in place of one
			// diameter.
			OperationTargetProxy targetProxy = this.session.newTargetProxy(planeMember, basePlane);
			EllipseProfileProducer producer = new EllipseProfileProducer(targetProxy, offset, centerOffsetU, centerOffsetV, angle, majorDiameter, minorDiameter, seamWidth);
			producer.setWorkspace(this.workspace);
			return producer;
		}

		public IRectangleProfileProducer newRectangleProfileProducer(IRemote basePlane, IDesignMember planeMember, IDoubleParameter offset, IDoubleParameter centerOffsetU, IDoubleParameter centerOffsetV, IAngleParameter angle, IDoubleParameter width, IDoubleParameter height, IDoubleParameter roundRadius, IDoubleParameter seamWidth)
		{
			// Same pattern again, with width, height and corner round radius.
			OperationTargetProxy targetProxy = this.session.newTargetProxy(planeMember, basePlane);
			RectangleProfileProducer producer = new RectangleProfileProducer(targetProxy, offset, centerOffsetU, centerOffsetV, angle, width, height, roundRadius, seamWidth);
			producer.setWorkspace(this.workspace);
			return producer;
		}

		/// <summary>
		/// Non-sketch targets are cast to IRemote and proxied with no member, so any other object
		/// type throws InvalidCastException; sketches are narrowed when allowSketches is true and
		/// give null otherwise.
		/// </summary>
		private object newProxyForTarget(object target, bool allowSketches)
		{
			object proxy;
			if (!(target is IDesignSketch))
			{
				proxy = this.session.newTargetProxy(null, (IRemote)target);
			}
			else if (allowSketches)
			{
				proxy = this.orb.narrow((IDesignSketch)target);
			}
			else
			{
				proxy = null;
			}
			return proxy;
		}

		/// <summary>
		/// Builds a new Array in the order of targets, skipping nulls from newProxyForTarget; an
		/// empty sequence gives an empty Array, and the input sequence is not changed here.
		/// </summary>
		private Sequence newProxiesForTargets(Sequence targets, bool allowSketches)
		{
			SheetMetalOperationFactory factory = this;
			Sequence proxies = new Array();
			ForwardIterator enumeration = targets.start();
			while (!enumeration.atEnd())
			{
				object target = enumeration.nextElement();
				target = factory.newProxyForTarget(target, allowSketches);
				if (target != null)
				{
					proxies.add(target);
				}
			}
			return proxies;
		}

		/// <summary>
		/// Gets the layer face associated with this edge
		/// </summary>
		/// <param name="edge">The edge to get the layer face from</param>
		/// <returns>The layer face associated with the edge or null if one doesn't exist</returns>
		private IFace getLayerFace(IEdge edge)
		{
			// Returns the first layer face in the edge's face order; any further layer faces are
			// ignored.
			ForwardIterator f = edge.getFaces().start();
			while (!f.atEnd())
			{
				IFace face = (IFace)f.nextElement();
				if (face.isLayerFace())
				{
					return face;
				}
			}
			return null;
		}

		/// <summary>
		/// Gets the sketch face associated with this edge
		/// </summary>
		/// <param name="edge">The edge to get the sketch face from</param>
		/// <returns>The non-layer face associated with the edge or null if one doesn't exist</returns>
		private IFace getNonLayerFace(IEdge edge)
		{
			// Returns the first face in the edge's face order that is not a layer face.
			ForwardIterator f = edge.getFaces().start();
			while (!f.atEnd())
			{
				IFace face = (IFace)f.nextElement();
				if (!face.isLayerFace())
				{
					return face;
				}
			}
			return null;
		}

		/// <summary>
		/// Gets the opposite layer edge of the passed in edge
		/// </summary>
		/// <param name="edge">The edge to get the opposite from</param>
		/// <returns>The opposite layer edge</returns>
		private IEdge getOpposingLayerEdge(IEdge edge)
		{
			// Finds the edge on the other sheet layer by walking the edges of the picked edge's
			// non-layer face and accepting a straight layer edge that is not the picked edge,
			// whose layer face's sheet-metal IDs mirror those of the picked edge's layer face and
			// whose length matches within 1E-06.
			SheetMetalOperationFactory iOpFactory = this;
			double thickness = this.session.getSheetMetalAnchor().getThickness().getDoubleValue();
			IFace nonLayerFace = iOpFactory.getNonLayerFace(edge);
			if (nonLayerFace == null)
			{
				return null;
			}
			IFace layerFace = iOpFactory.getLayerFace(edge);
			// An unbent layer face gives no opposing edge, so flanges on such faces are refused.
			if (layerFace.isUnbent())
			{
				return null;
			}
			// getSheetMetalIDs fills these one-element arrays as output values.
			int[] bends = new int[1];
			int[] n = new int[1];
			bool success = layerFace.getSheetMetalIDs(bends, n);
			ForwardIterator f = nonLayerFace.getEdges().start();
			while (!f.atEnd())
			{
				IEdge layerEdge = (IEdge)f.nextElement();
				// Both edges must be straight, and the candidate must differ from the picked edge
				// by its start and end points.
				if (layerEdge.isLayerEdge() && !iOpFactory.isSameEdge(edge, layerEdge) && layerEdge.isStraight() && edge.isStraight())
				{
					IFace otherLayerFace = iOpFactory.getLayerFace(layerEdge);
					int[] otherBends = new int[1];
					int[] n2 = new int[1];
					success = otherLayerFace.getSheetMetalIDs(otherBends, n2);
					// The IDs must match crosswise: the candidate's second value equals the picked
					// face's first, and the candidate's first equals the picked face's second.
					// Example: a picked face reporting (5, 7) matches a candidate reporting (7,
					// 5), but not one reporting (5, 7).
					if (success && bends[0] == n2[0] && n[0] == otherBends[0])
					{
						double diff = edge.getPerimeter() - layerEdge.getPerimeter();
						// Perimeters are compared with an absolute tolerance: 50.0000004 against
						// 50.0 differs by 4E-07 and matches, while 50.00001 differs by 1E-05 and
						// does not.
						if (System.Math.Abs(diff) <= 1E-06)
						{
							return layerEdge;
						}
					}
				}
			}
			// No match gives null, which makes both edge-based flange builders return null.
			return null;
		}

		/// <summary>
		/// Returns <code>true</code> if <code>thisEdge</code> and
		/// <code>thatEdge</code> have the same start and end points.
		/// </summary>
		private bool isSameEdge(IEdge thisEdge, IEdge thatEdge)
		{
			PointXYZ thisStart = thisEdge.getStartPoint();
			PointXYZ thisEnd = thisEdge.getEndPoint();
			PointXYZ thatStart = thatEdge.getStartPoint();
			PointXYZ thatEnd = thatEdge.getEndPoint();
			int same;
			// Direction matters: an edge from A to B is not the same as one from B to A, since
			// start is compared only with start and end only with end; equality is whatever
			// PointXYZ.Equals decides, with no tolerance added here.
			if (!thisStart.Equals(thatStart) || !thisEnd.Equals(thatEnd))
			{
				same = 0;
			}
			else
			{
				same = 1;
			}
			return same != 0;
		}
	}
}
