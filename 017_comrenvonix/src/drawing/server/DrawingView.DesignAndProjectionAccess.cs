using System;
using com.ms.vjsharp.cor;
namespace com.renvonix.drawing.server
{
	public abstract partial class DrawingView : SheetInhabitant, com.renvonix.drawing.IDrawingView, com.renvonix.geometry.IPlaneProducerXYZ
	{
		public virtual com.renvonix.design.IDesign getDesign()
		{
			DrawingView dealias = this;
			return dealias.getDesignInternal(false);
		}
		
		public virtual com.renvonix.geometry.ExtentXYZ getDesignExtents()
		{
			com.renvonix.geometry.ExtentXYZ extentXYZ = null;
			com.renvonix.design.IDesign design = getDesign();
			// A flat sheet-metal view measures the flattened body; a flattened copy is made from
			// the part only when no flatPatternBody is held.
			if (this.isFlatViewOfSheetMetalPart())
			{
				if (this.flatPatternBody == null)
				{
					extentXYZ = ((com.renvonix.design.server.DesignPart) design).getSMBodyFlattenCopy().getExtents();
				}
				else
				{
					extentXYZ = this.flatPatternBody.getExtents();
				}
			}
			else
			{
				com.renvonix.design.IAssemblyExplodedView assemblyExplodedView = this.getAssemblyExplodedView();
				// With an exploded view, the extents take the exploded member positions into
				// account.
				extentXYZ = ((assemblyExplodedView == null)?design.getExtents():design.getExtentsAll(assemblyExplodedView));
			}
			return extentXYZ;
		}
		
		/// <summary>
		/// The flat pattern that a flat view of a sheet-metal part projects, made from the part once
		/// and kept until the projection data is deleted; other views have none.
		/// </summary>
		public virtual com.renvonix.topology.ISolidBody getFlattenedProjectionBody()
		{
			if (!this.isFlatViewOfSheetMetalPart())
			{
				return null;
			}
			if (this.flatPatternBody == null)
			{
				this.flatPatternBody = ((com.renvonix.design.server.DesignPart) getDesign()).getSMBodyFlattenCopy();
			}
			return this.flatPatternBody;
		}

		public virtual com.renvonix.topology.ISolidBody getDesignSolidBody(com.renvonix.utils.Guid memberGuid)
		{
			return this.getDesignSolidBody(memberGuid, false);
		}
		
		public virtual com.renvonix.topology.ISolidBody getDesignSolidBody(com.renvonix.utils.Guid memberGuid, bool includeSuppressedInclusions)
		{
			com.renvonix.topology.ISolidBody solidBody = null;
			com.renvonix.design.IDesign design = this.getDesign();
			if (design is com.renvonix.design.IDesignPart)
			{
				// A flattened projection body, when present, takes priority over the configuration
				// body.
				solidBody = this.getFlattenedProjectionBody();
				if (solidBody == null)
				{
					solidBody = ((com.renvonix.design.IDesignPart) design).getSolidBodyForConfiguration(this.activeConfigurationID);
				}
			}
			// Not an else branch, so an assembly check still runs after the part check. A design
			// of neither kind returns null.
			if (design is com.renvonix.design.IDesignAssembly)
			{
				com.renvonix.design.IDesignMember member = null;
				// The condition passes for any non-null Guid, including NULL_GUID. With a null
				// Guid, NULL_GUID.Equals(null) decides whether the lookup runs.
				if (memberGuid != null || com.renvonix.utils.Guid.NULL_GUID.Equals(memberGuid))
				{
					member = ((com.renvonix.design.IDesignAssembly) design).getMemberByGuid(memberGuid, includeSuppressedInclusions);
				}
				if (member != null)
				{
					// A member override replaces the member's own solid body for this
					// configuration.
					solidBody = (!member.hasOverride())?member.getSolidBody(null, this.activeConfigurationID):member.getOverride();
				}
			}
			return solidBody;
		}
		
		public virtual com.renvonix.design.IDesignMember getMember(com.renvonix.utils.Guid memberGuid)
		{
			com.renvonix.design.IDesign design = this.getDesign();
			com.renvonix.design.IDesignMember member, return_221;
			if (design is com.renvonix.design.IDesignPart)
			{
				return_221 = null;
			}
			else if (design is com.renvonix.design.IDesignAssembly)
			{
				// Looks the member up unless the Guid is null and unequal to NULL_GUID.
				member = (memberGuid == null && !com.renvonix.utils.Guid.NULL_GUID.Equals(memberGuid))?null:((com.renvonix.design.IDesignAssembly) design).getMemberByGuid(memberGuid);
				return_221 = member;
			}
			else
			{
				return_221 = null;
			}
			return return_221;
		}
		
		public override double getDesignUnitAdjustedScale()
		{
			// The conversion factor for the model units times the view scale. For example, a
			// factor of 25.4 and a scale of 0.5 give 12.7.
			double designUnitAdjustedScale = com.renvonix.engineering.DelimiterSet.getUnitConversionFactor(this.getDesignModelUnits()) * this.getScale();
			return designUnitAdjustedScale;
		}
		
		public virtual com.renvonix.repository.RepositoryVersionReference getDesignVersion()
		{
			return this.getSourceVersion();
		}
		
		public virtual com.renvonix.geometry.ExtentUV getDimensionExtents()
		{
			return this.dimensionExtents;
		}
		
		public virtual com.renvonix.geometry.ExtentUV getEdgeExtents()
		{
			return this.getTightExtents();
		}
		
		public virtual com.renvonix.design.IDesign getExistingDesignNoChecks()
		{
			com.renvonix.repository.RepositoryVersionReference designVersion = this.getDesignVersion();
			com.renvonix.design.IDesign design = (designVersion == null)?null:this.getWorkspace().getDesignForVersion(designVersion, false);
			return design;
		}
		
		public override com.renvonix.geometry.ExtentUV getExtents()
		{
			return this.getExtents(true);
		}
		
		public override com.renvonix.geometry.ExtentUV getExtents(bool includeReferencePoints)
		{
			return this.getExtents(includeReferencePoints, false);
		}
		
