namespace com.renvonix.drawing.server
{
	
	public abstract partial class DrawingView : SheetInhabitant, IDrawingView, com.renvonix.geometry.IPlaneProducerXYZ
	{
		
		/// <summary> Collects the design members of the part instances that are hidden in this view </summary>
		public com.fenvovio.jgl.Sequence getHiddenMembers()
		{
			// Only part instances whose adapter says hidden are collected; the design is cast to
			// an assembly, so this assumes an assembly design whenever a hidden part adapter
			// exists.
			com.fenvovio.jgl.Sequence hiddenMembers = new com.fenvovio.jgl.Array();
			for (com.fenvovio.jgl.ForwardIterator it = getInstancePropertyAdapterMap().start(); it.hasMoreElements(); )
			{
				com.fenvovio.jgl.Pair item = (com.fenvovio.jgl.Pair)it.nextElement();
				DesignInstancePropertyAdapter adapter = (DesignInstancePropertyAdapter) item.second;
				if (adapter is PartInstancePropertyAdapter && !adapter.getIsVisible())
				{
					com.renvonix.design.IDesignMember member = ((com.renvonix.design.server.DesignAssembly) getDesign()).getMemberByGuid((com.renvonix.utils.Guid) item.first);
					hiddenMembers.add(member);
				}
			}
			return hiddenMembers;
		}
		
		/*
		* This override will eventually need to check for part edges
		*/
		public virtual bool isValidTopology(com.renvonix.design.server.DesignMember member, com.renvonix.topology.ITopologyObject topology)
		{
			// A member with no adapter in this view counts as visible; a null member is always
			// valid if the topology is not null.
			if (topology == null)
				return false;
			DesignInstancePropertyAdapter designInstancePropertyAdapter = null;
			if (member != null)
			{
				designInstancePropertyAdapter = (DesignInstancePropertyAdapter) this.getInstancePropertyAdapterMap().get(member.getGuid());
			}
			return (designInstancePropertyAdapter == null || designInstancePropertyAdapter.getIsVisible());
		}
		
		/// <summary>  Loads the design, unless the Source has changed while projection data is still held; then returns null </summary>
		/// <returns> Design </returns>
		public com.renvonix.design.IDesign loadDesignConditionally()
		{
			// While the source has changed and projection data is still held, null is returned so
			// the caller keeps the existing projection; the changed flag is cleared only once a
			// load actually happens.
			if (hasSourceChanged())
			{
				if (!hasDesignProjectionData())
				{
					setSourceChanged(false);
					return loadDesign();
				}
				return null;
			}
			return loadDesign();
		}
		
		public override void  replaceVersion(com.renvonix.repository.RepositoryVersionReference parentVersion, com.renvonix.repository.RepositoryVersionReference oldVersion, com.renvonix.repository.RepositoryVersionReference newVersion, bool isDefaultUpdate)
		{
			base.replaceVersion(parentVersion, oldVersion, newVersion, isDefaultUpdate);
			// Without a parent version the base update is all that happens.
			if (parentVersion == null)
			{
				return ;
			}
			
			// Update this reference to the newest version of its constituent if there is a change
			if (!oldVersion.equals(newVersion, false))
			{
				this.onVersionChangeInternal(parentVersion, oldVersion, newVersion, isDefaultUpdate);
			}
		}
		
		public override void  onConstituentChanged(com.renvonix.repository.RepositoryVersionReference parentVersion, com.renvonix.repository.RepositoryVersionReference childVersion, bool isDefaultUpdate)
		{
			// A constituent change reuses the version-change path with the same reference as both
			// old and new version.
			this.onVersionChangeInternal(parentVersion, childVersion, childVersion, isDefaultUpdate);
		}
		
		public virtual void  removeHatch()
		{
		}
		
		public void  reProjectDesignDimensions(bool addOnlyNewDimensions)
		{
			if (!showAsFlatPattern())
			{
				// The flag is set before the dimension setup, which is told to build, so passing
				// true keeps already built dimensions and adds only new ones.
				this.hasBuiltDimensions = addOnlyNewDimensions;
				this.setupDimensionsUsingGuids(true);
				updateDimensionExtents();
			}
		}
		
