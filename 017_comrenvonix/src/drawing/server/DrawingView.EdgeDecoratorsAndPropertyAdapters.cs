/*
 * Finds and builds thread decorations, thread callouts and hole annotations for a chosen edge or
 * face in a drawing view, and exposes the view's edge-segment and instance property adapters.
 * External callout lookup first makes sure the design's topology context holds callout data for
 * the configuration, reading it from the stored stream or rebuilding it. It then matches existing
 * callouts by state ID and topology index. Internal and external thread figures are projected into
 * the view plane: as a clipped axial line when the thread's start plane is perpendicular to the
 * view, or as a node when it is parallel. The create...ForEdge methods wrap this work in
 * try/catch, log any exception and return null or an empty result instead of throwing.
 */
namespace com.renvonix.drawing.server
{
	using com.ms.wfc.io;

	using com.ms.vjsharp.cor;
	using com.ms.win32;

	using Integer = java.lang.Integer;
	using java.net;
	using java.io;


	using com.renvonix;
	using com.renvonix.drawing;
	using com.renvonix.engineering;
	using com.renvonix.engineering.server;
	using com.renvonix.geometry;
	using com.renvonix.server;
	using com.renvonix.net;
	using com.renvonix.design;
	using com.renvonix.design.server;
	using com.renvonix.design.ops;
	using com.renvonix.repository;
	using com.renvonix.repository.server;
	using com.renvonix.utils;
	using com.renvonix.topology;
	using com.renvonix.topology.server;