		public virtual com.renvonix.geometry.ExtentUV getExtents(bool includeReferencePoints, bool ignoreVisibility)
		{
			DrawingView dealias = this;
			com.renvonix.geometry.ExtentUV extentUV;
			com.renvonix.geometry.ExtentUV return_229;
			// A hidden view reports empty extents unless visibility is ignored.
			if ((!ignoreVisibility) && (!this.getVisible()))
			{
				return_229 = com.renvonix.geometry.ExtentUV.EMPTY_UV;
			}
			else if (includeReferencePoints)
			{
				// The combined extents are cached in clippedExtents. applyOffset clears the cache
				// so it is rebuilt here.
				if (this.clippedExtents == null)
				{
					this.clippedExtents = dealias.getClippedExtents(this.getEdgeExtents()).union(this.getDimensionExtents()).union(this.getDefinitionExtents()).union(this.getAbstractAnnotationExtents());
				}
				return_229 = this.clippedExtents;
			}
			else
			{
				extentUV = com.renvonix.geometry.ExtentUV.EMPTY_UV;
				if (this.clippingFigure == null)
				{
					// Block geometry is measured in model units with the clippers scaled by the
					// inverse scale, then scaled up and moved to the projected world origin. This
					// only happens when no clippingFigure is set.
					extentUV = this.getBlockDefinitionLocal().getExtents(true, true, true, true, false, true, this.getBoundaryClipperSet(), 1.0 / this.getDesignUnitAdjustedScale());
					extentUV = extentUV.scale(this.getDesignUnitAdjustedScale());
					extentUV = extentUV.union(this.getBlockDefinition().getTaggedFieldDefinitionExtents(this.getDesignUnitAdjustedScale()));
					extentUV = extentUV.offset(this.getProjectedWorldOrigin());
				}
				// Uses dimensionExtentsNoPoints in place of the full dimension extents and is
				// never cached.
				return_229 = dealias.getClippedExtents(this.getEdgeExtents().union(this.dimensionExtentsNoPoints).union(extentUV).union(this.getAbstractAnnotationExtents()));
			}
			return return_229;
		}
		
		public virtual com.renvonix.engineering.Hatch getRootHatch()
		{
			com.renvonix.engineering.Hatch hatch = this.defaultDetailingOptions.hatch;
			com.renvonix.engineering.Hatch hatch2 = this.getDetailingOptions(1).hatch;
			// A view hatch that is the same object as the default is dropped, so the default is
			// not merged with itself.
			if ((hatch2 == hatch))
			{
				hatch2 = null;
			}
			com.renvonix.engineering.Hatch hatch3 = com.renvonix.engineering.Hatch.mergeHatches(hatch, hatch2, false);
			if ((hatch2 != null) && (hatch2.getFigure() != null))
			{
				// The view hatch figure is copied so that setting the offset below leaves the
				// view's own hatch unchanged.
				hatch3.setFigure((com.renvonix.geometry.CompositeFigureUV) hatch2.getFigure().copy());
			}
			hatch3.setFigureOffset(this.getProjectedWorldOrigin());
			return hatch3;
		}
		
		public virtual com.fenvovio.jgl.Sequence getHatches()
		{
			return null;
		}
		
		public virtual com.fenvovio.jgl.Sequence getHoleAnnotations()
		{
			com.fenvovio.jgl.Sequence holeAnnotations = new com.fenvovio.jgl.Array();
			com.fenvovio.jgl.ForwardIterator iter = this.getAnnotationHolders().start();
			while (!iter.atEnd())
			{
				com.renvonix.engineering.server.AnnotationHolder annLdr = (com.renvonix.engineering.server.AnnotationHolder) iter.nextElement();
				if (annLdr.getAnnotation() is com.renvonix.engineering.HoleAnnotation)
					holeAnnotations.add(annLdr);
			}
			return holeAnnotations;
		}
		
		/// <summary>
		/// Gets the IFigureProducerHolder that includes figureProducers and AreaHatches.
		/// </summary>
		/// <returns> The IAnnotationHolder that is IFigureProducer. Returns null by default.
		/// </returns>
		public virtual com.renvonix.engineering.IAnnotationHolder getIFigureProducerHolder()
		{
			return null;
		}
		
		/// <summary>
		/// Gets whether or not the view is generated through projection.
		/// </summary>
		/// <returns> true when this view is generated through projection.
		/// </returns>
		public virtual bool getIsProjected()
		{
			lock (this)
			{
				return this.isProjected;
			}
		}
		/// <summary>
		/// Gets whether or not the view has been reprojected as a result of downstream changes to the design
		/// </summary>
		/// <returns> true if the view has been reprojected with downstream changes to the design.
		/// </returns>
		public virtual bool getIsViewReprojectedWithPHL()
		{
			return this.isViewReprojectedWithPHL;
		}
		
		/// <summary>
		/// Gets the flag indicating the view has been created from the current design version. If the source design has changed since the view has been created, this method returns false.
		/// </summary>
		/// <returns> Returns true if the design version of view is the same of the source design version.
		/// </returns>
		public override bool getHasProjectedLatestDesign()
		{
			return this.hasProjectedLatestDesign;
		}
		
		/// <summary>
		/// Gets the flag indicating the view has constituents with rvr's that are not included in rvr.
		/// </summary>
		/// <returns> Returns true if the view has constituents with rvr's that are not included in rvr.
		/// </returns>
		public override bool getHasObsoleteConstituentRvr()
		{
			return this.hasObsoleteConstituentRvr;
		}
		
		/// <summary>
		/// Sets whether or not the view is generated through projection.
		/// </summary>
		/// <param name="targetVal"> true will be set when this view is generated through projection else false.
		/// </param>
		/// <remarks>
		/// This class has a default method implementation.
		/// When overriding this method, must begin the overriding method with "super.setIsProjected()"
		/// </remarks>
		public virtual void setIsProjected(bool targetVal)
		{
			lock (this)
			{
				this.isProjected = targetVal;
			}
		}
		
		/// <summary>
		/// Gets the lower left corner of the edge extents of this DrawingView.
		/// </summary>
		/// <returns> lower left corner coordinates as PointUV.
		/// </returns>
		[JavaFlags(17)]
		public sealed override com.renvonix.geometry.PointUV getLowerLeftCorner()
		{
			com.renvonix.geometry.PointUV lowerLeftCorner = this.getEdgeExtents().lower;
			return lowerLeftCorner;
		}
		
