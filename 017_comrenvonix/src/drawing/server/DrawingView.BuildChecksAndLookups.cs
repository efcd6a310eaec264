/*
 * Resolves the design topology behind a drawing view's geometry for thread, hole and
 * operation-target lookups, and holds the view's auto-build checks. The thread and hole paths
 * start the same way. They take the part and configuration from the source member, or from the
 * view's own design when no member matches. They then fetch that configuration's topology context,
 * load operation data into it from a stream when it is absent, and map faces to indices through
 * the context's tables. findTargetObject resolves a target proxy, with separate routes for
 * section, detail and flat sheet-metal views. getDesignInternal caches rootDesign, and the
 * instance property adapter map is built on first request and then reused.
 */
using System;
using System.Runtime.InteropServices;
using com.renvonix.design.server;
using com.renvonix.geometry;
using com.renvonix.topology;
using Guid = com.renvonix.utils.Guid;
using com.ms.wfc.io;
namespace com.renvonix.drawing.server
{
	
	public abstract partial class DrawingView : SheetInhabitant, IDrawingView, com.renvonix.geometry.IPlaneProducerXYZ
	{
		/// <summary>
		/// Returns the externally threaded faces among the edge's faces, or only faceTarget when
		/// one is given. Returns null when the version has no thread operations stream or the
		/// configuration's callout type is zero. When a face's thread has cap faces,
		/// includeMajorFace decides whether the major face is returned alongside them.
		/// </summary>
		private com.fenvovio.jgl.Sequence findThreadedFacesForEdge(com.renvonix.topology.IEdge edgeTarget, com.renvonix.topology.IFace faceTarget, com.renvonix.utils.Guid sourceMemberGuid, bool includeMajorFace)
		{
			
			DrawingView _this = this;
			java.lang.Integer actualActiveConfigurationID = null;
			com.renvonix.design.server.DesignPart memberPart = null;
			com.renvonix.repository.RepositoryVersionReference threadVersion = null;
			com.fenvovio.jgl.Sequence facesHavingThreads = new com.fenvovio.jgl.Array();
			// A null member means the guid matches no member, so the view's own design and
			// configuration are used instead.
			com.renvonix.design.server.DesignMember memberOfInstance = _this.findDesignMember(sourceMemberGuid);
			if (memberOfInstance != null)
			{
				com.fenvovio.jgl.Array cfg = new com.fenvovio.jgl.Array();
				// getPart fills cfg, and its first element is read back as the configuration
				// actually used. That ID can differ from activeConfigurationID, and every later
				// table key uses it.
				memberPart = (com.renvonix.design.server.DesignPart) memberOfInstance.getPart(activeConfigurationID, cfg);
				actualActiveConfigurationID = (java.lang.Integer) cfg.at(0);
				threadVersion = memberPart.getOwner().getCurrentVersion();
			}
			else
			{
				// so that face search doesn't break later on
				memberPart = (com.renvonix.design.server.DesignPart) getDesign();
				actualActiveConfigurationID = activeConfigurationID;
				threadVersion = getDesignVersion();
			}
			// The part's owner is cast to DesignWorkspace; its topology context for the resolved
			// configuration holds all the thread tables read below.
			com.renvonix.design.server.DesignWorkspace workspace = (com.renvonix.design.server.DesignWorkspace) memberPart.getOwner();
			com.renvonix.topology.server.TopologyContext topologyContext = workspace.getTopologyContextForConfiguration(actualActiveConfigurationID, false);
			
			// test to see if external thread data is missing from the topology context
			if (topologyContext.getExternalThreadsFacesData(false) == null)
			{
				try
				{
					// A null stream ends the search with null, which
					// getExternalThreadFigureForEdge treats the same as an empty result.
					System.Runtime.InteropServices.ComTypes.IStream stream = _this.getExternalThreadOpDataForVersion(threadVersion);
					if (stream == null)
					{
						// topology context is missing because no external threads were found
						return null;
					}
					// The whole COM stream is copied into memory before the COM reference is
					// released, so parsing works on the managed copy.
					MemoryStream memStream = new MemoryStream();
					com.renvonix.utils.FileHelper.copyIStreamToMemoryStream(stream, memStream);
					if (stream != null)
					{
						Marshal.ReleaseComObject(stream);
						stream = null;
					}
					// Any failure while copying or parsing is printed and reported, and execution
					// continues to the callout table.
					memberPart.getExternalThreadOpDataFromStream(memStream, actualActiveConfigurationID, true);
				}
				catch (System.Exception ex)
				{
					System.Exception e = ex;
					
					System.Console.Out.WriteLine("FAILURE READING EXTERNAL_THREAD_OPERATIONS_DATA Stream - " + e.Message);
					com.renvonix.utils.ApplicationContext.getSingleton().getProblemReporter().report(e);
				}
			}
			// The callout entry for the configuration is a pair whose first element is an integer.
			// Zero returns null, a negative value triggers building the cosmetic thread data, and
			// a positive value uses the tables as they stand.
			com.fenvovio.jgl.HashMap sCO = topologyContext.getExternalThreadsCalloutData(false);
			com.fenvovio.jgl.Pair denormalizedCalloutData = (com.fenvovio.jgl.Pair) sCO.get(actualActiveConfigurationID);
			java.lang.Integer calloutType = (java.lang.Integer) denormalizedCalloutData.first;
			if (calloutType.intValue() == 0)
			{
				return null;
			}
			if (calloutType.intValue() < 0)
			{
				// so we need to now create the external cosmetic thread data.
				MemoryStream memStream = new MemoryStream();
				// The cosmetic thread data is written into memStream and then parsed back by the
				// same reader used above, this time with false as its last argument.
				memberPart.getExternalCosmeticThreadOperationsDataForConfiguration(actualActiveConfigurationID, memStream, false);
				memberPart.getExternalThreadOpDataFromStream(memStream, actualActiveConfigurationID, false);
			}
			
			// The face tables are fetched only after any rebuild above, so they reflect the parsed
			// data.
			com.fenvovio.jgl.HashMap extFaces = topologyContext.getExternalThreadsFacesData(false);
			
			com.fenvovio.jgl.HashMap extCapFaces = topologyContext.getExternalThreadsCapFacesData(false);
			
			com.fenvovio.jgl.HashMap extMajorFaces = topologyContext.getExternalThreadsMajorFacesData(false);
			com.fenvovio.jgl.HashMap extCapMajorFaces = topologyContext.getExternalThreadsCapMajorFacesData(false);
			
			// Topology indices are relative to this source body, so every index lookup and the
			// final face resolution use it.
			com.renvonix.topology.ISolidBody sourceBody = _this.getSourceViewDesignSolidBody(getRootReferenceViewLocal(), sourceMemberGuid);
			com.fenvovio.jgl.Sequence facesToProcess = new com.fenvovio.jgl.Array();
			// With no face given, every face of the edge is tested; for example, an edge between a
			// cylinder and a planar end yields two candidate faces.
			if (faceTarget == null)
				facesToProcess = edgeTarget.getFaces();
			else
				facesToProcess.add(faceTarget);
			com.fenvovio.jgl.ForwardIterator fIter = facesToProcess.start();
			while (!fIter.atEnd())
			{
				com.renvonix.topology.IFace face = (com.renvonix.topology.IFace) fIter.nextElement();
				java.lang.Integer faceIndex = new java.lang.Integer(topologyContext.findTopologyIndex(face, sourceBody));
				com.fenvovio.jgl.Pair sourceIDFaceIndex = new com.fenvovio.jgl.Pair(actualActiveConfigurationID, faceIndex);
				
				object facetest = extFaces.get(sourceIDFaceIndex);
				// If the face itself is in the faces table, its own index is the key; otherwise
				// the major-faces table maps it to a major-face index. A missing or -1 key skips
				// the face.
				java.lang.Integer faceKey = (facetest != null)?faceIndex:(java.lang.Integer) extMajorFaces.get(sourceIDFaceIndex);
				com.fenvovio.jgl.Sequence validKeyFaceToUse = new com.fenvovio.jgl.Array();
				if (faceKey != null && faceKey.Equals(new java.lang.Integer(- 1)) == false)
				{
					// Enumerates the cap-face indices stored under this major-face key, skipping
					// -1 entries; each is tagged with THREAD_CAP_FACE_ID.
					java.util.Enumeration iter2 = extCapMajorFaces.keys(faceKey);
					while (iter2.hasMoreElements())
					{
						java.lang.Integer capIndex = (java.lang.Integer) iter2.nextElement();
						if (capIndex != null && capIndex.Equals(new java.lang.Integer(- 1)) == false)
						{
							validKeyFaceToUse.add(new com.fenvovio.jgl.Pair(capIndex, THREAD_CAP_FACE_ID));
						}
					}
					// The major face is added when includeMajorFace is set, or when no cap face
					// was found, so a thread without caps still yields its major face.
					if (includeMajorFace || !includeMajorFace && validKeyFaceToUse.isEmpty())
					{
						validKeyFaceToUse.add(new com.fenvovio.jgl.Pair(faceKey, THREAD_MAJOR_FACE_ID));
					}
				}
				
				com.fenvovio.jgl.ForwardIterator iter = validKeyFaceToUse.start();
				while (!iter.atEnd())
				{
					com.fenvovio.jgl.Pair faceTypeIndex = (com.fenvovio.jgl.Pair) iter.nextElement();
					com.fenvovio.jgl.Pair targetTopologyID = new com.fenvovio.jgl.Pair(actualActiveConfigurationID, (java.lang.Integer) faceTypeIndex.first);
					// Cap pairs are checked against the cap-faces table and major pairs against
					// the faces table; only indices present there are resolved to faces in the
					// source body.
					object test = (faceTypeIndex.second != THREAD_MAJOR_FACE_ID)?extCapFaces.get(targetTopologyID):extFaces.get(targetTopologyID);
					if (test != null)
					{
						com.renvonix.topology.IFace _face = topologyContext.findTopologyFace(((java.lang.Integer) faceTypeIndex.first).intValue(), sourceBody);
						facesHavingThreads.add(_face);
					}
				}
			}
			if (rootStorage != null)
			{
				Marshal.ReleaseComObject(rootStorage);
				rootStorage = null;
			}
			
			return (facesHavingThreads);
		}
		