		/// <summary> Reset the Design projections </summary>
		/// <summary> there are no resources associated with the projection or previous projection data that need to be released. </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public void  resetDesignProjectionData()
		{
			// The segment adapters are kept but lose their segments, so they can be rebound by the
			// next projection.
			projectedEdges = null;
			projectedVertices = null;
			//The Delay delete flag is no longer required if we have deleted the 
			//projection data.
			projectionDataPendingDelete = false;
			assemblyExplodedViewAdapter = null;
			hasProjectedLatestDesign = false;
			if (getEdgeSegmentPropertyAdaptersHashMap() != null)
			{
				java.util.Enumeration it = getEdgeSegmentPropertyAdaptersHashMap().elements();
				while (it.hasMoreElements())
				{
					ProjectedSegmentPropertyAdapter p = (ProjectedSegmentPropertyAdapter) it.nextElement();
					p.setSegment(null);
				}
			}
			flatPatternBody = null;
			if (supportsHatch())
			{
				removeHatch();
			}
		}
		
		public void  setEdgeExtents(com.renvonix.geometry.ExtentUV edgeExtents)
		{
			this.setTightExtents(edgeExtents);
		}
		
		public virtual void  setOverrideFlags(int overrideFlags)
		{
			// Flags are OR-ed in; this never clears a flag already set.
			this.overrideFlags |= overrideFlags;
		}
		
		/// <seealso cref="com.renvonix.drawing.server.ISheetInhabitant.setupExtents()">
		/// </seealso>
		public override void  setupExtents()
		{
			setupExtents(true);
		}
		
		public override void  setupExtents(bool calculateEdgeExtents)
		{
			updateEdgeExtents(calculateEdgeExtents);
			updateBlockDefinitionExtents();
		}
		
		/// <summary>  whether the drawing view implementation provides hatch and supports showing and hiding of the hatch. </summary>
		/// <returns> boolean </returns>
		public virtual bool supportsHatch()
		{
			return false;
		}
		
		/// <summary>
		/// The extents of the projected edges' segments in view space, kept unscaled as
		/// tempEdgeExtents; scaleEdgeExtents then scales them and places them on the sheet.
		/// </summary>
		public virtual com.renvonix.geometry.ExtentUV calculateEdgeExtents()
		{
			com.renvonix.geometry.ExtentUV extents = com.renvonix.geometry.ExtentUV.EMPTY_UV;
			for (com.fenvovio.jgl.ForwardIterator edges = getProjectedEdges().start(); !edges.atEnd(); )
			{
				com.fenvovio.jgl.Sequence segments = ((ProjectedEdge)edges.nextElement()).getSegments();
				for (com.fenvovio.jgl.ForwardIterator it = (segments == null) ? null : segments.start(); it != null && !it.atEnd(); )
				{
					com.renvonix.geometry.FigureUV figure = ((ProjectedSegment)it.nextElement()).getFigure();
					if (figure != null)
					{
						extents = extents.union(figure.getExtents());
					}
				}
			}
			tempEdgeExtents = extents;
			return scaleEdgeExtents();
		}

		/// <summary> Force a recalculation of the View Extents </summary>
		public void  updateEdgeExtents()
		{
			updateEdgeExtents(true);
		}
		
		public void  updateEdgeExtents(bool calculateEdgeExtents)
		{
			com.renvonix.geometry.ExtentUV edgeExtents = com.renvonix.geometry.ExtentUV.EMPTY_UV;
			if (calculateEdgeExtents)
			{
				edgeExtents = this.calculateEdgeExtents();
			}
			else
			{
				// Without recalculation the stored temporary extents are scaled by the design-unit
				// scale and then moved to the projected world origin, in that order, so the offset
				// is not scaled.
				edgeExtents = scaleEdgeExtents();
			}
			setEdgeExtents(edgeExtents);
			// Clipped extents depend on the edge extents, so they are dropped to be rebuilt.
			clippedExtents = null;
		}
		
		public virtual com.renvonix.geometry.ExtentUV scaleEdgeExtents()
		{
			com.renvonix.geometry.ExtentUV edgeExtents = com.renvonix.geometry.ExtentUV.EMPTY_UV;
			edgeExtents = tempEdgeExtents.scale(getDesignUnitAdjustedScale());
			edgeExtents = edgeExtents.offset(this.getProjectedWorldOrigin());
			return edgeExtents;
		}
		