		/// <summary>
		/// Returns the DetailingOptions of this DrawingView.
		/// </summary>
		/// <returns> The DetailingOptions of this DrawingView.
		/// </returns>
		public virtual com.renvonix.engineering.DetailingOptions getOverrideDetailingOptions()
		{
			// The override options are created lazily as a shallow copy of the defaults, and only
			// when some override flag is set. With no flags, this may return null.
			if ((this.overrideFlags != 0) && (this.overrideDetailingOptions == null))
			{
				this.overrideDetailingOptions = (com.renvonix.engineering.DetailingOptions) this.defaultDetailingOptions.MemberwiseClone();
			}
			return this.overrideDetailingOptions;
		}
		
		/// <summary>
		/// Returns the detailing override flags of this DrawingView.
		/// </summary>
		/// <returns> The detailing override flags of this DrawingView.
		/// </returns>
		public virtual int getOverrideFlags()
		{
			return this.overrideFlags;
		}
		
		/// <summary>
		/// Gets the projected lines, arcs, ellipses, circles and splines(NURBS curves).
		/// </summary>
		/// <returns> A clone of projectedEdges(IProjectedEdge). If DrawingView wasn't projected, returns null.
		/// </returns>
		/// <remarks> Cannot override.
		/// </remarks>
		[JavaFlags(49)]
		public com.fenvovio.jgl.Sequence getProjectedEdges()
		{
			lock (this)
			{
				com.fenvovio.jgl.Sequence return_242;
				if (isProjected)
				{
					// A shallow clone is returned, so callers can change the sequence while
					// sharing the edge objects.
					com.fenvovio.jgl.Sequence clonedArr = (this.projectedEdges == null)?null:(com.fenvovio.jgl.Sequence) this.projectedEdges.MemberwiseClone();
					return_242 = clonedArr;
				}
				else
				{
					return_242 = null;
				}
				return return_242;
			}
		}
		
		/// <summary>
		/// This method is used by PHL when the projection of this DrawingView is synchronized with a new design version during IDraftingProxy.Notify.
		/// </summary>
		/// <returns> A Pair structure that packages the projection flag, projected edges and projected vertices for this DrawingView.
		/// </returns>
		/// <remarks> Cannot override.
		/// </remarks>
		[JavaFlags(49)]
		public com.fenvovio.jgl.Pair getPHLProjectedData()
		{
			lock (this)
			{
				com.fenvovio.jgl.Pair pair = new com.fenvovio.jgl.Pair();
				pair.first = new java.lang.Boolean(this.isProjected);
				// Both getters lock this again; the lock is re-entrant, so the edges, vertices and
				// flag come from one consistent state.
				com.fenvovio.jgl.Sequence edges = this.getProjectedEdges();
				com.fenvovio.jgl.Sequence vertices = this.getProjectedVertices();
				pair.second = new com.fenvovio.jgl.Pair(edges, vertices);
				return pair;
			}
		}
		
		/// <summary>
		/// Number of projected lines, arcs, ellipses, circles and splines which are projections of 3D model data.
		/// </summary>
		/// <returns> The number of projected edges in this DrawingView.
		/// </returns>
		/// <remarks> Cannot override.
		/// </remarks>
		[JavaFlags(49)]
		public int getProjectedEdgeCount()
		{
			lock (this)
			{
				int size = (this.projectedEdges == null)?0:this.projectedEdges.size();
				return size;
			}
		}
		
		public virtual com.renvonix.geometry.TransformXYZ getProjectedMemberTransform(com.renvonix.design.IDesignMember member)
		{
			com.renvonix.design.IAssemblyExplodedView assemblyExplodedView = this.getAssemblyExplodedView();
			com.renvonix.geometry.TransformXYZ return_245;
			if (assemblyExplodedView != null)
			{
				return_245 = assemblyExplodedView.getTransform(member);
			}
			else
			{
				// The cast requires a server DesignMember when there is no exploded view.
				return_245 = ((com.renvonix.design.server.DesignMember) member).getTransform(this.activeConfigurationID);
			}
			return return_245;
		}
		
		/// <summary>
		/// Gets the projected solid body.
		/// </summary>
		/// <returns> Solid body data in a format appropriate for the installed Parasolid or ACIS version.
		/// </returns>
		public virtual com.renvonix.topology.ISolidBody getProjectedSolidBody()
		{
			com.renvonix.topology.ISolidBody return_246;
			if (this.getDesign() is com.renvonix.design.IDesignPart)
			{
				return_246 = this.getProjectedSolidBody(com.renvonix.utils.Guid.NULL_GUID);
			}
			else
			{
				return_246 = null;
			}
			return return_246;
		}
		
		/// <summary>
		/// Gets the projected solid body of the specified member.
		/// </summary>
		/// <param name="memberGuid"> Guid of IDesignMember. The member's Guid can be retrieved by using BrowserObject.getGuid().
		/// </param>
		/// <returns> Solid body data in a format appropriate for the installed Parasolid or ACIS version.
		/// </returns>
		public virtual com.renvonix.topology.ISolidBody getProjectedSolidBody(com.renvonix.utils.Guid memberGuid)
		{
			com.renvonix.topology.ISolidBody projectionBody = null;
			com.renvonix.design.IDesign design = this.getDesign();
			if (design is com.renvonix.design.IDesignPart)
			{
				com.fenvovio.jgl.Sequence projectionBodies = this.getProjectionBodies();
				// A part only yields a body when exactly one projection body exists. Zero or
				// several give null.
				if (projectionBodies.size() == 1)
				{
					projectionBody = (com.renvonix.topology.ISolidBody) projectionBodies.front();
				}
			}
			else if (design is com.renvonix.design.IDesignAssembly)
			{
				com.renvonix.topology.server.ProjectionContext projectionContext = this.getProjectionContext();
				if (projectionContext != null)
				{
					// The projection context is tried first. The design member's own body, or its
					// override, is the fallback.
					projectionBody = projectionContext.getProjectionBodyByGuid(memberGuid);
				}
				if (projectionBody == null)
				{
					com.renvonix.design.IDesignMember member = (memberGuid == null && !com.renvonix.utils.Guid.NULL_GUID.Equals(memberGuid))?null:((com.renvonix.design.IDesignAssembly) design).getMemberByGuid(memberGuid);
					if (member != null)
					{
						projectionBody = (!member.hasOverride())?member.getSolidBody(null, this.activeConfigurationID):member.getOverride();
					}
				}
			}
			return projectionBody;
		}
		