		/// <summary>
		/// Resolves an operation target proxy to a topology object in the current design. A
		/// TopologyException is printed and logged, and the method then returns null unless a
		/// target was already set.
		/// </summary>
		private object findTargetObject(com.renvonix.design.ops.OperationTargetProxy sourceProxy, bool includeSuppressedInclusions)
		{
			object target = null;
			try
			{
				// The proxy's member is refreshed to the current assembly instance with the same
				// guid; it may come back null.
				DesignMember sourceMember = getDesignMemberUpdated(sourceProxy.getMemberLocal(), includeSuppressedInclusions);
				com.renvonix.design.server.DesignWorkspace designWorkspace = (com.renvonix.design.server.DesignWorkspace) getDesign().getOwner();
				// Section views, views whose reference view is a section, and flat sheet-metal
				// views resolve against projected bodies rather than the design. Every outcome in
				// this branch returns from inside it.
				if (this is SectionView || getReferenceView() is SectionView || isFlatViewOfSheetMetalPart())
				{
					com.fenvovio.jgl.Sequence projectedBodies = getProjectionBodies();
					// With no member and exactly one projected body, the target is searched in
					// that body and the original proxy's autograph is upgraded.
					if (sourceMember == null && projectedBodies != null && projectedBodies.size() == 1)
					{
						com.renvonix.topology.ITopologyObject bodyTarget = sourceProxy.findTopologyTarget(designWorkspace, (com.renvonix.topology.ISolidBody) projectedBodies.front());
						sourceProxy.upgradeAutograph(bodyTarget);
						return bodyTarget;
					}
					if (sourceMember != null && projectedBodies != null)
					{
						// look for the projected body that belongs to the source member
						com.renvonix.design.ops.OperationTargetProxy operationTargetProxy = new com.renvonix.design.ops.OperationTargetProxy(null, sourceProxy.getProxiedTarget());
						com.fenvovio.jgl.ForwardIterator bodyIter = projectedBodies.start();
						while (bodyIter.hasMoreElements())
						{
							com.renvonix.topology.server.SolidBody projectedBody = (com.renvonix.topology.server.SolidBody) bodyIter.nextElement();
							if (sourceMember.getGuid().Equals(projectedBody.getMemberGuid()))
							{
								com.renvonix.topology.ITopologyObject memberTarget = operationTargetProxy.findTopologyTarget(designWorkspace, projectedBody);
								operationTargetProxy.upgradeAutograph(memberTarget);
								return memberTarget;
							}
						}
					}
					// Only section and detail views fall back to their projected solid body,
					// looked up by member guid or NULL_GUID when there is no member.
					if (projectedBodies == null || projectedBodies.size() == 0)
					{
						// Sections and details without projection bodies use their projected solid body
						if ((this is SectionView) || (this is DetailView))
						{
							com.renvonix.topology.ISolidBody projectedSolidBody = getProjectedSolidBody(sourceMember == null ? com.renvonix.utils.Guid.NULL_GUID : sourceMember.getGuid());
							if (projectedSolidBody != null)
							{
								com.renvonix.design.ops.OperationTargetProxy operationTargetProxy =
									new com.renvonix.design.ops.OperationTargetProxy(null, sourceProxy.getProxiedTarget());
								com.renvonix.topology.ITopologyObject sectionTarget = operationTargetProxy.findTopologyTarget(designWorkspace, projectedSolidBody);
								operationTargetProxy.upgradeAutograph(sectionTarget);
								return sectionTarget;
							}
						}
					}
					// Reaching here means no projected body matched, so null is returned without
					// trying the general lookup.
					return target;
				}
				else if (getDesign() is DesignAssembly)
				{
					// In an assembly, a missing member or one suppressed in the active
					// configuration gives null before any topology search.
					if (sourceMember == null || sourceMember.isSuppressed(new java.lang.Integer(getActiveConfigurationID())))
					{
						return null;
					}
				}
				// General lookup against the design with the view's configuration and member; the
				// result also upgrades the proxy's autograph.
				target = sourceProxy.findTopologyTarget(designWorkspace, null, activeConfigurationID, sourceMember);
				sourceProxy.upgradeAutograph((com.renvonix.topology.ITopologyObject) target);
			}
			catch (com.renvonix.topology.TopologyException te)
			{
				System.Console.Out.WriteLine("Exception in DrawingView.findTargetObject () - " + te.Message);
				com.renvonix.utils.ApplicationContext.logException(te);
			}
			return target;
		}
		