	//JGL imports
	using com.fenvovio.jgl;
	public abstract partial class DrawingView : SheetInhabitant, com.renvonix.drawing.IDrawingView, com.renvonix.geometry.IPlaneProducerXYZ
	{
		/// <summary>
		/// Resolves the part, configuration and repository version either from the member with
		/// sourceMemberGuid or, when none is found, from the view's own design and active
		/// configuration. It ensures the topology context holds callout data and returns the
		/// holders of the view's existing callouts that belong to the target face or edge. It
		/// returns null when there is no stored stream, no data, or a zero callout count; otherwise
		/// the sequence may be empty.
		/// </summary>
		public virtual Sequence findExternalThreadCalloutsForEdge(com.renvonix.topology.IEdge edgeTarget, com.renvonix.topology.IFace faceTarget, com.renvonix.utils.Guid sourceMemberGuid)
		{
			DrawingView thisDrawingView = this;
			Sequence seqExistingCallouts = new Array();
			DesignPart designPart = null;
			Integer configId = null;
			com.renvonix.repository.RepositoryVersionReference memberVersion = null;
			DesignMember member = findDesignMember(sourceMemberGuid);
			if(member != null)
			{
				// getPart fills tempArray, and its first slot is read back as the configuration
				// actually used for this member.
				Array tempArray = new Array();
				designPart = (DesignPart)member.getPart(activeConfigurationID, tempArray);
				configId = (Integer)tempArray.at(0);
				memberVersion = designPart.getOwner().getCurrentVersion();
			}
			else
			{
				designPart = (DesignPart)getDesign();
				configId = activeConfigurationID;
				memberVersion = getDesignVersion();
			}
			// The solid body is needed later by findTopologyIndex to turn the target face or edge
			// into an index within this body.
			com.renvonix.topology.ISolidBody designSolidBody = thisDrawingView.getSourceViewDesignSolidBody(getRootReferenceViewLocal(), sourceMemberGuid);
			
			DesignWorkspace designWorkspace = (DesignWorkspace)(designPart.getOwner());
			TopologyContext topologyContext = designWorkspace.getTopologyContextForConfiguration(configId, false);
			// The stream is only read when the context has no callout data yet; the lookup below
			// reads the result back from the same topology context.
			if(topologyContext.getExternalThreadsCalloutData(false) == null)
			{
				try
				{
					// No stored stream for this version means there is nothing to match, so the
					// method stops with null before touching the context.
					System.Runtime.InteropServices.ComTypes.IStream	memberStream = getExternalThreadOpDataForVersion(memberVersion);
					if(memberStream == null)
					{
						return null;
					}
					MemoryStream memoryStream = new MemoryStream();
					FileHelper.copyIStreamToMemoryStream(memberStream, memoryStream);
					if(memberStream != null)
					{
						// The COM stream is released once its contents are copied, because only
						// the MemoryStream copy is parsed afterwards.
						System.Runtime.InteropServices.Marshal.ReleaseComObject(memberStream);
						memberStream = null;
					}
					designPart.getExternalThreadOpDataFromStream(memoryStream, configId, true);
				}
				catch(System.Exception threadOpDataException)
				{
					// Couldn't find thread op information - ignore
					System.Exception e = threadOpDataException;
					// A read failure is printed and reported but not rethrown; the method then
					// continues and returns null below if the context still has no data.
					System.Console.Out.WriteLine("FAILURE READING EXTERNAL_THREAD_OPERATIONS_DATA Stream - " + e.Message);
					ApplicationContext.getSingleton().getProblemReporter().report(e);
					
				}
			}
			HashMap externalExistingThreadThreadCalloutsData = topologyContext.getExternalThreadsCalloutData(false);
			if(externalExistingThreadThreadCalloutsData == null)
			{
				return null;
			}
			
			// The map is keyed by configuration ID; each value pairs a callout count with the
			// sequence of ExternalThreadCalloutInfoBag entries.
			com.fenvovio.jgl.Pair externalExistingThreadCalloutData = ((com.fenvovio.jgl.Pair)externalExistingThreadThreadCalloutsData.get(configId));
			Integer numberOfExistingThreadCallouts = (Integer)externalExistingThreadCalloutData.first;
			Sequence seqThreadCalloutInfo = (Sequence)externalExistingThreadCalloutData.second;
			
			if(numberOfExistingThreadCallouts.intValue() == 0)
			{
				return null;
			}
			else
			{
				// For a negative count, the configuration's cosmetic thread data is regenerated
				// into a fresh stream and parsed again, and the pair and bag sequence are re-read
				// from the context.
				if(numberOfExistingThreadCallouts.intValue() < 0)
				{
					// This is because a cache file has been saved and never updated.
					MemoryStream rebuiltStream = new MemoryStream();
					designPart.getExternalCosmeticThreadOperationsDataForConfiguration(configId, rebuiltStream, false);
					designPart.getExternalThreadOpDataFromStream(rebuiltStream, configId, false);
					externalExistingThreadThreadCalloutsData = topologyContext.getExternalThreadsCalloutData(false);
					externalExistingThreadCalloutData = ((com.fenvovio.jgl.Pair)externalExistingThreadThreadCalloutsData.get(configId));
					seqThreadCalloutInfo = (Sequence)externalExistingThreadCalloutData.second;
				}
				// Each bag appends four indices under its state ID: major face, major edge,
				// chamfer face, chamfer edge. Bags sharing a state ID extend the same sequence.
				// For example, state 3 with indices 12, 40, 13, 41 maps to [12, 40, 13, 41].
				HashMap cosmeticThreadScheme = new HashMap(); // A map of stateIndex to array of indices
				ForwardIterator it = seqThreadCalloutInfo.start();
		        while(!it.atEnd())
		        {
					ExternalThreadCalloutInfoBag bag = (ExternalThreadCalloutInfoBag)it.nextElement();
					Sequence fe = (Sequence)cosmeticThreadScheme.get(new Integer(bag.getStateID()));
					if(fe == null)
						fe = new Array();
					fe.pushBack(new Integer(bag.getMajorFaceIndex()));
					fe.pushBack(new Integer(bag.getMajorEdgeIndex()));
					fe.pushBack(new Integer(bag.getChamferFaceIndex()));
					fe.pushBack(new Integer(bag.getChamferEdgeIndex()));
					cosmeticThreadScheme.put(new Integer(bag.getStateID()), fe);
				}
				// A face target takes precedence over an edge target. With neither, the index
				// stays -1 and the test below rejects every callout.
				int topologyIndex = -1;
				if(faceTarget != null)
					topologyIndex = topologyContext.findTopologyIndex(faceTarget, designSolidBody);
				else if(edgeTarget != null)
					topologyIndex = topologyContext.findTopologyIndex(edgeTarget, designSolidBody);
				// Each callout's part and configuration are resolved the same way as the target's,
				// so they can be compared with designPart and configId.
				ForwardIterator calloutIt = getExternalThreadCallouts().start();
				while(!calloutIt.atEnd())
				{
					AnnotationHolder annotationHolder = (AnnotationHolder)calloutIt.nextElement();
					ExternalThreadCallout callout = (ExternalThreadCallout) annotationHolder.getAnnotation();
					Guid designMemberGuid = callout.getDesignMemberGuid();
					DesignMember designMember = findDesignMember(designMemberGuid);
					
					// Get the design part and config id
					DesignPart calloutDesignPart = null;
					Integer calloutConfigId = null;
					if(designMember != null)
					{
						Array tempArray = new Array();
						calloutDesignPart = (DesignPart)designMember.getPart(activeConfigurationID, tempArray);
						calloutConfigId = (Integer)tempArray.front();
					}
					else
					{
						calloutDesignPart = (DesignPart)getDesign();
						calloutConfigId = activeConfigurationID;
					}
					
					// A callout matches only if it comes from the same part and configuration and
					// the target's index appears among its state's indices. In the example above,
					// a target face with index 13 matches callouts whose state ID is 3.
					if(topologyIndex != -1 && designPart.Equals(calloutDesignPart) && configId.Equals(calloutConfigId))
					{
						ForwardIterator ceIt = seqThreadCalloutInfo.start();
						while(!ceIt.atEnd())
						{
							ExternalThreadCalloutInfoBag currentThreadScheme = (ExternalThreadCalloutInfoBag)ceIt.nextElement();
							if(callout.getStateID() == currentThreadScheme.getStateID())
							{
								Sequence threadIndices = (Sequence)cosmeticThreadScheme.get(new Integer(callout.getStateID()));
								if(threadIndices.contains(new Integer(topologyIndex)))
								{
									seqExistingCallouts.add(annotationHolder);
								}
							}
						}
					}
				}
			}
			return seqExistingCallouts;
		}