		/// <summary>
		/// Gets the vertices of the entire projection.
		/// </summary>
		/// <returns> A clone of projectedVertices(IProjectedVertex). If DrawingView wasn't projected, returns null.
		/// </returns>
		public virtual com.fenvovio.jgl.Sequence getProjectedVertices()
		{
			lock (this)
			{
				com.fenvovio.jgl.Sequence return_248;
				if (isProjected)
				{
					com.fenvovio.jgl.Sequence clonedArr = (this.projectedVertices == null)?null:(com.fenvovio.jgl.Sequence) this.projectedVertices.MemberwiseClone();
					return_248 = clonedArr;
				}
				else
				{
					return_248 = null;
				}
				return return_248;
			}
		}
		
		/// <summary>
		/// Gets the projected inhabitant that seems to have created this sheet inhabitant.
		/// </summary>
		/// <returns> a drawing view that seems to have created this sheet inhabitant in other words the planeProducer of this sheetInhabitant.
		/// </returns>
		[JavaFlags(17)]
		public sealed override SheetInhabitant getReferenceInhabitantLocal()
		{
			SheetInhabitant referenceInhabitantLocal = this.getReferenceViewLocal();
			return referenceInhabitantLocal;
		}
		
		/// <summary>
		/// Gets the projected inhabitant that seems to have created this sheet inhabitant.
		/// </summary>
		/// <returns> a drawing view that seems to have created this sheet inhabitant in other words the planeProducer of this sheetInhabitant.
		/// </returns>
		[JavaFlags(17)]
		public com.renvonix.drawing.IDrawingView getReferenceView()
		{
			com.renvonix.drawing.IDrawingView referenceViewLocal = this.getReferenceViewLocal();
			return referenceViewLocal;
		}
		
		public virtual com.renvonix.geometry.VectorXYZ getViewVector(com.renvonix.design.IDesignMember targetMember)
		{
			com.renvonix.geometry.TransformXYZ identity, inverseTransform;
			com.renvonix.geometry.VectorXYZ return_254;
			com.renvonix.geometry.PlaneXYZ viewPlane;
			com.renvonix.geometry.PointXYZ viewVectorHead, viewVectorTail;
			com.renvonix.geometry.TransformXYZ transformToMemberSpace, transform2;
			com.renvonix.geometry.PlaneXYZ plane2;
			com.renvonix.geometry.PointXYZ vectorHead, vectorTail;
			if (targetMember == null)
			{
				identity = com.renvonix.geometry.TransformXYZ.IDENTITY_TRANSFORM;
				// Inverting the identity changes nothing; head and tail are just the plane normal
				// and the origin.
				inverseTransform = identity.invert();
				viewPlane = this.getPlane();
				viewVectorHead = inverseTransform.transform(viewPlane.normal.asPoint());
				viewVectorTail = inverseTransform.transform(new com.renvonix.geometry.PointXYZ(0.0, 0.0, 0.0));
				return_254 = new com.renvonix.geometry.VectorXYZ(viewVectorHead, viewVectorTail);
			}
			else
			{
				transformToMemberSpace = com.renvonix.geometry.TransformXYZ.IDENTITY_TRANSFORM;
				// Section views, and views referencing one, keep the identity transform, so the
				// normal stays in view space rather than member space.
				if (!(this is ISectionView))
				{
					if (!(this.getReferenceView() is ISectionView))
					{
						transform2 = targetMember.getTransform();
						transformToMemberSpace = transform2.invert();
					}
				}
				plane2 = this.getPlane();
				vectorHead = transformToMemberSpace.transform(plane2.normal.asPoint());
				vectorTail = transformToMemberSpace.transform(new com.renvonix.geometry.PointXYZ(0.0, 0.0, 0.0));
				return_254 = new com.renvonix.geometry.VectorXYZ(vectorHead, vectorTail);
			}
			return return_254;
		}
		
		/// <summary>
		/// Gets the cached projected ProjectedFHLSilhouetteEdges for the given DesignMember.
		/// </summary>
		/// <param name="memberGuid"> Guid of a DesignMember for which the silhouette edges were cached.
		/// </param>
		/// <returns> A Sequence of ProjectedFHLSilhouetteEdges
		/// </returns>
		public virtual com.fenvovio.jgl.Sequence getProjectedFHLSilhouetteEdges(com.renvonix.utils.Guid memberGuid)
		{
			com.fenvovio.jgl.Array silhouetteEdges = new com.fenvovio.jgl.Array();
			com.fenvovio.jgl.HashMap targetSilhouetteEdgesByMember = (com.fenvovio.jgl.HashMap) this.memberToProjectedSilhouetteEdgesMap.get(memberGuid);
			if (targetSilhouetteEdgesByMember != null)
			{
				for (java.util.Enumeration enumeration = targetSilhouetteEdgesByMember.elements(); enumeration.hasMoreElements(); )
				{
					ProjectedFHLSilhouetteEdge targetSilhouetteEdge = (ProjectedFHLSilhouetteEdge) enumeration.nextElement();
					silhouetteEdges.add(targetSilhouetteEdge);
				}
			}
			return silhouetteEdges;
		}

		public virtual double getUnitConvertedScale()
		{
			// The millimetre conversion factor divided by the unit-adjusted scale. A factor of 1
			// and an adjusted scale of 12.7 give about 0.0787.
			return (this.getWorkspace().getDistanceFactory().getDelimiters().findDelimiter(com.renvonix.engineering.DelimiterSet.MILLIMETERS_STRING).getConversionFactor()) / this.getDesignUnitAdjustedScale();
		}
		
		/// <summary>
		/// Initializes a DrawingView.
		/// </summary>
		/// <param name="sheet"> The sheet to which this DrawingView is attached.
		/// </param>
		/// <remarks> This class has a default method implementation.
		/// When overriding this method, must begin the overriding method with "super.initialize(params)"
		/// </remarks>
		public override void initialize(DrawingSheet sheet)
		{
			// The base initialization runs first. Each hasBuilt flag then starts true.
			base.initialize(sheet);
			this.hasBuiltCenterLines = true;
			this.hasBuiltCenterMarks = true;
			this.hasBuiltBendCenters = true;
			this.hasBuiltCosmeticThreads = true;
			this.hasBuiltHoleAnnotations = true;
			this.hasBuiltExternalThreadCallouts = true;
		}
		