		public void  updateDecoratorPrimitives(bool recreateFigures)
		{
			com.fenvovio.jgl.Sequence decorators = getBlockDefinitionLocal().getDecoratorPrimitivesLocal();
			com.fenvovio.jgl.Sequence clipperSet = getBoundaryClipperSet();
			//Fixed for JIRA Bug 882; this ensure cached DecoratorPrimitives will scale properly when the sheet scale is changed via undo
			double documentScale = 1.0 / getDesignUnitAdjustedScale();
			
			com.fenvovio.jgl.ForwardIterator it = decorators.start();
			while (it.hasMoreElements())
			{
				com.renvonix.engineering.server.DecoratorPrimitive dp = (com.renvonix.engineering.server.DecoratorPrimitive)it.nextElement();
				
				dp.setClipperSet(clipperSet);
				
				//the DecoratorPrimitives store the figures in part space, so this is the scale factor we need to apply to them since that
				//space is shared with the projection document space (which is the same as assembly space).
				com.renvonix.geometry.FigureUV myFigure = dp.getFigure();
				// The clipper set is refreshed on every decorator, but only decorator figures are
				// rescaled and only when recreateFigures is set.
				if (recreateFigures && myFigure is com.renvonix.geometry.IDecoratorFigure)
				{
					com.renvonix.geometry.IDecoratorFigure df = (com.renvonix.geometry.IDecoratorFigure) myFigure;
					df.setPaperSpaceScale(documentScale);
				}
			}
		}
		
		public virtual void  updateDesignProjectionData(bool reProjectDesignDimensions, bool resetPreviousDesignProjectionData, bool projectView)
		{
			updateDesignProjectionData(reProjectDesignDimensions, resetPreviousDesignProjectionData, false, projectView);
		}
		
		public virtual void  updateDesignProjectionData(bool reProjectDesignDimensions, bool resetPreviousDesignProjectionData, bool onlyUpdateDecorators, bool projectView)
		{
			updateDesignProjectionData(reProjectDesignDimensions, resetPreviousDesignProjectionData, true, onlyUpdateDecorators, projectView, getWorkspace().getEngineeringSession().getBusyBodyContext());
		}
		
		public virtual void  updateDesignProjectionData(bool reProjectDesignDimensions, bool resetPreviousDesignProjectionData, bool updateBlockDefinitionExtents, bool onlyUpdateDecorators, bool projectView, com.renvonix.utils.IBusyBodyContextObject busyBodyContextObject)
		{
			// The reset happens before the configuration is switched and before any projection, so
			// hasDesignProjectionData is false and a full projection follows.
			if (resetPreviousDesignProjectionData)
			{
				resetDesignProjectionData();
			}
			
			// When only decorators are updated, no center marks, lines, bend centers, callouts or
			// cosmetic threads are created.
			bool createCenterMarks = (!onlyUpdateDecorators)?canBuildCenterMarks():false;
			bool createCenterLines = (!onlyUpdateDecorators)?canBuildCenterLines():false;
			bool createBendCenters = (!onlyUpdateDecorators)?canBuildBendCenters():false;
			
			bool createHoleCallouts = (!onlyUpdateDecorators)?canBuildHoleAnnotations():false;
			bool createExternalThreadCallouts = (!onlyUpdateDecorators)?canBuildExternalThreadCallouts():false;
			
			bool createCosmeticThreads = (!onlyUpdateDecorators)?canBuildCosmeticThreads():false;
			
			updateDesignProjectionData(reProjectDesignDimensions, resetPreviousDesignProjectionData, updateBlockDefinitionExtents, createCenterMarks, createCenterLines, createBendCenters, createHoleCallouts, createExternalThreadCallouts, createCosmeticThreads, canBuildExplodedViewAuxData(), getWorkspace().getDefaultProjectDesignDimensions(), aro, arp, projectView, busyBodyContextObject);
		}
		
		public virtual void  updateDesignProjectionData(bool reProjectDesignDimensions, bool resetPreviousDesignProjectionData, bool createCenterMarks, bool createCenterLines, bool createBendCenters, bool createHoleCallouts, bool createExternalThreadCallouts, bool createCosmeticThreads, bool showExplodedViewAuxData, bool projectDesignDimensions, bool showHiddenLines, bool showTangentEdges, bool projectView)
		{
			DrawingSession se = (DrawingSession) getWorkspace().getEngineeringSession();
			com.renvonix.utils.IBusyBodyContextObject busyBodyContextObject = null;
			busyBodyContextObject = se.getBusyBodyContext();
			updateDesignProjectionData(reProjectDesignDimensions, resetPreviousDesignProjectionData, true, createCenterMarks, createCenterLines, createBendCenters, createHoleCallouts, createExternalThreadCallouts, createCosmeticThreads, showExplodedViewAuxData, projectDesignDimensions, showHiddenLines, showTangentEdges, projectView, busyBodyContextObject);
		}
		