		/// <summary>
		/// Takes the thread either from rawOperation, using the tapped operation found on the face,
		/// or from the explicit tappedThread, startPlane, sketchNode and depthPoint. It returns a
		/// TappedFigureUV in view coordinates, or null when the face, operation or thread is
		/// missing or the start plane is neither perpendicular nor parallel to the view plane.
		/// </summary>
		private TappedFigureUV getInternalThreadFigureForFace(com.renvonix.topology.IFace face, TransformXYZ memberTransform, TransformXYZ patternTransform, Integer memberConfigId, TopologyOperation rawOperation, TappedThread tappedThread, PointXYZ depthPoint, AngleUV threadTaperAngle, AngleUV internalStartAngle, AngleUV internalEmptyAngle, PlaneXYZ startPlane, PointUV sketchNode)
		{
			DrawingView thisDrawingView = this;
			com.renvonix.engineering.TappedThread workingTappedThread = null;
			PointXYZ threadStartPoint = null;
			PlaneXYZ threadStartPlane = null;
			ITappedOperation tappedOperation = null;
			TransformXYZ transform = null;
			TransformXYZ patternViewTransform = TransformXYZ.IDENTITY_TRANSFORM;
			TransformXYZ designFaceTransform = thisDrawingView.getFlattenedFaceTransform(face);
			if(rawOperation != null)
			{
				if(face == null)
				{
					return null;
				}
				// The pair holds the tapped operation as first and the pattern instance's
				// transform as second; a null pair ends the method.
				Pair designPair = thisDrawingView.getOperationTransformPair (face, rawOperation);
				if (designPair == null)
				{
					return null;
				}
				tappedOperation = (ITappedOperation)designPair.first;
				patternViewTransform = (TransformXYZ) designPair.second;
				workingTappedThread = tappedOperation.getTappedThread();
				if (workingTappedThread==null)
				{
					return null;	
				}
				Sequence threadCenterNodes = tappedOperation.getThreadCenterNodes(memberConfigId);
				// The hole centre for this face is chosen among the operation's thread centre
				// nodes for the member configuration, then lifted from the start plane's UV into
				// XYZ as the thread start point.
				NodeUV referenceHoleNode = tappedOperation.getHoleCenterNodeForFace(face, patternViewTransform, threadCenterNodes);
				// Both branches combine pattern, member and flattened-face transforms in this same
				// order, so the projection steps below treat them alike.
				transform = TransformXYZ.newConcatenation(new TransformXYZ[]{patternViewTransform, memberTransform, designFaceTransform});
				threadStartPlane = tappedOperation.getThreadStartPlane();
				threadStartPoint = threadStartPlane.mapUVtoXYZ(referenceHoleNode.getCentroid());
			}
			else
			{
				workingTappedThread = tappedThread;
				threadStartPlane = startPlane;
				threadStartPoint = startPlane.mapUVtoXYZ(sketchNode);
				patternViewTransform = patternTransform;
				transform = TransformXYZ.newConcatenation(new TransformXYZ[]{patternViewTransform, memberTransform, designFaceTransform});
			}
			
			PlaneXYZ patternStartPlane = transform.transform(threadStartPlane);

			// A perpendicular start plane yields an axial line along the thread; a parallel one
			// yields a node at the start point.
			if(patternStartPlane.isPerpendicular(getPlane()))
			{
				// Mapping the view plane back through the inverse transform lets the untransformed
				// start point be projected directly, without transforming the point itself.
				PlaneXYZ inverseTransformedPlane = transform.invert().transform(getPlane());
				PointUV startPointUV = inverseTransformedPlane.mapXYZtoUV(threadStartPoint);
				
				// If the operation supplies no length vector, the offset stays zero, so the axis
				// starts and ends at the same point.
				PointXYZ endPointXYZ = new PointXYZ(0, 0, 0);
				if(tappedOperation != null)
				{
					// The length vector has been transformed with the pattern, and then transformed into member space.
					VectorXYZ threadLengthVector = tappedOperation.getThreadLengthVector(memberConfigId);
					if(threadLengthVector != null)
					{
						endPointXYZ = threadLengthVector.asPoint();
					}
				}
				else
				{
					// depthPoint is treated as an offset from the start point, since it is added
					// to threadStartPoint below, not used as an absolute position.
					endPointXYZ = depthPoint;
				}
				PointUV endPointUV = inverseTransformedPlane.mapXYZtoUV(threadStartPoint.add(endPointXYZ));
				LineUV threadAxis = new LineUV(startPointUV, endPointUV);
				//get the composite figure so we can clip the line - thread was sticking off end of flat pattern faces after the ultimate clipping
				CompositeFigureUV clippingFigure = new CompositeFigureUV();
				PlaneXYZ plane = inverseTransformedPlane;
				ExtentUV rectangularExtents;
				// For a flat sheet-metal view, both ends are transformed forward and mapped with
				// the view's own plane. The clipping figure and extents come from the flattened
				// face, falling back to the original face when there is none.
				if( isFlatViewOfSheetMetalPart())
				{
					//since this is the flat design view, we need to re-transform the line positions
					//BEFORE getting the face extents.  I'm assuming that the faces from the flattened
					//design will never tap.
					PointXYZ threadStartPoint2 = transform.transform(threadStartPoint);
					PointXYZ threadEndPoint2 = transform.transform(threadStartPoint.add(endPointXYZ));
					
					//since we don't have an inverted plane, we don't get to reverse map
					startPointUV = this.getPlane().mapXYZtoUV(threadStartPoint2);
					endPointUV = this.getPlane().mapXYZtoUV(threadEndPoint2);
					threadAxis = new LineUV(startPointUV, endPointUV);

					com.renvonix.topology.IFace flatFace = getFlattenedFace(face);
					if(flatFace == null)
					{
						flatFace = face;
					}			
			
					ForwardIterator edgeIt = flatFace.getEdges().start();
					while(!edgeIt.atEnd())
					{
						com.renvonix.topology.IEdge e = (com.renvonix.topology.IEdge)edgeIt.nextElement();
						FigureUV newFigure = e.mapToFigureUV(getPlane());
						clippingFigure.addFigure(newFigure);
					}
					face = flatFace;
					rectangularExtents = getPlane().mapXYZtoUV(face.getExtents());
				}
				else
				{
					// Outside the flat view, a non-identity transform means the axis is still in
					// the inverse plane's UV. It is lifted to XYZ, transformed forward and
					// remapped onto the view plane.
					if(!transform.isIdentity())
					{
						PointXYZ startPointPrepatternSpace = plane.mapUVtoXYZ(threadAxis.getStart());
						PointXYZ endPointPrepatternSpace = plane.mapUVtoXYZ(threadAxis.getEnd());

						startPointPrepatternSpace = transform.transform(startPointPrepatternSpace);
						endPointPrepatternSpace = transform.transform(endPointPrepatternSpace);

						//now that we have the transformed space, transform back to the plane we started with
						PlaneXYZ transformedSpacePlane = getPlane();
						PointUV newStartPoint = transformedSpacePlane.mapXYZtoUV(startPointPrepatternSpace);
						PointUV newEndPoint = transformedSpacePlane.mapXYZtoUV(endPointPrepatternSpace);
						
						threadAxis = new LineUV(newStartPoint, newEndPoint);
					}
				
					ForwardIterator edgeIt = face.getEdges().start();
					while(!edgeIt.atEnd())
					{
						com.renvonix.topology.IEdge e = (com.renvonix.topology.IEdge)edgeIt.nextElement();
						FigureUV newFigure = e.mapToFigureUV(plane);
						clippingFigure.addFigure(newFigure);
					}
					rectangularExtents = getPlane().mapXYZtoUV(face.getExtents());
				}

				// The axis is clipped to the rectangle of the face extents. Only the first piece
				// is kept, and if clipLine gives nothing the unclipped axis stands.
				RectangleUV clippingRectangle = new RectangleUV(rectangularExtents);

				Sequence clippedLines = clippingRectangle.clipLine(threadAxis);
				
				if(clippedLines != null && !clippedLines.isEmpty())
				{
					LineUV firstLine = (LineUV)clippedLines.front();
					// Clipping may return the piece reversed. For example, an axis from (0,0) to
					// (10,0) clipped to u in [2,6] can come back as (6,0) to (2,0); its dot
					// product with (10,0) is -40, so it is flipped to keep the original direction.
					if(firstLine.asVector().dotProduct(threadAxis.asVector()) < 0)
					{
						firstLine.reverse();
					}
					threadAxis = firstLine;
				}				

				//should the thread be clipped to the face?					
				bool threadClippingIncludesEndPoint = rectangularExtents.includes(endPointUV);

				// The operation's own taper wins when there is an operation; otherwise the
				// caller's threadTaperAngle is used.
				AngleUV useThreadTaper = tappedOperation == null ? threadTaperAngle : tappedOperation.getThreadTaper();
				return TappedFigureUV.createTappedFigureUV(threadAxis, workingTappedThread, clippingFigure, useThreadTaper, threadClippingIncludesEndPoint, null, null);
			}
			else if(patternStartPlane.isParallel(getPlane()))
			{
				// In the parallel case the start point is transformed forward and mapped onto the
				// view plane. The node figure gets zero taper, no clipping figure, and the
				// caller's start and empty angles.
				PointUV startPointUV = getPlane().mapXYZtoUV(transform.transform(threadStartPoint));
				FigureUV nodeFigure = new NodeUV(startPointUV);
				TappedFigureUV newInternalThread = TappedFigureUV.createTappedFigureUV(nodeFigure,
																						  workingTappedThread,
																						  null,
																						  AngleUV.ZERO,
																						  false,
																						  internalStartAngle,
																						  internalEmptyAngle);
				return newInternalThread;
			}
			return null;
		}