		// -- CENTER LINE ACCESSORS --
		private bool canBuildBendCenters()
		{
			
			// Each canBuild check pairs a workspace default with the view's own hasBuilt flag.
			// Once the flag is set, it returns false whatever the default.
			return getWorkspace().getDefaultAutoCreateBendCenters() && !hasBuiltBendCenters;
		}
		
		private bool canBuildCenterLines()
		{
			
			return getWorkspace().getDefaultAutoCreateCenterLines() && !hasBuiltCenterLines;
		}
		
		private bool canBuildCenterMarks()
		{
			
			return getWorkspace().getDefaultAutoCreateCenterMarks() && !hasBuiltCenterMarks;
		}

		private bool canBuildCosmeticThreads()
		{
			
			return getWorkspace().getDefaultAutoCreateCosmeticThreads() && !hasBuiltCosmeticThreads;
		}
		
		private bool canBuildHoleAnnotations()
		{
			
			return getWorkspace().getDefaultAutoCreateHoleCallouts() && !hasBuiltHoleAnnotations;
		}
		
		private bool canBuildExternalThreadCallouts()
		{
			
			return getWorkspace().getDefaultAutoCreateExternalThreadCallouts() && !hasBuiltExternalThreadCallouts;
		}
		
		private bool canBuildExplodedViewAuxData()
		{
			
			return showExplodedViewAuxData();
		}
		