		public virtual void  updateDesignProjectionData(bool reProjectDesignDimensions, bool resetPreviousDesignProjectionData, bool updateBlockDefinitionExtents, bool createCenterMarks, bool createCenterLines, bool createBendCenters, bool createHoleCallouts, bool createExternalThreadCallouts, bool createCosmeticThreads, bool showExplodedViewAuxData, bool projectDesignDimensions, bool showHiddenLines, bool showTangentEdges, bool projectView, com.renvonix.utils.IBusyBodyContextObject busyBodyContextObject)
		{
			// The design may be null when the source changed while old projection data is still
			// held; that path keeps the old projection and only refreshes dimensions and
			// decorators below.
			com.renvonix.design.server.Design d = (com.renvonix.design.server.Design) com.renvonix.net.Orb.getSingleton().narrow(loadDesignConditionally());
			//Set the specified active config
			java.lang.Integer currentID = setViewActiveConfiguration(this.activeConfigurationID);
			haveOverridenFHLRequest = false;
			
			// Everything after the configuration switch sits in the try so the finally always
			// restores the configuration that was active before this call, even when projection
			// throws.
			try
			{
				
				// Projection only runs when no projection data is held; callers that need a fresh
				// projection must pass resetPreviousDesignProjectionData or reset the data first.
				if (!hasDesignProjectionData())
				{
					loadBodiesForView(null, false, false);
					// A pending delete is honoured after the bodies are loaded, so stale edges and
					// vertices are dropped before the new projection replaces them.
					if (projectionDataPendingDelete)
					{
						resetDesignProjectionData();
					}
					// With no design the view still gets empty edge and vertex arrays rather than
					// null, so later readers can iterate them.
					if (d == null)
					{
						setProjectedEdges(new com.fenvovio.jgl.Array());
						setProjectedVertices(new com.fenvovio.jgl.Array());
					}
					else
					{
						DesignProjectionData dpd = null;
						// An assembly whose configurations have inter-design relations is always
						// projected here, even when the caller did not ask for it;
						// haveOverridenFHLRequest records that the request was overridden.
						if (!projectView && d is com.renvonix.design.IDesignAssembly)
						{
							com.renvonix.design.IDesignAssembly da = (com.renvonix.design.IDesignAssembly) d;
							if (da.hasMultipleConfigsWithInterDesignRelations())
							{
								projectView = true;
								haveOverridenFHLRequest = true;
							}
						}
						
						//Only blank hidden members before the projection so that we can compete with the design.
						dpd = doDesignProjection(getHiddenMembers(), false, projectView, busyBodyContextObject);
						// The projected flags follow projectView after any override above, not the
						// value the caller passed.
						setIsProjected(projectView);
						setIsViewReprojectedWithPHL(projectView);
						setDefaultUpdateChosen(false);
						
						//This should be tied together after we have finished projecting the design Data.
						setHasProjectedLatestDesign(true);
						
						//Reset any flag for OutOfsync References.
						setHasObsoleteConstituentRvr(false);
						
						// Decorators, callouts, hatch and leaders are built only when projection
						// returned data; a null result leaves the edges and vertices unset.
						if (dpd != null)
						{
							projectionContext = dpd.projectionContext;
							setProjectedEdges(dpd.edges);
							setProjectedVertices(dpd.vertices);
							// Center marks and lines are built before threads, callouts and hatch,
							// and the update calls below run last so they see every decorator just
							// created.
							if (createCenterMarks || createCenterLines)
							{
								createCenterMarksandLines(true, createCenterMarks, createCenterLines);
							}
							if (createBendCenters)
							{
								this.createBendCenters(createBendCenters);
							}
							if (createCosmeticThreads)
							{
								createInternalThreads();
								createExternalThreads();
							}
							if (createHoleCallouts)
							{
								createHoleAnnotations(null);
							}
							if (createExternalThreadCallouts)
							{
								this.createExternalThreadCallouts(null);
							}
							
							createExplodedViewAuxiliaryData(showExplodedViewAuxData);
							
							if (supportsHatch())
							{
								createHatch();
							}
							
							updateHoleAnnotations(null, false, true);
							updateExternalThreadCallouts(false);
							updateAnnotationLeaders();
							updateSegmentPropertyAdapters();
							
							//There has to be some garbage collection. We cannot afford to retain the parts in memory.
							d.clearProjection(this);
							// The projection context is only valid while the design holds this
							// view's projection, so it is cleared right after clearProjection.
							projectionContext = null;
						}
					}
				}
				if (d != null)
				{
					// Dimensions are never reprojected for a flat pattern view.
					if (reProjectDesignDimensions && !showAsFlatPattern())
					{
						// When dimensions are not projected, hasBuiltDimensions is forced true so
						// they are not rebuilt later.
						hasBuiltDimensions = (hasBuiltDimensions || !projectDesignDimensions);
						// Dimensions are set up from scratch only when text points from older
						// versions are not being matched.
						setupDimensionsUsingGuids(projectDesignDimensions && !hasDimensionTextPointsFromOlderVersions);
					}
				}
				// Decorator figures are rescaled on every call, including when no projection ran,
				// so a changed sheet scale reaches cached figures.
				updateDecoratorPrimitives(true);
				if (updateBlockDefinitionExtents)
				{
					this.updateBlockDefinitionExtents();
				}
			}
			finally
			{
				//Restore the original active config
				setViewActiveConfiguration(currentID);
			}
		}
		