		/// <summary>
		/// Builds the internal thread figure for the target and wraps it in a DecoratorPrimitive
		/// aimed at the tapped face of the member. The primitive is registered in the block
		/// definition and returned in a one-element sequence. The sequence is empty when no figure
		/// can be made, and the result is null on any exception.
		/// </summary>
		public virtual Sequence createInternalThreadForEdge(com.renvonix.topology.IEdge edgeTarget, com.renvonix.topology.IFace faceTarget, com.renvonix.utils.Guid sourceMemberGuid)
		{
			DrawingView thisDrawingView = this;
			Sequence decoratorPrimitiveHolders = new Array();
			try
			{
				TappedFigureUV internalThread = thisDrawingView.getInternalThreadFigureForEdge(edgeTarget, faceTarget, sourceMemberGuid, false);
				
				if(internalThread == null)
				{
					return decoratorPrimitiveHolders;
				}
				
				OperationTargetProxy originatorTopologyProxy = thisDrawingView.newTopologyTargetProxy(thisDrawingView.findDesignMember(sourceMemberGuid), thisDrawingView.findTappedFaceForEdge(edgeTarget, faceTarget, sourceMemberGuid));
				ThreadRepresentationOptions threadRepresentationOptions = getWorkspace().getThreadRepresentationOptions();
				// Layer 2 is used unless the figure is an axial or radial tapped figure, which
				// take their layer IDs from the workspace's thread representation options.
				int representationLayerID = 2;
				if(internalThread is TappedFigureAxialUV)
				{
					representationLayerID = threadRepresentationOptions.internalMinorDiaAxialLayerID;
				}
				else if(internalThread is TappedFigureRadialUV)
				{
					representationLayerID = threadRepresentationOptions.internalMinorDiaRadialLayerID;
				}
				DecoratorPrimitive holesDecoratorPrimitive = new DecoratorPrimitive(originatorTopologyProxy, internalThread, null, new EntityHeaderProperties(representationLayerID, null), false);
				holesDecoratorPrimitive.setClipperSet(getBoundaryClipperSet());
				// The primitive is added to the view's block definition here, so it is already
				// part of the view when the caller receives it.
				getBlockDefinitionLocal().addDecoratorPrimitive(holesDecoratorPrimitive);
				decoratorPrimitiveHolders.add(holesDecoratorPrimitive);
			}	
			catch(System.Exception e)
			{
				System.Console.Out.WriteLine("Exception in DrawingView.createInternalThreadForEdge () - " + e.Message);
				ApplicationContext.logException(e);
				return null;
			}
			return decoratorPrimitiveHolders;
		}
		