		private bool optimizeSegmentation()
		{
			
			return getWorkspace().getOptimizeSegmentation();
		}
		
		
		private com.renvonix.engineering.server.BlockDefinitionSession getBlockDefinitionSession()
		{
			
			// The drawing session's drafting session for this view is narrowed through the Orb and
			// cast to a block definition session.
			return (com.renvonix.engineering.server.BlockDefinitionSession) com.renvonix.net.Orb.getSingleton().narrow(((DrawingSession)getWorkspace().getEngineeringSession()).getDraftingSessionForComponent(this));
		}
		
		private com.renvonix.geometry.FigureUV getCenterLineClippingFigure()
		{
			
			// An existing clipping figure is returned as is; otherwise a rectangle is derived from
			// the view's edge extents.
			com.renvonix.geometry.FigureUV clippingFigure = getClippingFigure();
			if (clippingFigure == null)
			{
				
				// no clip figure currently defined, create a default rectangle one
				com.renvonix.geometry.PointUV[] corners = getEdgeExtents().getCorners();
				// The extent corners are mapped through the inverse of viewToSheet, and corners 0,
				// 2 and 1 are passed to the rectangle constructor in that order.
				com.renvonix.geometry.PointUV[] sheetCorners = viewToSheet().invert().transform(corners);
				clippingFigure = new com.renvonix.geometry.RectangleUV(sheetCorners[0], sheetCorners[2], sheetCorners[1]);
			}
			return clippingFigure;
		}
		
		/// <summary>
		/// With no clippers, the extents are returned unchanged. Otherwise the result is the union,
		/// over all clippers, of each clipper's figure clipped to the old rectangle and moved by
		/// that clipper's offset transform. For example, two clippers covering opposite halves give
		/// extents spanning both pieces after their offsets.
		/// </summary>
		private com.renvonix.geometry.ExtentUV getClippedExtents(com.renvonix.geometry.ExtentUV oldExtents)
		{
			
			com.fenvovio.jgl.Sequence clippers = getClipperSet();
			if (!clippers.isEmpty())
			{
				
				com.renvonix.geometry.RectangleUV oldRect = new com.renvonix.geometry.RectangleUV(oldExtents);
				// Starting from the empty extent makes the result cover only the clipped pieces,
				// not the old rectangle.
				com.renvonix.geometry.ExtentUV newExtent = com.renvonix.geometry.ExtentUV.EMPTY_UV;
				com.fenvovio.jgl.ForwardIterator fIter = clippers.start();
				while (fIter.hasMoreElements())
				{
					
					com.renvonix.utils.ViewClipper clipper = (com.renvonix.utils.ViewClipper) fIter.nextElement();
					com.renvonix.geometry.FigureUV clipperFigure = clipper.getClippingFigure();
					com.renvonix.geometry.TransformUV clipperTransform = clipper.getOffsetTransform();
					com.renvonix.geometry.FigureUV clippedOldFig = clipperFigure.clipFigure(oldRect);
					clippedOldFig.applyTransform(clipperTransform);
					newExtent = newExtent.union(clippedOldFig.getExtents());
				}
				return (newExtent);
			}
			return (oldExtents);
		}
		