		/// <param name="newConfigurationId">
		/// </param>
		/// <returns> the previous active configurationId </returns>
		public virtual java.lang.Integer setViewActiveConfiguration(java.lang.Integer newConfigurationId)
		{
			com.renvonix.design.server.Design d = (com.renvonix.design.server.Design) getDesign();
			if (d != null)
			{
				java.lang.Integer oldConfigurationId = d.getActiveConfiguration().getId();
				// The configuration is switched only when a new id is given and it differs; a null
				// id leaves the design as it is but the current id is still returned for the
				// restore.
				if (newConfigurationId != null && !newConfigurationId.Equals(oldConfigurationId))
				{
					System.Console.Out.WriteLine("changing active configuration from " + oldConfigurationId.intValue() + " to " + newConfigurationId.intValue());
					d.setActiveConfiguration((com.renvonix.design.server.DesignConfiguration) d.getConfigurationById(newConfigurationId), true, null, true);
				}
				return oldConfigurationId;
			}
			// Null here means there was no design, and passing it back later changes nothing.
			return null;
		}
		
		public virtual void  setHasBuiltCenterLines(bool hasBuiltCenterLines)
		{
			this.hasBuiltCenterLines = hasBuiltCenterLines;
		}
		
		public virtual void  setHasBuiltCenterMarks(bool hasBuiltCenterMarks)
		{
			this.hasBuiltCenterMarks = hasBuiltCenterMarks;
		}
		
		public virtual void  setHasBuiltBendCenters(bool hasBuiltBendCenters)
		{
			this.hasBuiltBendCenters = hasBuiltBendCenters;
		}
		
		public virtual void  setHasBuiltCosmeticThreads(bool hasBuiltCosmeticThreads)
		{
			this.hasBuiltCosmeticThreads = hasBuiltCosmeticThreads;
		}
		
		private void  adjustDimensionPool()
		{
			// Runs once: the flag is cleared before matching, and every text point a dimension
			// adapter matches is removed so it cannot be matched twice.
			if (hasDimensionTextPointsFromOlderVersions)
			{
				com.fenvovio.jgl.HashMap halhm = getDesignDimensionPool();
				hasDimensionTextPointsFromOlderVersions = false;
				if (halhm != null)
				{
					for (com.fenvovio.jgl.ForwardIterator iterator = halhm.start(); iterator.hasMoreElements(); )
					{
						com.fenvovio.jgl.Pair item = (com.fenvovio.jgl.Pair)iterator.nextElement();
						DrawingDimensionAdapter ddap = (DrawingDimensionAdapter) item.second;
						com.renvonix.geometry.PointUV textPoint = ddap.matchTextPoint(this, originalTextPoints);
						if (textPoint != null)
						{
							originalTextPoints.remove(textPoint);
						}
					}
				}
			}
		}
		
		private void  cleanBendCenterDecoratorPrimitives()
		{
			com.renvonix.engineering.server.BlockDefinition mySourceDefinition = getBlockDefinitionLocal();
			com.fenvovio.jgl.Sequence decorators = mySourceDefinition.getDecoratorPrimitivesLocal();
			for (com.fenvovio.jgl.ForwardIterator it = decorators.start(); it.hasMoreElements(); )
			{
				com.renvonix.engineering.server.DecoratorPrimitive dp = (com.renvonix.engineering.server.DecoratorPrimitive)it.nextElement();
				if (dp.isBendCenter())
				{
					mySourceDefinition.removeDecoratorPrimitive(dp);
				}
			}
		}
		