		/// <summary>
		/// Gets IDesign. This method is safe to access from any state.
		/// </summary>
		/// <returns> an IDesign.
		/// </returns>
		/// <remarks> This method is the only way of retrieving the source design in safe image.
		/// To retrieve the original source design that the model bodies being replicated from, use getDesignInternal().getLikeReplica().
		/// </remarks>
		public virtual com.renvonix.design.IDesign loadDesign()
		{
			DrawingView dealias = this;
			return dealias.getDesignInternal(true);
		}
		
		/// <summary>
		/// Loads the design bodies for the drawing view.
		/// This will load the complete bodies for all members in an assembly.
		/// To load or re-load only certain members bodies use the override of this method
		/// with the memberGuid parameter
		/// </summary>
		/// <param name="updateDependencies"> If true, the dependencies will be rebuilt before the body loading
		/// completes.  If false, the dependency update is suppressed
		/// </param>
		/// <param name="updateDesignVersion"> if true, will update the design session to
		/// the latest version. If false, will load the data that was
		/// passed into the generation of the view (typically an older version)
		/// </param>
		/// <returns> true if the bodies for the specified member were loaded OR already loaded.
		/// </returns>
		public virtual bool loadBodiesForView(com.renvonix.utils.Guid memberGuid, bool updateDependencies, bool updateDesignVersion)
		{
			DrawingView dealias = this;
			bool return_314 = true;
			// The session is fetched, and with updateDesignVersion brought up to the latest
			// versions, before getDesign() is called below.
			com.renvonix.design.IDesignSession iDesignSession = this.getWorkspace().getDesignSessionForVersion(this.getDesignVersion(), true, updateDesignVersion);
			if (updateDesignVersion && (iDesignSession != null))
			{
                iDesignSession.updateAllVersions(true, this.activeConfigurationID);
			}
			com.renvonix.design.IDesign design = this.getDesign();
			if (design is com.renvonix.design.server.DesignAssembly)
			{
				if (memberGuid != null)
				{
					com.renvonix.design.server.DesignMember designMember = dealias.findDesignMember(memberGuid);
					com.fenvovio.jgl.Array bodyIDArray = new com.fenvovio.jgl.Array();
					com.renvonix.design.server.DesignPart designPart = (com.renvonix.design.server.DesignPart) designMember.getPart(this.activeConfigurationID, bodyIDArray);
					// Only the first body ID reported by getPart is loaded for the member.
					java.lang.Integer integer = (java.lang.Integer) bodyIDArray.at(0);
					com.renvonix.design.IDesignSession partDesignSession = this.getWorkspace().getDesignSessionForVersion(designPart.getOwner().getCurrentVersion(), true, updateDesignVersion);
					return_314 = partDesignSession.loadBodyForLightWorkspace(integer);
				}
				else
				{
					return_314 = iDesignSession.loadLightPartBodies(updateDesignVersion, this.activeConfigurationID);
				}
			}
			else if (design is com.renvonix.design.server.DesignPart)
			{
                iDesignSession.loadFullWorkspace();
			}
			// Dependencies are rebuilt only when outdatedPrimitives is null.
			if ((updateDependencies) && (this.outdatedPrimitives == null))
			{
				dealias.updateDependencies();
			}
			return return_314;
		}
		
		/// <summary>
		/// Removes a view breaker (break point) from the linked chain of view breakers.
		/// </summary>
		/// <param name="viewBreaker">The BreakPoint object to remove from the view.
		/// </param>
		public virtual void removeViewBreaker(IViewBreaker viewBreaker)
		{
			DrawingView dealias = this;
			// The view's configuration is made active for the update, and the finally block always
			// restores the previous one, even when an update throws.
			java.lang.Integer currentActiveConfigurationId = this.setViewActiveConfiguration(this.activeConfigurationID);
			try
			{
				this.viewBreakerSet.remove(viewBreaker);
				// The clipping bodies are invalidated before the clipper set is read, so the
				// dimensions get a set without the removed breaker.
				dealias.invalidatePlanarClippingBodies();
				com.fenvovio.jgl.Sequence boundaryClipperSet = this.getBoundaryClipperSet();
				for (java.util.Enumeration iterator = this.getVisibleDimensions().start(); iterator.hasMoreElements(); )
				{
					com.renvonix.engineering.server.BlockDimension nextElement = (com.renvonix.engineering.server.BlockDimension) iterator.nextElement();
					nextElement.getDimension().setClipperSet(boundaryClipperSet);
				}
				dealias.updateDecoratorPrimitives(false);
				this.updateHoleAnnotations(null, true, true);
				this.updateExternalThreadCallouts(true);
				this.updateAnnotationLeaders();
				dealias.updateDimensionExtents();
			}
			finally
			{
				this.setViewActiveConfiguration(currentActiveConfigurationId);
			}
		}
		
		public virtual void setAssemblyExplodedViewAdapter(AssemblyExplodedViewAdapter assemblyExplodedViewAdapter, bool showExplodedViewAuxData)
		{
			this.assemblyExplodedViewAdapter = assemblyExplodedViewAdapter;
			if (this.assemblyExplodedViewAdapter != null)
			{
				// set drvw on the ProjTrailSegs
				com.fenvovio.jgl.Sequence projTrailSegs = this.assemblyExplodedViewAdapter.getProjectedTrailSegments();
				if (projTrailSegs != null)
				{
					com.fenvovio.jgl.ForwardIterator cIter = projTrailSegs.start();
					while (!cIter.atEnd())
					{
						ProjectedTrailSegment curProjTrailSeg = (ProjectedTrailSegment) cIter.nextElement();
						curProjTrailSeg.setDrawingView(this);
					}
				}
			}
			this.arv = showExplodedViewAuxData;
		}
		
		/// <summary>
		/// Indicates whether or not the instance has checked its dependents for loadedDesigns
		/// </summary>
		/// <param name="hasCheckedLoadedDesigns"> true if the instance has checked its dependents for loaded designs, false otherwise.
		/// </param>
		public virtual void setHasCheckedLoadedDesigns(bool hasCheckedLoadedDesigns)
		{
			this.hasCheckedLoadedDesigns = hasCheckedLoadedDesigns;
		}
		