		private com.renvonix.design.IDesign getDesignInternal(bool forceCreation)
		{
			
			// ...check for pending version first so we can force a full load if needed
			com.renvonix.repository.RepositoryVersionReference pendingVersion = getPendingVersion();
			// The pending version is used only when forceCreation is set; otherwise the stored
			// design version is used.
			com.renvonix.repository.RepositoryVersionReference currentVersion = (pendingVersion != null && forceCreation)?pendingVersion:getDesignVersion();
			
			// -- check if we have any light load problems --
			if (currentVersion != null && getWorkspace().isLightLoadCapable())
			{
				// For light-load capable workspaces, obsolete constituents make the view
				// markup-only and return null before the cached design is consulted.
				if (anyConstituentsObsolete())
				{
					setIsMarkupOnly(true);
					return null;
				}
			}
			
			// -- replace a light-loaded part by the fully loaded design once its visibility is restored --
			if (rootDesign is com.renvonix.design.light.LightPartWorkspace.LightPart)
			{
				com.renvonix.design.server.DesignWorkspace workspace = ((com.renvonix.design.light.LightPartWorkspace.LightPart) rootDesign).getWorkspace();
				if (workspace is com.renvonix.design.light.LightPartWorkspace)
				{
					com.renvonix.design.ILightPartWorkspace lightWSace = (com.renvonix.design.ILightPartWorkspace) workspace;
					// When the light workspace's load state equals 2, the full design for the
					// current version replaces the light part; a null result leaves the light part
					// in place.
					if (lightWSace.getLoadState() == 2)
					{
						com.renvonix.design.IDesign fullyLoadedDsg = getWorkspace().getDesignForVersion(currentVersion, forceCreation);
						if (fullyLoadedDsg != null)
						{
							System.Console.Out.WriteLine("   DrawingView.getDesignInternal() ... updating DrawingView rootDesign from LightPart to DesignPart");
							rootDesign = fullyLoadedDsg;
						}
					}
				}
			}
			
			// -- if necessary, find the Design object for this drawing --
			if (hasCheckedLoadedDesigns == false || forceCreation)
			{
				
				if (currentVersion != null)
					rootDesign = getWorkspace().getDesignForVersion(currentVersion, forceCreation);
				
				// A design with inclusions lacking the active configuration is discarded, which
				// makes the view markup-only just below.
				if (rootDesign != null && rootDesign.hasInclusionsWithMissingConfig(activeConfigurationID, true))
				{
					rootDesign = null;
				}
				hasCheckedLoadedDesigns = true;
			}
			setIsMarkupOnly(rootDesign == null);
			return rootDesign;
		}
		