		private void  cleanCenterMarksAndLines()
		{
			com.renvonix.engineering.server.BlockDefinition mySourceDefinition = getBlockDefinitionLocal();
			com.fenvovio.jgl.Sequence decorators = mySourceDefinition.getDecoratorPrimitivesLocal();
			for (com.fenvovio.jgl.ForwardIterator it = decorators.start(); it.hasMoreElements(); )
			{
				com.renvonix.engineering.server.DecoratorPrimitive dp = (com.renvonix.engineering.server.DecoratorPrimitive)it.nextElement();
				if (dp.isCenterFigure())
				{
					mySourceDefinition.removeDecoratorPrimitive(dp);
				}
			}
		}
		
		private void  cleanInternalThreads()
		{
			com.renvonix.engineering.server.BlockDefinition mySourceDefinition = getBlockDefinitionLocal();
			com.fenvovio.jgl.Sequence decorators = mySourceDefinition.getDecoratorPrimitivesLocal();
			for (com.fenvovio.jgl.ForwardIterator it = decorators.start(); it.hasMoreElements(); )
			{
				com.renvonix.engineering.server.DecoratorPrimitive dp = (com.renvonix.engineering.server.DecoratorPrimitive)it.nextElement();
				if (dp.isInternalThread())
				{
					mySourceDefinition.removeDecoratorPrimitive(dp);
				}
			}
		}
		
		private void  cleanExternalThreads()
		{
			com.renvonix.engineering.server.BlockDefinition mySourceDefinition = getBlockDefinitionLocal();
			com.fenvovio.jgl.Sequence decorators = mySourceDefinition.getDecoratorPrimitivesLocal();
			for (com.fenvovio.jgl.ForwardIterator it = decorators.start(); it.hasMoreElements(); )
			{
				com.renvonix.engineering.server.DecoratorPrimitive dp = (com.renvonix.engineering.server.DecoratorPrimitive)it.nextElement();
				if (dp.isExternalThread())
				{
					mySourceDefinition.removeDecoratorPrimitive(dp);
				}
			}
		}
		
		private void  clearDimensions()
		{
			com.renvonix.engineering.server.BlockDefinition mySourceDefinition = getBlockDefinitionLocal();
			// Each dimension is removed from the block definition with false as the second
			// argument before the drawing clears the view's dimensions.
			for (com.fenvovio.jgl.ForwardIterator it = mySourceDefinition.getDimensions().start(); it.hasMoreElements(); )
			{
				com.renvonix.engineering.server.BlockDimension iterationCopy = (com.renvonix.engineering.server.BlockDimension)it.nextElement();
				mySourceDefinition.removeDimension(iterationCopy, false);
			}
			getWorkspace().getOwnedDrawingLocal().clearDimensionsFromView(this);
			hasBuiltDimensions = false;
		}
		
		/*
		* I recommend we don't have this method guess about how to create a decorator but instead focus on doing all the
		* work itself.  The method should let the ProjectedEdge know that it is part of a bend so that it's proper line type becomes
		* that of the bend (center line type?).  Then once we find it, the ProjectedEdge should know what line type it is (center line type or
		* some other line type instead of the projection line type) when it creates its atoms.  Then we can avoid the creation of the
		* BendCenterFigureUV and DecoratorPrimitive.
		*/
		private com.renvonix.engineering.server.DecoratorPrimitive createBendCenterDecoratorForEdge(com.renvonix.topology.IEdge edgeTarget, com.renvonix.utils.Guid sourceMemberGuid)
		{
			com.renvonix.engineering.server.DecoratorPrimitive newDecoratorPrimitive = null;
			try
			{
				if (showAsFlatPattern())
				{
					com.renvonix.geometry.CenterLineBundle centerLineBundle = getWorkspace().getDefaultCenterLineBundle();
					double scale = 1.0 / getDesignUnitAdjustedScale();
					com.fenvovio.jgl.Sequence clipperSet = getBoundaryClipperSet();
					
					//guess about the right face to find the bend center line on
					for (com.fenvovio.jgl.ForwardIterator it = edgeTarget.getFaces().start(); it.hasMoreElements(); )
					{
						com.renvonix.topology.IFace face = (com.renvonix.topology.IFace)it.nextElement();
						if (face.isOnBend())
						{
							com.renvonix.geometry.LineXYZ bendCenterLine = face.getBendCenterLine();
							// A bend center line parallel to the view normal projects to a point,
							// so it is skipped; the first bend face that maps to the plane wins.
							bool canMapToAUVPlane = bendCenterLine != null && !this.getPlane().normal.isParallel(bendCenterLine.asAxis().direction);
							
							if (canMapToAUVPlane)
							{
								com.renvonix.geometry.PointUV start = this.getPlane().mapXYZtoUV(bendCenterLine.getStart());
								com.renvonix.geometry.PointUV end = this.getPlane().mapXYZtoUV(bendCenterLine.getEnd());
								com.renvonix.geometry.LineUV line = new com.renvonix.geometry.LineUV(start, end);
								com.renvonix.geometry.BendCenterFigureUV bendCenterFigure = new com.renvonix.geometry.BendCenterFigureUV(line, centerLineBundle, scale);
								newDecoratorPrimitive = new com.renvonix.engineering.server.DecoratorPrimitive(new com.renvonix.design.ops.OperationTargetProxy(face), bendCenterFigure, null, new com.renvonix.engineering.EntityHeaderProperties(- 1, null), false);
								
								newDecoratorPrimitive.setClipperSet(clipperSet);
								break;
							}
						}
					}
				}
			}
			catch (System.Exception e)
			{
				System.Console.Out.WriteLine("Exception in DrawingView.createBendCenterDecoratorForEdge () - " + e.Message);
				com.renvonix.utils.ApplicationContext.logException(e);
				return null;
			}
			return newDecoratorPrimitive;
		}
		