		/// <summary>
		/// Finds the threaded faces for the target and passes them to
		/// createExternalThreadsForMember with the workspace's start and empty angles, converted
		/// from degrees, and its runout flag. It then gathers every decorator primitive from the
		/// returned holders. On any exception it logs and returns null.
		/// </summary>
		public virtual Sequence createExternalThreadForEdge(com.renvonix.topology.IEdge edgeTarget, com.renvonix.topology.IFace faceTarget, com.renvonix.utils.Guid sourceMemberGuid)
		{
			DrawingView thisDrawingView = this;			
			Sequence decoratorPrimitiveHolders = new Array();
			ThreadRepresentationOptions threadRepresentationOptions = getWorkspace().getThreadRepresentationOptions();
			
			try
			{
				Sequence externalCosmeticThreadFaces = thisDrawingView.findThreadedFacesForEdge(edgeTarget, faceTarget, sourceMemberGuid, false);
				HashMap result = thisDrawingView.createExternalThreadsForMember(thisDrawingView.findDesignMember(sourceMemberGuid), 
						externalCosmeticThreadFaces, 
						AngleUV.fromDegrees(threadRepresentationOptions.externalStartAngle), 
						AngleUV.fromDegrees(threadRepresentationOptions.externalEmptyAngle),
						threadRepresentationOptions.externalRunoutVisible,
						true,
						false);
				HashMapIterator hashIt = result.begin();
				while(!hashIt.atEnd())
				{
					// The holder is read from the second element of each key Pair, not from the
					// map value.
					Pair key = (Pair)hashIt.key();
					DecoratorPrimitiveHolder holder = (DecoratorPrimitiveHolder)key.second;
					Sequence primitives = holder.getDecoratorPrimitives();
					ForwardIterator primitiveIt = primitives.start();
					while(!primitiveIt.atEnd())
					{
						DecoratorPrimitive holesDecoratorPrimitive = (DecoratorPrimitive)primitiveIt.nextElement();
						// The contains check keeps each primitive only once, even if several
						// holders list it.
						if(!decoratorPrimitiveHolders.contains(holesDecoratorPrimitive))
						{
							decoratorPrimitiveHolders.add(holesDecoratorPrimitive);
						}
					}
					hashIt.advance();
				}
			}
			catch(System.Exception e)
			{
				System.Console.Out.WriteLine("Exception in DrawingView.createExternalThreadForEdge () - " + e.Message);
				ApplicationContext.logException(e);
				return null;
			}
			return decoratorPrimitiveHolders;
		}