		/// <summary>
		/// Returns the thread start plane for the hole on projectedFace. It reads the topology
		/// context's cached thread data when available, and otherwise scans the part's hole
		/// operations after loading the full workspace.
		/// </summary>
		private com.renvonix.geometry.PlaneXYZ getHoleSketchPlane(com.renvonix.topology.IFace projectedFace, com.renvonix.utils.Guid sourceMemberGuid)
		{
			
			DrawingView _this = this;
			com.renvonix.design.server.DesignWorkspace designWorkspace;
			java.lang.Integer actualActiveConfigurationID = null;
			com.renvonix.design.server.DesignPart memberPart = null;
			com.renvonix.repository.RepositoryVersionReference holeVersion = null;
			com.renvonix.design.server.DesignMember memberOfInstance = _this.findDesignMember(sourceMemberGuid);
			if (memberOfInstance != null)
			{
				com.fenvovio.jgl.Array cfg = new com.fenvovio.jgl.Array();
				memberPart = (com.renvonix.design.server.DesignPart) memberOfInstance.getPart(activeConfigurationID, cfg);
				actualActiveConfigurationID = (java.lang.Integer) cfg.at(0);
				holeVersion = memberPart.getOwner().getCurrentVersion();
			}
			else
			{
				holeVersion = getDesignVersion();
				memberPart = (com.renvonix.design.server.DesignPart) getDesign();
				actualActiveConfigurationID = activeConfigurationID;
			}
			designWorkspace = (com.renvonix.design.server.DesignWorkspace) memberPart.getOwner();
			com.renvonix.topology.server.TopologyContext topologyContext = designWorkspace.getTopologyContextForConfiguration(actualActiveConfigurationID, false);
			// test to see if hole data is missing from the topology context
			bool loadFromScratch = false;
			// Views of a design part never read the stream, so they always take the from-scratch
			// route.
			System.Runtime.InteropServices.ComTypes.IStream stream = _this.isViewOfDesignPart() ? null : _this.getHoleOpDataForVersion(holeVersion);
			if (stream != null)
			{
				// The stream is parsed only when the context has not yet read its thread data.
				if (topologyContext.getThreadDataRead() == false)
				{
					memberPart.getHoleOpDataFromStream(stream, actualActiveConfigurationID);
				}
				java.lang.Integer _holes = (java.lang.Integer) topologyContext.getNoOfHoleFaces().get(actualActiveConfigurationID);
				// A negative hole-face count for the configuration forces the from-scratch route;
				// a null or non-negative count keeps the cached tables.
				if (_holes != null && _holes.intValue() < 0)
				{
					loadFromScratch = true;
				}
			}
			else
			{
				loadFromScratch = true;
			}
			if (!loadFromScratch)
			{
				
				java.lang.Integer projectedFaceStateID = new java.lang.Integer(projectedFace.getStateID(false));
				int stateIndex = topologyContext.getStateIDs().indexOf(projectedFaceStateID);
				if (stateIndex < 0)
				{
					return null;
				}
				com.renvonix.topology.ISolidBody sourceBody = _this.getSourceViewDesignSolidBody(getRootReferenceViewLocal(), sourceMemberGuid);
				com.fenvovio.jgl.Pair stateIDConfigID = new com.fenvovio.jgl.Pair(projectedFaceStateID, actualActiveConfigurationID);
				// The face-index list for the (state ID, configuration) pair is searched for the
				// source face's index, and that position selects the original state ID from the
				// parallel list.
				com.fenvovio.jgl.Sequence localFaceIndices = (com.fenvovio.jgl.Sequence) topologyContext.getFaceIndices().get(stateIDConfigID);
				java.lang.Integer sourceFaceIndex = new java.lang.Integer(topologyContext.findTopologyIndex(projectedFace, sourceBody));
				int faceIndexIndex = localFaceIndices.indexOf(sourceFaceIndex);
				if (faceIndexIndex < 0)
				{
					return null;
				}
				com.fenvovio.jgl.Sequence originalStateIDs = (com.fenvovio.jgl.Sequence) topologyContext.getOriginalStateIDs().get(stateIDConfigID);
				java.lang.Integer originalStateID = (java.lang.Integer) originalStateIDs.at(faceIndexIndex);
				// The projected face's own state ID must also appear among the original state IDs;
				// otherwise there is no plane.
				if (originalStateIDs.indexOf(projectedFaceStateID) < 0)
				{
					return null;
				}
				stateIndex = topologyContext.getStateIDs().indexOf(originalStateID);
				if (stateIndex < 0)
				{
					return null;
				}
				// The plane is element 2 of the thread-data entry at the original state's position
				// in the state ID list.
				return (com.renvonix.geometry.PlaneXYZ) ((com.fenvovio.jgl.Array) topologyContext.getThreadDatas().at(stateIndex)).at(2);
			}
			else
			{
				// load from scratch
				com.renvonix.design.IDesignSession destroySession = getWorkspace().getDesignSessionForVersion(holeVersion, true);
                // The full workspace of the hole version is loaded so that the part's
                // face-operation pairs are available.
                destroySession.loadFullWorkspace();
				com.renvonix.design.server.FaceOperationAssociator holeMajorFaceOperationPairsOfInstance = memberPart.getFaceOperationPairs(java.lang.Class.FromType(typeof(com.renvonix.design.IHoleOperation)), actualActiveConfigurationID);
				
				com.fenvovio.jgl.ForwardIterator iter = holeMajorFaceOperationPairsOfInstance.start();
				
				while (!iter.atEnd())
				{
					com.fenvovio.jgl.Pair faceOperationPair = (com.fenvovio.jgl.Pair) iter.nextElement();
					com.renvonix.topology.IFace sourceFace = com.renvonix.design.server.FaceOperationAssociator.getFace(faceOperationPair);
					com.renvonix.design.ops.HoleOperation holeOp = (com.renvonix.design.ops.HoleOperation) com.renvonix.design.server.FaceOperationAssociator.getOperation(faceOperationPair);
					// In a flat sheet-metal view, a projected face with state ID 0 is replaced by
					// the equivalent design face; the replacement then holds for the rest of the
					// loop.
					if (isFlatViewOfSheetMetalPart() && projectedFace != null && projectedFace.getStateID() == 0)
					{
						// Need to find equivalent face in design which is compatible for hole operation threadStartPlane.
						projectedFace = getHoleMajorFaceOperationPairs().getValidFace(projectedFace, memberOfInstance);
					}
					// The first hole operation whose face equals projectedFace, or any valid face
					// when projectedFace is null, supplies the plane; with no match the result is
					// null.
					if (projectedFace != null && !sourceFace.Equals(projectedFace))
					{
						continue;
					}
					if (isValidTopology(memberOfInstance, sourceFace) == false)
					{
						continue;
					}
					return holeOp.getThreadStartPlane();
				}
				return (null);
			}
		}
		
		/// <summary> Returns the current design member with the same guid as the given one.</summary>
		/// <param name="designMember">the design member being updated.
		/// If the design is not an assembly, what's passed in is returned.
		/// </param>
		public virtual DesignMember getDesignMemberUpdated(DesignMember designMember)
		{
			
			return getDesignMemberUpdated(designMember, false);
		}
		