		/*
		* I recommend we don't have this method guess about how to create a decorator but instead focus on doing all the
		* work itself.  The method should let the ProjectedEdge know that it is part of a bend so that it's proper line type becomes
		* that of the bend (center line type?).  Then once we find it, the ProjectedEdge should know what line type it is (center line type or
		* some other line type instead of the projection line type) when it creates its atoms.  Then we can avoid the creation of the
		* BendCenterFigureUV and DecoratorPrimitive.
		*/
		private com.renvonix.geometry.BendCenterFigureUV getBendCenterFigureForEdge(com.renvonix.topology.IEdge edgeTarget)
		{
			com.renvonix.geometry.FigureUV newBendCenterFigureUV = null;
			com.renvonix.geometry.BendCenterFigureUV bendCenterFigure = null;
			
			// The first face that yields a bend line is used; null when none does or the view is
			// not a flat pattern.
			for (com.fenvovio.jgl.ForwardIterator it = edgeTarget.getFaces().start(); !it.atEnd(); )
			{
				com.renvonix.topology.IFace face = null;
				face = (com.renvonix.topology.IFace)it.nextElement();
				
				newBendCenterFigureUV = getBendCenterFigureForFace(face);
				if (newBendCenterFigureUV != null)
					break;
			}
			
			if (newBendCenterFigureUV != null)
			{
				bendCenterFigure = com.renvonix.geometry.BendCenterFigureUV.createBendCenterFigureUV(newBendCenterFigureUV, getWorkspace().getDefaultCenterLineBundle(), 1.0 / getDesignUnitAdjustedScale());
			}
			return bendCenterFigure;
		}
		
		private com.renvonix.geometry.LineUV getBendCenterFigureForFace(com.renvonix.topology.IFace face)
		{
			com.renvonix.geometry.LineUV lineUV;
			// Only flat pattern views give bend lines; null also when the line is missing or
			// parallel to the view normal.
			if (showAsFlatPattern() && face.isOnBend())
			{
				com.renvonix.geometry.PlaneXYZ plane = this.getPlane();
				com.renvonix.geometry.LineXYZ bendCenterLine = face.getBendCenterLine();
				bool canMapToAUVPlane = bendCenterLine != null && !plane.normal.isParallel(bendCenterLine.asAxis().direction);
				if (canMapToAUVPlane)
				{
					com.renvonix.geometry.PointUV start = plane.mapXYZtoUV(bendCenterLine.getStart());
					com.renvonix.geometry.PointUV end = plane.mapXYZtoUV(bendCenterLine.getEnd());
					lineUV = new com.renvonix.geometry.LineUV(start, end);
				}
				else
				{
					lineUV = null;
				}
			}
			else
			{
				lineUV = null;
			}
			return lineUV;
		}
		