		/**
		 *	Create an external thread on the design, using the memberTransform to create the thread, and using the
		 *  specified taper angle to represent the thread.
		 */
		private HashMap getExternalThreadFigureForFace(TransformXYZ memberTransform, Integer memberConfigId, AngleUV externalStartAngle, AngleUV externalEmptyAngle, bool externalRunoutVisible, ExternalCosmeticThreadInfoBag threadInfoBag)
		{
			Sequence threadFigures = new Array();
			
			DecoratorPrimitiveHolder newDecoratorPrimitiveHolder = new DecoratorPrimitiveHolder();
			HashMap result = new HashMap();
	
			double minorDiameter = threadInfoBag.minorDiameter;
			double majorDiameter = threadInfoBag.majorDiameter;
			
			RayXYZ firstRay = (RayXYZ)threadInfoBag.startCenterRays.front();					
			PlaneXYZ firstPlane = new PlaneXYZ(firstRay.start, firstRay.getVector());
			PointXYZ planeStart = firstRay.start;
			PointXYZ planeLength = firstRay.getVector().scale(threadInfoBag.threadLength).asPoint();
			PlaneXYZ transformedPlane = memberTransform.transform(firstPlane);
			
			
			if(transformedPlane.isPerpendicular(getPlane()))
			{
				// As with internal threads, the view plane is mapped back through the inverse
				// member transform so the member-space start and end can be projected unchanged.
				PlaneXYZ inverseTransformedPlane = memberTransform.invert().transform(getPlane());
				PointUV startUV = inverseTransformedPlane.mapXYZtoUV(planeStart);
				PointUV endUV = inverseTransformedPlane.mapXYZtoUV(planeStart.add(planeLength));
				LineUV line = new LineUV(startUV, endUV);
				// Two figures share the same axis line. The first carries the runout flag and the
				// bag's chamfer diameter and setback; the second passes -1 for both chamfer
				// values, no runout and the true flag.
				ThreadFigureUV newMajorThread = ThreadFigureUV.createThreadFigureUV(line, externalRunoutVisible, minorDiameter, majorDiameter, threadInfoBag.chamferDiameter, threadInfoBag.chamferSetback, false, null, null);
				threadFigures.add(newMajorThread);
				ThreadFigureUV newMinorThread = ThreadFigureUV.createThreadFigureUV(line, false, minorDiameter, majorDiameter, -1, -1, true, null, null);
				threadFigures.add(newMinorThread);
			}
			else if(transformedPlane.isParallel(getPlane()))
			{
				PointXYZ startPoint = memberTransform.transform(planeStart);
				PointUV startUV = getPlane().mapXYZtoUV(startPoint);
				FigureUV node = new NodeUV(startUV);
				// Internal circles for these become borderings in cosmetic threads
				ThreadFigureUV newHoleCircle = ThreadFigureUV.createThreadFigureUV(node, false, minorDiameter, majorDiameter, -1, -1, false, externalStartAngle, externalEmptyAngle);
				threadFigures.add(newHoleCircle);
			}
			else
			{
				return null;
			}
			// The single entry maps the figure sequence to a new, still-empty
			// DecoratorPrimitiveHolder.
			result.add(threadFigures, newDecoratorPrimitiveHolder);
			return result;
		}