		/// <summary>
		/// In an assembly, the member with the same guid is fetched, including suppressed
		/// inclusions only when asked, and narrowed; the result may be null. For a part or a null
		/// argument, the argument is returned unchanged.
		/// </summary>
		public virtual DesignMember getDesignMemberUpdated(DesignMember designMember, bool includeSuppressedInclusions)
		{
			
			com.renvonix.design.IDesign design = getDesign();
			if (designMember != null && design is com.renvonix.design.IDesignAssembly)
			{
				com.renvonix.design.IDesignMember testMember = ((com.renvonix.design.IDesignAssembly) design).getMemberByGuid(designMember.getGuid(), includeSuppressedInclusions);
				designMember = (DesignMember) com.renvonix.net.Orb.getSingleton().narrow(testMember);
			}
			return designMember;
		}
		
		[com.ms.vjsharp.cor.JavaFlags(0x4)]
		public virtual com.fenvovio.jgl.HashMap getInstancePropertyAdapterMap()
		{
			if (instancePropertyAdapterMap != null)
			{
				return instancePropertyAdapterMap;
			}
			instancePropertyAdapterMap = new com.fenvovio.jgl.HashMap();
			com.renvonix.design.IDesign design = getDesign();
			if (design is DesignPart)
				return instancePropertyAdapterMap;
			if (design is DesignAssembly)
			{
				DesignAssembly designAssembly = (DesignAssembly) design;
				com.fenvovio.jgl.ForwardIterator it = instancePropertyAdapters.start();
				while (it.hasMoreElements())
				{
					DesignInstancePropertyAdapter dipa = (DesignInstancePropertyAdapter) it.nextElement();
					com.renvonix.design.IMember actualMember = dipa.getMember(designAssembly);
					if (actualMember != null)
						getInstancePropertyAdapterMap().add(actualMember.getGuid(), dipa);
				}
				updateDesignInstancePropertyAdapters(designAssembly);
			}
			return instancePropertyAdapterMap;
		}
		
		/// <summary>
		/// Rebuilds the view's assembly structure for its configuration, which the hatching walks,
		/// and keeps as the view's stored adapters only those whose member is still in the
		/// assembly (the ones the adapter map holds).
		/// </summary>
		public virtual void updateDesignInstancePropertyAdapters(DesignAssembly designAssembly)
		{
			assemblyHelper = new AssemblyHelper(designAssembly, new java.lang.Integer(getActiveConfigurationID()), false, false);
			assemblyHelper.initializeStructure(true, true);
			com.fenvovio.jgl.Array adapters = new com.fenvovio.jgl.Array();
			// When called from getInstancePropertyAdapterMap, the map already exists, so this
			// reads it; adapters whose member did not resolve are absent and drop out of the
			// stored list.
			for (java.util.Enumeration e = getInstancePropertyAdapterMap().elements(); e.hasMoreElements(); )
			{
				adapters.add(e.nextElement());
			}
			instancePropertyAdapters = adapters;
		}

		[com.ms.vjsharp.cor.JavaFlags(0x4)]
		public virtual AssemblyHelper getAssemlbyHelper()
		{
			return assemblyHelper;
		}
		
		/// <summary>
		/// Finds the tapped face for the edge, builds internal thread figures with the workspace's
		/// start and empty angles, and returns the first key of the result map, or null when there
		/// is no face or no figure.
		/// </summary>
		private TappedFigureUV getInternalThreadFigureForEdge(com.renvonix.topology.IEdge edgeTarget, com.renvonix.topology.IFace faceTarget, com.renvonix.utils.Guid sourceMemberGuid, bool addThreadsToView)
		{
			
			DrawingView _this = this;
			ThreadRepresentationOptions threadOptions = getWorkspace().getThreadRepresentationOptions();
			com.renvonix.topology.IFace faceToUse = _this.findTappedFaceForEdge(edgeTarget, faceTarget, sourceMemberGuid);
			if (faceToUse == null)
			{
				return null;
			}
			com.fenvovio.jgl.HashMap internalThreadFigures = _this.createInternalThreadsForMember(_this.findDesignMember(sourceMemberGuid), faceToUse, com.renvonix.geometry.AngleUV.fromDegrees(threadOptions.internalStartAngle), com.renvonix.geometry.AngleUV.fromDegrees(threadOptions.internalEmptyAngle), addThreadsToView);
			return internalThreadFigures.isEmpty() ? null : (TappedFigureUV) internalThreadFigures.begin().key();
		}
		
		private com.fenvovio.jgl.Sequence getExternalThreadCallouts()
		{
			
			com.fenvovio.jgl.Sequence externalThreadCallouts = new com.fenvovio.jgl.Array();
			com.fenvovio.jgl.ForwardIterator iter = getAnnotationHolders().start();
			while (!iter.atEnd())
			{
				com.renvonix.engineering.server.AnnotationHolder calloutHolder = (com.renvonix.engineering.server.AnnotationHolder) iter.nextElement();
				if (calloutHolder.getAnnotation() is ExternalThreadCallout)
				{
					externalThreadCallouts.add(calloutHolder);
				}
			}
			
			return (externalThreadCallouts);
		}
		