		/// <summary>
		/// Applies the input collection of IViewBreakers to the DrawingView.
		/// </summary>
		/// <remarks> If you directly modify the internal data of the returned IViewBreaker collection, you must call updateDecoratorPrimitives()
		/// for those changes to take effect.
		/// Also, if you want to instantiate an unview-breakable DrawingView, use canBreakView() to determine whether the DrawingView can be view-broken or not.
		/// </remarks>
		/// <param name="viewBreakerSet"> IViewBreaker object collection to set as view-breaking properties.
		/// </param>
		public virtual void setViewBreakerSet(com.fenvovio.jgl.Sequence viewBreakerSet)
		{
			this.viewBreakerSet = viewBreakerSet;
		}
		
		/// <summary>
		/// Gets whether current drawingView is folded flatpattern.
		/// </summary>
		/// <returns> true current drawing view set to show folded flatpattern.
		/// </returns>
		public virtual bool showAsFlatPattern()
		{
			return this.art;
		}
		
		/// <summary>
		/// Gets whether the view should be displayed as exploded.
		/// </summary>
		/// <returns> true if view is to be displayed as exploded.
		/// </returns>
		public virtual bool showExploded()
		{
			return this.ars;
		}
		
		/// <summary>
		/// Gets whether the view should draw auxiliary data associated with assembly exploded views.
		/// </summary>
		/// <returns> true if auxiliary data is to be drawn
		/// </returns>
		public virtual bool showExplodedViewAuxData()
		{
			return this.arv;
		}
		
		/// <summary>
		/// Gets whether hidden lines should be drawn.
		/// </summary>
		/// <returns> true if hidden lines are to be drawn.
		/// </returns>
		/// <remarks> this method exists for computation purposes where it is necessary to known whether
		/// hidden lines should be calculated or not.  Note that a side effect of removing hidden lines
		/// with this method will affect the chance to compute other meaningful associations of the
		/// drawing view such as center lines and holes annotations.
		/// When setting this to false, it is important to also setShowTangentEdges to false.
		/// </remarks>
		public virtual bool showHiddenLines()
		{
			return this.aro;
		}
		
		/// <summary>
		/// Gets whether detail view scale should be shown in drawing or not.
		/// </summary>
		/// <returns> true if scale associated with detail view should be shown in workspace.
		/// </returns>
		public virtual bool showScale()
		{
			return this.aru;
		}
		
		/// <summary>
		/// Gets whether tangent edges should be drawn.
		/// </summary>
		/// <returns> true if tangent edges are drawn.
		/// </returns>
		public virtual bool showTangentEdges()
		{
			return this.arp;
		}
		
		/// <summary>
		/// Gets whether view title should be shown in drawing or not.
		/// </summary>
		/// <returns> true if view title should be shown in workspace.
		/// </returns>
		public virtual bool showViewTitle()
		{
			return this.arr;
		}
		
		/// <summary>
		/// Gets whether the view should be displayed in perspective.
		/// </summary>
		/// <returns> flag indicating whether the view is to be drawn in perspective
		/// </returns>
		/// <remarks> When projection in perspective is supported, this method should
		/// be overridden
		/// </remarks>
		public virtual bool showWithPerspective()
		{
			return this.arq;
		}
		
		/// <summary>
		/// Gets the active configuration id for the StrategyItem corresponding to this DrawingView.
		/// </summary>
		/// <returns> Integer value of active configuration id for design part.
		/// </returns>
		public virtual int getActiveConfigurationID()
		{
			return this.activeConfigurationID.intValue();
		}
		
		public override void addAbstractAnnotationHolder(com.renvonix.engineering.server.AbstractAnnotationHolder holder)
		{
			base.addAbstractAnnotationHolder(holder);
			this.invalidateExtents();
		}
		
		[JavaFlags(17)]
		public void addDependentView(com.renvonix.drawing.server.DrawingView dependentView)
		{
			this.addDependentInhabitant(dependentView);
		}
		
		[JavaFlags(17)]
		public void addDimension(com.renvonix.engineering.server.BlockDimension blockDimension)
		{
			bool skipCheck = true;
			com.renvonix.engineering.server.BlockDefinition blockDefinition = this.getBlockDefinitionLocal();
			blockDefinition.addDimension(blockDimension);
			// A free (null) slot in originalTextPoints is reused first. The text point is appended
			// only when there is none.
			for (int i = 0; i < this.originalTextPoints.size(); ++i)
			{
				if (this.originalTextPoints.at(i) == null)
				{
					this.originalTextPoints.put(i, blockDimension.getDimension().getTextPoint());
					skipCheck = false;
					break;
				}
			}
			if (skipCheck)
			{
				this.originalTextPoints.add(blockDimension.getDimension().getTextPoint());
			}
		}
		
		/// <summary>
		/// Applies a 2D offset to the DrawingView.
		/// Calls applyOffset(rawOffset, offsetAnnotation) with offsetAnnotation = true.
		/// Updates this view's position in the drawing.
		/// </summary>
		/// <param name="rawOffset"> Distance power of 1 to offset the view.
		/// </param>
		public override void applyOffset(com.renvonix.geometry.PointUV rawOffset)
		{
			this.applyOffset(rawOffset, true);
		}
		
		/// <summary>
		/// Applies an offset to the DrawingView's drawn representation.
		/// Updates this view's position in the drawing.
		/// </summary>
		/// <param name="rawOffset"> Distance power of 1 to offset the view.
		/// </param>
		public virtual void applyOffset(com.renvonix.geometry.PointUV rawOffset, bool offsetAnnotation)
		{
			DrawingView dealias = this;
			if (offsetAnnotation)
			{
				dealias.transformAnnotations(com.renvonix.geometry.TransformUV.newTranslation(rawOffset), false);
			}
			else
			{
				this.transformAssociatedAnnotations(com.renvonix.geometry.TransformUV.newTranslation(rawOffset));
			}
			if (this.definitionExtents != null)
			{
				// Cached extents are moved with the view instead of being recomputed.
				this.definitionExtents = this.definitionExtents.offset(rawOffset);
			}
			if (this.dimensionExtents != null)
			{
				this.dimensionExtents = this.dimensionExtents.offset(rawOffset);
			}
			if (this.dimensionExtentsNoPoints != null)
			{
				this.dimensionExtentsNoPoints = this.dimensionExtentsNoPoints.offset(rawOffset);
			}
			// Cached clipped extents are dropped so the next getExtents(true) rebuilds them at the
			// new position.
			this.clippedExtents = null;
			base.applyOffset(rawOffset);
		}
		