		/// <summary>
		/// Finds the hole face for the target and asks for the member's hole annotations, returning
		/// the first one. It returns null when there is no hole face, the sequence is empty, or an
		/// exception is caught.
		/// </summary>
		public virtual IAnnotationHolder createHoleAnnotationForEdge(com.renvonix.topology.IEdge edgeTarget, com.renvonix.topology.IFace faceTarget, com.renvonix.utils.Guid sourceMemberGuid, EntityHeaderProperties currentProperties)
		{
			DrawingView thisDrawingView = this;
			IAnnotationHolder holeAnnotation = null;
			
			try
			{
				com.renvonix.topology.IFace holeFace = thisDrawingView.findHoleFaceForEdge(edgeTarget, faceTarget, sourceMemberGuid);
				if(holeFace != null)
				{
					Sequence holeAnnotations = thisDrawingView.createHoleAnnotationForMember(thisDrawingView.findDesignMember(sourceMemberGuid), holeFace);
					holeAnnotation = holeAnnotations.isEmpty() ? null : (IAnnotationHolder)holeAnnotations.front();
				}
			}
			catch(System.Exception e)
			{
				System.Console.Out.WriteLine("Exception in DrawingView.createHoleAnnotationForEdge() - " + e.Message);
				ApplicationContext.logException(e);
				return null;
			}
			return holeAnnotation;
		}
		
		/// <summary>
		/// Delegates to createExternalThreadCalloutForMember. On an exception it logs and returns
		/// the empty sequence created at the start rather than null.
		/// </summary>
		public virtual Sequence createExternalThreadCalloutsForEdge(com.renvonix.topology.IEdge edgeTarget, com.renvonix.topology.IFace faceTarget, com.renvonix.utils.Guid sourceMemberGuid, EntityHeaderProperties currentProperties)
		{
			DrawingView thisDrawingView = this;			
			Sequence threadCalloutHolders = new Array();
			
			try
			{
				threadCalloutHolders = thisDrawingView.createExternalThreadCalloutForMember(thisDrawingView.findDesignMember(sourceMemberGuid), edgeTarget, faceTarget);
			}
			catch(System.Exception e)
			{
				System.Console.Out.WriteLine("Exception in DrawingView.createExternalThreadCalloutForEdge() - " + e.Message);
				ApplicationContext.logException(e);
			}
			finally
			{
				// The finally block empties tempExistingExternalThreadCallouts after every call,
				// whether it succeeded or threw.
				tempExistingExternalThreadCallouts.clear();
			}
			return threadCalloutHolders;
		}
		
		/// <summary>
		/// Returns null in this class; it is virtual so a subclass can supply the design dimension.
		/// </summary>
		public virtual IDesignDimension getDesignDimension(DimensionUV dimension)
		{
			return null;
		}
		
		/// <summary>
		/// The pool is looked up in the owned drawing by the design's repository item reference and
		/// the active configuration. Without a design version, a new empty map is returned, so
		/// changes to it reach no shared pool.
		/// </summary>
		public virtual HashMap getDesignDimensionPool()
		{
			com.renvonix.repository.RepositoryVersionReference designVersion = getDesignVersion();
			HashMap dimensionPool;
			if(designVersion != null)
			{
				dimensionPool = getWorkspace().getOwnedDrawingLocal().getDimensionPoolForDesign(designVersion.getRepositoryItemReference(), getActiveConfigurationID());
			}
			else
			{
				dimensionPool = new HashMap();
			}
			return dimensionPool;
		}

		// This check - getEdgeSegmentPropertyAdaptersHashMap() != null - is now needed in this function because
		//       the way in which it is called from within Part may result in it being called before view has all of its
		//       state set properly.  Since there is no way to know such a priori, the check is here guarding against nulls
		//       because on some platforms there is a race condition.
		public virtual Sequence getEdgeSegmentsByLineStyle(com.renvonix.geometry.LineStyle lineStyle, EntityLayerManager layerManager)
		{
			// Adds the segment of each adapter whose header properties resolve to lineStyle
			// through layerManager. Adapters whose getSegment returns null are skipped, and the
			// order follows the map's enumeration.
			DrawingView thisDrawingView = this;
			Sequence segments = new Array();
			if (thisDrawingView.getEdgeSegmentPropertyAdaptersHashMap() != null)
			{
				java.util.Enumeration it = thisDrawingView.getEdgeSegmentPropertyAdaptersHashMap().elements ();
				while(it.hasMoreElements())
				{
					ProjectedSegmentPropertyAdapter adapter = (ProjectedSegmentPropertyAdapter)it.nextElement();
					EntityHeaderProperties properties = adapter.getHeaderProperties();
					if(properties.getLineStyle(layerManager).Equals(lineStyle))
					{
						IProjectedSegment projSegment = adapter.getSegment(this, false);
						if(projSegment != null)
						{
							segments.add(projSegment);
						}
					}
				}
			}
			return segments;
		}
		