		/*
		* I recommend we don't have this method guess about how to create a decorator but instead focus on doing all the
		* work itself.  The method should let the ProjectedEdge know that it is part of a bend so that it's proper line type becomes
		* that of the bend (center line type?).  Then once we find it, the ProjectedEdge should know what line type it is (center line type or
		* some other line type instead of the projection line type) when it creates its atoms.  Then we can avoid the creation of the
		* BendCenterFigureUV and DecoratorPrimitive.
		*/
		private com.renvonix.geometry.CenterFigureUV getCenterLineFigureForEdge(com.renvonix.topology.IEdge edgeTarget, com.renvonix.topology.IFace faceTarget, com.renvonix.utils.Guid sourceMemberGuid)
		{
			com.renvonix.design.server.DesignMember member = findDesignMember(sourceMemberGuid);
			//For now, we still dont know exactly what to do about the transform. So this might need to be removed.
			com.renvonix.geometry.TransformXYZ memberTransform = (member != null && !(this is SectionView))?this.getProjectedMemberTransform(member):com.renvonix.geometry.TransformXYZ.IDENTITY_TRANSFORM;
			com.renvonix.geometry.FigureUV centerFigure = null;
			
			// A given face is used as is; otherwise the first face of the edge with a symmetry
			// axis is used, and null results when none has one.
			if (faceTarget != null)
			{
				centerFigure = getCenterFigureLocatorForFace(faceTarget, member, memberTransform);
			}
			else
			{
				for (com.fenvovio.jgl.ForwardIterator it = edgeTarget.getFaces().start(); !it.atEnd(); )
				{
					com.renvonix.topology.IFace face = null;
					face = (com.renvonix.topology.IFace)it.nextElement();
					if (face.hasSymmetryAxis())
					{
						centerFigure = getCenterFigureLocatorForFace(face, member, memberTransform);
						break;
					}
				}
			}
			return centerFigure != null?com.renvonix.geometry.CenterFigureUV.createCenterFigureUV(centerFigure, getWorkspace().getDefaultCenterLineBundle(), 1.0 / getDesignUnitAdjustedScale()):null;
		}
		
		public virtual void  createBendCenters(bool showBendCenters)
		{
			// Only a flat view of a sheet-metal part gets bend centers; other views return without
			// touching hasBuiltBendCenters.
			if (!isFlatViewOfSheetMetalPart())
				return ;
			
			try
			{
				com.renvonix.geometry.CenterLineBundle centerLineBundle = getWorkspace().getDefaultCenterLineBundle();
				double scale = 1.0 / getDesignUnitAdjustedScale();
				com.renvonix.engineering.EntityHeaderProperties ehp = new com.renvonix.engineering.EntityHeaderProperties(- 1, null);
				
				// Old locators and bend center decorators are removed first so rebuilding never
				// duplicates them.
				bendCenterLocators.clear();
				cleanBendCenterDecoratorPrimitives();
				
				// Only the first projection body is searched for bend faces.
				com.renvonix.topology.ISolidBody bendBodyFlatPattern = ((com.renvonix.topology.ISolidBody) getProjectionBodies().front());
				if (bendBodyFlatPattern != null)
				{
					for (com.fenvovio.jgl.ForwardIterator it = bendBodyFlatPattern.getFaces().start(); it.hasMoreElements(); )
					{
						com.renvonix.topology.IFace face = (com.renvonix.topology.IFace)it.nextElement();
						com.renvonix.geometry.LineUV lineUV = getBendCenterFigureForFace(face);
						if (lineUV != null)
						{
							collectBendCenterLocatorforFace(face, lineUV);
						}
					}
				}
				
				for (com.fenvovio.jgl.ForwardIterator it = bendCenterLocators.start(); it.hasMoreElements(); )
				{
					DrawingView.Locator locator = (DrawingView.Locator)it.nextElement();
					// Pre-existing locators already have a decorator, so only new ones get one.
					if (!locator.isPreExisting())
					{
						//c in the DecoratorPrimitive constructor is the transform.  I don't know what value we should use here.
						com.renvonix.geometry.BendCenterFigureUV bendCenterFigure = new com.renvonix.geometry.BendCenterFigureUV((com.renvonix.geometry.LineUV) locator.figure, centerLineBundle, scale);
						com.renvonix.engineering.server.DecoratorPrimitive newDecroatorPrimitive = new com.renvonix.engineering.server.DecoratorPrimitive(locator.proxy, bendCenterFigure, null, ehp, locator.isVisible);
						//Get the clipping boundaries
						newDecroatorPrimitive.setClipperSet(getBoundaryClipperSet());
						getBlockDefinitionLocal().addDecoratorPrimitive(newDecroatorPrimitive);
					}
				}
			}
			catch (System.Exception e)
			{
				System.Console.Out.WriteLine("Exception in DrawingView.createBendCenters () - " + e.Message);
				com.renvonix.utils.ApplicationContext.logException(e);
			}
			// Set even when an exception was logged above, so a failed build is not retried by
			// that flag alone.
			hasBuiltBendCenters = true;
		}
	}
}