		public override void applyScale(double scaleDenominator, double scaleNumerator)
		{
			DrawingView dealias = this;
			// Ratio of the new scale to the current one. For example, a current 0.5 and a new 1/1
			// give 2. Breakers scale by it before base.applyScale changes getScale().
			double unitScale = scaleNumerator / scaleDenominator / this.getScale();
			for (java.util.Enumeration iterator = this.viewBreakerSet.start(); iterator.hasMoreElements(); )
			{
				IViewBreaker nextElement = (IViewBreaker) iterator.nextElement();
				nextElement.scaleBy(unitScale);
			}
			base.applyScale(scaleDenominator, scaleNumerator);
			// Annotations scale about the projected world origin after the base scale is applied.
			dealias.transformAnnotations(com.renvonix.geometry.TransformUV.newScaleAboutPoint(unitScale, this.getProjectedWorldOrigin()), true);
		}
		
		public virtual bool canBreakView()
		{
			// Only a view with no clippers can be broken.
			return this.getClipperSet().isEmpty();
		}
		
		/// <summary>
		/// Returns a specific ProjectedEdge based off of the specified parameter.
		/// </summary>
		/// <param name="target"> a ProjectedEdge to find
		/// </param>
		/// <returns> a ProjectedEdge that matches the target, null if the target cannot be found
		/// </returns>
		public virtual IProjectedEdge findProjectedEdge(IProjectedEdge target)
		{
			lock (this)
			{
				int index;
				IProjectedEdge return_326;
				if (target != null)
				{
					// The search uses indexOf equality, so the stored instance may be a different
					// object equal to target.
					index = (this.projectedEdges == null)?-1:this.projectedEdges.indexOf(target);
					if (index != -1)
					{
						return_326 = (IProjectedEdge) this.projectedEdges.at(index);
					}
					else
					{
						return_326 = null;
					}
				}
				else
				{
					return_326 = null;
				}
				return return_326;
			}
		}
		
		/// <summary>
		/// Returns the cached silhouette edges for one face of a member, building them only on a
		/// cache miss. Null means the face is known to have none.
		/// </summary>
		private java.util.Enumeration getProjectedFHLSilhouetteEdgesForFace(int silhouetteFaceIndex, com.renvonix.topology.IFace targetFace, com.renvonix.design.IDesignMember member, com.renvonix.topology.ISolidBody sourceBody)
		{
			DrawingView dealias = this;
			java.util.Enumeration targetSilhouetteEdges = null;
			// Silhouette edges are cached per member Guid, then per silhouette face index; a null
			// member is filed under Guid.NULL_GUID, so part views share one bucket.
			com.fenvovio.jgl.HashMap targetSilhouetteEdgesByMember = (com.fenvovio.jgl.HashMap) this.memberToProjectedSilhouetteEdgesMap.get((member != null)? member.getGuid():com.renvonix.utils.Guid.NULL_GUID);
			bool shouldCreateSilhouetteEdges = false;
			if (targetSilhouetteEdgesByMember != null)
			{
				com.fenvovio.jgl.HashMapIterator targetSilhouetteEdgeIter = targetSilhouetteEdgesByMember.find(new java.lang.Integer(silhouetteFaceIndex));
				if (targetSilhouetteEdgeIter.Equals(targetSilhouetteEdgesByMember.end()))
				{
					shouldCreateSilhouetteEdges = true;
				}
				else if (targetSilhouetteEdgeIter.value() is java.lang.Integer)
				{
					targetSilhouetteEdges = null;
				}
				else
				{
					targetSilhouetteEdges = targetSilhouetteEdgesByMember.values(new java.lang.Integer(silhouetteFaceIndex));
				}
			}
			else
			{
				shouldCreateSilhouetteEdges = true;
			}
			if (shouldCreateSilhouetteEdges)
			{
				// Cache miss: builds the silhouette edges for this face now; the final true
				// argument is passed on to the builder.
				targetSilhouetteEdges = dealias.createFaceProjectedFHLSilhouetteEdges(targetFace, silhouetteFaceIndex, (com.renvonix.design.server.DesignMember) member, sourceBody, true);
			}
			return targetSilhouetteEdges;
		}
		
		/// <summary>
		/// Swaps a cached silhouette edge for its upgraded replacement in the per-member, per-face
		/// cache.
		/// </summary>
		private void replaceProjectedFHLSilhouetteEdgeCache(ProjectedFHLSilhouetteEdge upgradeTarget, ProjectedFHLSilhouetteEdge cachedTarget)
		{
			com.fenvovio.jgl.HashMap targetSilhouetteEdgesByMember = (com.fenvovio.jgl.HashMap) this.memberToProjectedSilhouetteEdgesMap.get((cachedTarget.getMember() != null)? cachedTarget.getMember().getGuid():com.renvonix.utils.Guid.NULL_GUID);
			if (targetSilhouetteEdgesByMember != null)
			{
				com.fenvovio.jgl.HashMapIterator targetSilhouetteEdgeIter = targetSilhouetteEdgesByMember.find(new java.lang.Integer(cachedTarget.getSilhouetteFaceIndex()));
				// Nothing is replaced when the face has no entry or only holds the Integer marker.
				if ((targetSilhouetteEdgeIter.Equals(targetSilhouetteEdgesByMember.end())) || (targetSilhouetteEdgeIter.value() is java.lang.Integer))
				{
					return;
				}
				// Walks forward from the first entry for this face index and removes only the
				// entry that is the very same object as cachedTarget.
				while (!targetSilhouetteEdgeIter.Equals(targetSilhouetteEdgesByMember.end()))
				{
					if ((targetSilhouetteEdgeIter.value() == cachedTarget))
					{
						targetSilhouetteEdgesByMember.remove(targetSilhouetteEdgeIter);
						break;
					}
					targetSilhouetteEdgeIter.advance();
				}
				// The upgraded edge is added under its own face index even when no matching cached
				// entry was removed.
				targetSilhouetteEdgesByMember.add(new java.lang.Integer(upgradeTarget.getSilhouetteFaceIndex()), upgradeTarget);
			}
		}
		