		// This check - getEdgeSegmentPropertyAdaptersHashMap() != null - is now needed in this function because
		//       the way in which it is called from within Part may result in it being called before view has all of its
		//       state set properly.  Since there is no way to know such a priori, the check is here guarding against nulls
		//       because on some platforms there is a race condition.
		public virtual Sequence getEdgeSegmentLineStyles(EntityLayerManager layerManager)
		{
			// The HashSet keeps each line style once before it is copied into an Array. A null
			// adapter map yields an empty sequence.
			DrawingView thisDrawingView = this;
			HashSet lineStyles = new HashSet();
			if (thisDrawingView.getEdgeSegmentPropertyAdaptersHashMap() != null)
			{
				java.util.Enumeration it = thisDrawingView.getEdgeSegmentPropertyAdaptersHashMap().elements ();
				while(it.hasMoreElements())
				{
					ProjectedSegmentPropertyAdapter adapter = (ProjectedSegmentPropertyAdapter)it.nextElement();
					EntityHeaderProperties properties = adapter.getHeaderProperties();
					lineStyles.add(properties.getLineStyle(layerManager));
				}
			}
			Array sequenceOfLineStyles = new Array();
			ForwardIterator styleIt = lineStyles.start();
			while(!styleIt.atEnd())
			{
				sequenceOfLineStyles.add(styleIt.nextElement());
			}
			return sequenceOfLineStyles;
		}
		
		/// <summary>
		/// The segment is cast to IProjectedSegment and used as the map key. Properties are
		/// returned only when the adapter's current segment still equals the given one; otherwise
		/// the result is null.
		/// </summary>
		public virtual EntityHeaderProperties getEdgeSegmentHeaderProperties(com.renvonix.net.IRemote segment)
		{
			DrawingView thisDrawingView = this;
			IProjectedSegment localProjectedSegment = (IProjectedSegment)segment;
			ProjectedSegmentPropertyAdapter adapter = null;
			if (thisDrawingView.getEdgeSegmentPropertyAdaptersHashMap() != null)
			{
				adapter = (ProjectedSegmentPropertyAdapter)thisDrawingView.getEdgeSegmentPropertyAdaptersHashMap().get(localProjectedSegment);
			}
			if(adapter != null && localProjectedSegment.Equals(adapter.getSegment(this, false)))
			{
				return adapter.getHeaderProperties();
			}
			else
			{
				return null;
			}
		}
		
		/// <summary>
		/// Copies the adapters into an Array presized to the map's size, filling slots 0 to n-1 in
		/// enumeration order.
		/// </summary>
		public virtual Sequence getEdgeSegmentPropertyAdapters()
		{
			DrawingView thisDrawingView = this;
			Array foo = new Array(thisDrawingView.getEdgeSegmentPropertyAdaptersHashMap().size());
			java.util.Enumeration enumeration = thisDrawingView.getEdgeSegmentPropertyAdaptersHashMap().elements();
			int i = 0;
			while(enumeration.hasMoreElements())
			{
				foo.put(i, enumeration.nextElement());
				i++;
			}
			return foo;
		}
		
		/// <summary>
		/// Without a design, the cached sequence is returned as is. Otherwise that same sequence
		/// object is cleared and refilled from the adapter map, so any reference returned earlier
		/// sees the new contents.
		/// </summary>
		public virtual Sequence getInstancePropertyAdapters()
		{
			if(getDesign() == null)
			{
				return instancePropertyAdapters;
			}
			getInstancePropertyAdapterMap(); //need this force the ip adapter map to populate properly (it may be unnecessary performance hit)
            instancePropertyAdapters.clear();
			java.util.Enumeration elements = getInstancePropertyAdapterMap().elements();
			while(elements.hasMoreElements())
			{
                instancePropertyAdapters.add(elements.nextElement());
			}
			
			return instancePropertyAdapters;
		}
		
		/// <summary>
		/// Adapters are keyed by the member's Guid, so the lookup goes through member.getGuid()
		/// rather than the member itself.
		/// </summary>
		public virtual DesignInstancePropertyAdapter getInstancePropertyAdapter(DesignMember member)
		{
			return (DesignInstancePropertyAdapter)getInstancePropertyAdapterMap().get(member.getGuid());
		} 
		
		/// <summary>
		/// Replaces the cached sequence. When a design is present, getInstancePropertyAdapters will
		/// clear and refill whatever sequence was set here.
		/// </summary>
		public virtual void setInstancePropertyAdapters(Sequence instancePropertyAdapters)
		{
			this.instancePropertyAdapters = instancePropertyAdapters;
		}
	}
}