		/// <summary>
		/// Always returns a sequence, empty when no threaded face is found, since the null from
		/// findThreadedFacesForEdge is folded into the empty case.
		/// </summary>
		private com.fenvovio.jgl.Sequence getExternalThreadFigureForEdge(com.renvonix.topology.IEdge edgeTarget, com.renvonix.topology.IFace faceTarget, com.renvonix.utils.Guid sourceMemberGuid)
		{
			
			DrawingView _this = this;
			com.fenvovio.jgl.Sequence returnValue = new com.fenvovio.jgl.Array();
			ThreadRepresentationOptions threadOptions = getWorkspace().getThreadRepresentationOptions();
			com.fenvovio.jgl.Sequence facesHavingThreads = _this.findThreadedFacesForEdge(edgeTarget, faceTarget, sourceMemberGuid, true);
			if (facesHavingThreads == null || facesHavingThreads.isEmpty())
			{
				return returnValue;
			}
			com.fenvovio.jgl.HashMap externalThreadFigures = _this.createExternalThreadsForMember(_this.findDesignMember(sourceMemberGuid), facesHavingThreads, com.renvonix.geometry.AngleUV.fromDegrees(threadOptions.externalStartAngle), com.renvonix.geometry.AngleUV.fromDegrees(threadOptions.externalEmptyAngle), threadOptions.externalRunoutVisible, false, true);
			com.fenvovio.jgl.HashMapIterator hashIter = externalThreadFigures.begin();
			while (!hashIter.atEnd())
			{
				// Each map key is a pair whose first element is the thread figure; the values are
				// not used here.
				com.fenvovio.jgl.Pair entry = (com.fenvovio.jgl.Pair) hashIter.key();
				ThreadFigureUV threadFigure = (ThreadFigureUV) entry.first;
				returnValue.add(threadFigure);
				hashIter.advance();
			}

			return returnValue;
		}
		/// <summary>Calculate translation and rotation of 'faceFromDesign' to current machine state.
		/// This is useful for finding thread major diameter and its axis locations for the folded case.
		/// </summary>
		private com.renvonix.geometry.TransformXYZ getFlattenedFaceTransform(com.renvonix.topology.IFace faceFromDesign)
		{
			
			try
			{
				if (isFlatViewOfSheetMetalPart())
				{
					// We need to find corresponding face in this view session.
					string _tag = faceFromDesign.getFullAutograph();
					com.fenvovio.jgl.Sequence _bodies = getProjectionBodies();
					if (_bodies != null)
					{
						com.fenvovio.jgl.ForwardIterator _iter_0 = _bodies.start();
						while (_iter_0.hasMoreElements())
						{
							com.renvonix.topology.ISolidBody _body = (com.renvonix.topology.ISolidBody) _iter_0.nextElement();
							com.fenvovio.jgl.Sequence _faces = _body.getFaces(false, false);
							com.fenvovio.jgl.ForwardIterator _iter_1 = _faces.start();
							while (_iter_1.hasMoreElements())
							{
								com.renvonix.topology.IFace _face = (com.renvonix.topology.IFace) _iter_1.nextElement();
								if (com.ms.vjsharp.lang.StringImpl.equals(_tag, _face.getFullAutograph()))
								{
									com.renvonix.geometry.AxisXYZ _designAxis = faceFromDesign.getAxis();
									com.renvonix.geometry.AxisXYZ _stateAxis = _face.getAxis();
									
									com.renvonix.geometry.ExtentXYZ _ext = faceFromDesign.getExtents();
									// Each axis is re-anchored at its face's extent centroid, so
									// the translation compares face centres rather than arbitrary
									// axis origins.
									_designAxis = new com.renvonix.geometry.AxisXYZ(_ext.getCentroid(), _designAxis.direction);
									
									_ext = _face.getExtents();
									_stateAxis = new com.renvonix.geometry.AxisXYZ(_ext.getCentroid(), _stateAxis.direction);
									bool isAxisParallel = _designAxis.isParallel(_stateAxis);
									com.renvonix.geometry.TransformXYZ tTx = com.renvonix.geometry.TransformXYZ.newTranslation(_stateAxis.origin.subtract(_designAxis.origin));
									if (isAxisParallel)
									{
										return tTx;
									}
									
									// create rotation and merge - rotation for each hole major-dia axis
									// mapping design state to current machine state.
									com.renvonix.geometry.TransformXYZ tRTx = com.renvonix.geometry.TransformXYZ.newRotationAboutAxis(_designAxis.direction.findAngle(_stateAxis.direction), new com.renvonix.geometry.AxisXYZ(_stateAxis.origin, _designAxis.direction.crossProduct(_stateAxis.direction)));
									return tTx.multiply(tRTx);
								}
							}
						}
					}
				}
			}
			catch (System.Exception e)
			{
				// Any exception is wrapped and dropped, and the method falls through to the
				// identity transform.
				java.lang.Throwable _e = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e);
			}
			return com.renvonix.geometry.TransformXYZ.IDENTITY_TRANSFORM;
		}
	}
}