		/// <summary>
		/// Enforces the portion of the Local Open Geometry concept related to the poisoning of the projection. It updates/syncs the analytic geometry necessary to streamline the local modeling robustness
		/// operations (like FHL).
		/// </summary>
		/// <param name="upgradeTarget"> The projected FHL silhouette edge whose analytic info is to be upgraded.
		/// </param>
		/// <returns> A boolean flag indicating the upgrade status
		/// </returns>
		public virtual bool upgradeProjectedFHLSilhouetteEdge(ProjectedFHLSilhouetteEdge upgradeTarget)
		{
			DrawingView dealias = this;
			java.util.Enumeration allTargets = null;
			allTargets = this.getProjectedFHLSilhouetteEdgesForFace(upgradeTarget.getSilhouetteFaceIndex(), upgradeTarget.getSilhouetteFace(), upgradeTarget.getMember(), upgradeTarget.getSolidBody());
			// Null means the face was cached with the Integer marker, so there is nothing to match
			// against.
			if (allTargets == null)
			{
				System.Console.Out.WriteLine(" --- DrawingView.upgradeProjectedFHLSilhouetteEdge() ... Unable to obtain ACISSilhouetteEdgeAdapter for ProjectedFHLSilhouetteEdge --- ");
				com.renvonix.utils.ApplicationContext.log(" --- DrawingView.upgradeProjectedFHLSilhouetteEdge() ... Unable to obtain ACISSilhouetteEdgeAdapter for ProjectedFHLSilhouetteEdge --- ");
				return false;
			}
			//Collect all candidates (including the target ProjFHLSilEdge) that do not have mesh assocs
			com.fenvovio.jgl.Array unmeshedCandidates = new com.fenvovio.jgl.Array();
			while (allTargets.hasMoreElements())
			{
				ProjectedFHLSilhouetteEdge candidate = (ProjectedFHLSilhouetteEdge) allTargets.nextElement();
				// A negative mesh handle marks an edge with no mesh association; only those can be
				// matched.
				if (candidate.getMeshHandle() < 0)
				{
					unmeshedCandidates.add(candidate);
				}
			}
			// A single unmeshed candidate is taken as the match without any geometric comparison.
			if (unmeshedCandidates.size() == 1)
			{
				ProjectedFHLSilhouetteEdge upgradeCandidate = (ProjectedFHLSilhouetteEdge) unmeshedCandidates.front();
				upgradeTarget.upgradeAnalyticInfo(upgradeCandidate);
				dealias.replaceProjectedFHLSilhouetteEdgeCache(upgradeTarget, upgradeCandidate);
				return true;
			}
			else
			{
				//Iterate thru each unmeshed projFHLSilEdge candidate and sort them out:
				com.renvonix.engineering.FacetedSilhouetteEdgeMeshDataWrapper meshDataWrapper = upgradeTarget.getMeshDataWrapper();
				com.fenvovio.jgl.Array unmeshedParallelCandidates = new com.fenvovio.jgl.Array();
				double facetTol = 0.0;
				ProjectedFHLSilhouetteEdge upgradeCandidate = null;
				for (java.util.Enumeration candidateIte = unmeshedCandidates.start(); candidateIte.hasMoreElements(); )
				{
					ProjectedFHLSilhouetteEdge candidate = (ProjectedFHLSilhouetteEdge) candidateIte.nextElement();
					com.fenvovio.jgl.Pair sameLineOrSameConic = meshDataWrapper.compareTo(candidate.getSilhouetteEdge(), false);
					bool isParallel = ((java.lang.Boolean) sameLineOrSameConic.first).booleanValue();
					// Among candidates on the same line or conic, the one with the smallest
					// returned facet tolerance wins. For example, tolerances 0.02 and 0.005 pick
					// the second.
					if (isParallel)
					{
						if (upgradeCandidate == null)
						{
							facetTol = ((java.lang.Double) sameLineOrSameConic.second).doubleValue();
							upgradeCandidate = candidate;
						}
						else if (((java.lang.Double) sameLineOrSameConic.second).doubleValue() < facetTol)
						{
							facetTol = ((java.lang.Double) sameLineOrSameConic.second).doubleValue();
							upgradeCandidate = candidate;
						}
					}
					else
					{
						// Despite its name, this list holds the candidates that failed the
						// same-line or same-conic test; they are compared again below with the
						// parallel flag set.
						unmeshedParallelCandidates.add(candidate);
					}
				}
				if (upgradeCandidate != null)
				{
					upgradeTarget.upgradeAnalyticInfo(upgradeCandidate);
					dealias.replaceProjectedFHLSilhouetteEdgeCache(upgradeTarget, upgradeCandidate);
					return true;
				}
				// This second pass runs only when no candidate passed the first test. Every
				// remaining candidate is a match, so the smallest tolerance wins.
				for (java.util.Enumeration candidateIte = unmeshedParallelCandidates.start(); candidateIte.hasMoreElements(); )
				{
					ProjectedFHLSilhouetteEdge candidate = (ProjectedFHLSilhouetteEdge) candidateIte.nextElement();
					com.fenvovio.jgl.Pair parallelEdgeTolPair = meshDataWrapper.compareTo(candidate.getSilhouetteEdge(), true);
					if (upgradeCandidate == null)
					{
						facetTol = ((java.lang.Double) parallelEdgeTolPair.second).doubleValue();
						upgradeCandidate = candidate;
					}
					else if (((java.lang.Double) parallelEdgeTolPair.second).doubleValue() < facetTol)
					{
						facetTol = ((java.lang.Double) parallelEdgeTolPair.second).doubleValue();
						upgradeCandidate = candidate;
					}
				}
				if (upgradeCandidate != null)
				{
					upgradeTarget.upgradeAnalyticInfo(upgradeCandidate);
					dealias.replaceProjectedFHLSilhouetteEdgeCache(upgradeTarget, upgradeCandidate);
					return true;
				}
			}
			// Reached when there are no unmeshed candidates at all.
			return false;
		}
	}
}
