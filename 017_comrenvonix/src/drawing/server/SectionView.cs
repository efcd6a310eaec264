using System;
using com.fenvovio.jgl;
using com.renvonix.utils;
using com.renvonix.design;
using com.renvonix.design.server;
using com.renvonix.topology;
using com.renvonix.topology.server;
using com.renvonix.geometry;
using com.renvonix.engineering;
using com.renvonix.repository;
using Array = com.fenvovio.jgl.Array;
using Guid = com.renvonix.utils.Guid;

namespace com.renvonix.drawing.server
{
	/// <summary>
	/// A class to hold drawing section view geometry.
	/// </summary>
	[com.ms.vjsharp.cor.JavaInterfaces("1;com/renvonix/drawing/ISectionView;")] 
	public sealed class SectionView : AlignedView, ISectionView
	{
		/// <summary>
		/// Whether the section view has at least one member that is not cut in the section.
		/// null is not known. This flag is set in getHasMemberNotCutInSection().
		/// </summary>
		//@@OriginalName : hasMemberNotCutInSection
		private java.lang.Boolean hasMemberNotCutInSection;

		/// <summary>
		/// This map holds the projected outline segments of the sectioned faces, keyed
		/// by the Guid of the member they belong to. If the assembly has any uncut members,
		/// the hatch figures of the cut members are built from these segments.
		/// </summary>
		//@@OriginalName : sectionedFaceOutlineSegmentMap
		private HashMap sectionedFaceOutlineSegmentMap;

		/// <summary>
		/// The Annotation used to define this SectionView.
		/// </summary>
		//@@OriginalName : sectionAnnotation
		private SectionAnnotation sectionAnnotation;

		/// <summary>
		/// Map of the projection bodies used to draw the SectionView, each projection body
		/// is keyed with the Guid of the design member that projection body belongs to.
		/// This map is passed to getSectionProjectionBody() and doDesignProjection().
		/// </summary>
		//@@OriginalName : memberGuidToSectionBodyMap
		[System.NonSerialized ] [com.ms.vjsharp.cor.JavaFlags ( 130 )] private HashMap memberGuidToSectionBodyMap;

		/// <summary>
		/// The container for the section view's ISolidBody used to draw it.
		/// </summary>
		//@@OriginalName : sectionBodiesContainer
		[System.NonSerialized ] [com.ms.vjsharp.cor.JavaFlags ( 130 )] private TopologyContainer sectionBodiesContainer;

		/// <summary>
		/// The linework defining the section of the DrawingView (Read an morphed from
		/// version 4.2)
		/// </summary>
		//@@OriginalName : version4SectionLine
		private LineUV version4SectionLine;

		/// <summary>
		/// This boolean flag will be true if the section annotation plane definition line
		/// must be transformed into the reference view coordinates on its next access.
		/// </summary>
		//@@OriginalName : annotationPlaneDefinitionLineNeedsUpdate
		private bool annotationPlaneDefinitionLineNeedsUpdate;

		/// <summary>
		/// Whether the hatches built in makeHatch() are current. Set to false whenever
		/// the hatches must be rebuilt.
		/// </summary>
		//@@OriginalName : currentHatchesValid
		[System.NonSerialized ] [com.ms.vjsharp.cor.JavaFlags ( 130 )] private bool currentHatchesValid;

        /// <summary>
        /// Construct a SectionView for the specified DetailedView design view.
        /// </summary>
        public SectionView(DrawingView previousView, DetailingOptions detailingOptions,
                           SectionAnnotation sectionAnnotation, TransformXYZ transform,
                           com.renvonix.geometry.PointUV viewOrigin, String viewTitle, int activeConfigurationID,
                           bool showHiddenLines, bool showTangentEdges, bool showWithPerspective,
                           bool showViewTitle, bool showExploded, bool showAsFlatPattern, bool showScale) : base(previousView, detailingOptions, transform,
                                                                                                                 viewOrigin,
                                                                                                                 getCutPlane(
                                                                                                                     previousView,
                                                                                                                     sectionAnnotation
                                                                                                                         .
                                                                                                                         getPlaneDefinitionLine()),
                                                                                                                 activeConfigurationID,
                                                                                                                 viewTitle,
                                                                                                                 showHiddenLines,
                                                                                                                 showTangentEdges,
                                                                                                                 showWithPerspective,
                                                                                                                 showViewTitle,
                                                                                                                 showExploded,
                                                                                                                 showAsFlatPattern,
                                                                                                                 showScale)
        {
            // A null flag means it is not known yet. It is filled in the first time
            // getHasMemberNotCutInSection() is called.
            this.hasMemberNotCutInSection = null;
            this.sectionedFaceOutlineSegmentMap = new HashMap(true);
            this.annotationPlaneDefinitionLineNeedsUpdate = false;
            this.currentHatchesValid = false;
            this.sectionBodiesContainer = null;
            this.memberGuidToSectionBodyMap = new HashMap();
            this.sectionAnnotation = sectionAnnotation;
        }

        ///
        /// 	Add a view breaker to this SectionView.  If the view breaker is added after this
        /// 	View has been cast (through an AddIn) the view casting is not updated. For this
        /// 	reason, this method also update the views casting.  This method is only called
        /// 	after a view is broken through Renvonix's graphical user interface.
        /// 
        /// @
        /// 	throws ServerException 
        /// 
        /// @
        /// 	throws OperationException 
        /// 
        //@@OriginalName : addViewBreaker
		public override void addViewBreaker(IViewBreaker viewBreaker)
		{
			base.addViewBreaker(viewBreaker);
			updateDesignProjectionData(true, false, true, true);
		}
		
		///
		/// 	Force the next call to get the section line to update the section annotation plane
		/// 	definition line even if it was set in the past.  This is useful when the view has
		/// 	been turned and therefore the line coordinates are not anymore in the reference
		/// 	view coordinate system.
		/// 
		//@@OriginalName : forceAnnotationPlaneDefinitionLineUpdate
		public void  forceAnnotationPlaneDefinitionLineUpdate()
		{
			this.annotationPlaneDefinitionLineNeedsUpdate = true;
		}
		
		///
		/// 	Get the flag if hatch angles should be offset for each member
		/// 
		/// 	@  true if angle offset
		/// 
		//@@OriginalName : getAutoOffsetHatchAngles
		public bool  getAutoOffsetHatchAngles()
		{
			DetailingOptions do_Renamed = getDetailingOptions(2);
			return do_Renamed.autoOffsetHatchAngle;
		}
		
		///
		/// 	Return the ISolidBody associated with the specied member
		/// 
		/// 	@
		/// 
		/// 	throws ServerException 
		/// 
		/// @
		/// 	throws MethodNotImplementedException 
		/// 
		//@@OriginalName : getDesignSolidBody
		public override com.renvonix.topology.ISolidBody getDesignSolidBody(com.renvonix.utils.Guid memberGuid)
		{
			return getDesignSolidBody(memberGuid, false);
		}

        ///
        /// 	Return the ISolidBody associated with the specied member
        /// 
        /// 	@
        /// 	throws ServerException 
        /// 	@
        /// 	throws MethodNotImplementedException 
        /// 
        //@@OriginalName : getDesignSolidBody
        public override ISolidBody getDesignSolidBody(Guid memberGuid, bool includeSuppressedInclusions)
        {
	        ISolidBody solidBody;

	        // Get the projected solid body from our map
	        solidBody = getProjectedSolidBody(memberGuid);

	        return solidBody;
        }
				
		///
		/// 	Get the map of the projected circular face outline segments.  Each segment is
		/// 	represented by an entry in a java.util.Vector that is mapped to the face Index
		/// 	in this HashMap.
		/// 
		//@@OriginalName : getSectionedFaceOutlineSegmentMap
		public HashMap getSectionedFaceOutlineSegmentMap()
		{
			return this.sectionedFaceOutlineSegmentMap;
		}
		
		///
		/// 	Set the map of the projected circular face grid line segments.  This map is
		/// 	accessible using the getSectionedFaceOutlineSegmentMap() method. A CircularFaceGridline
		/// 	can have a map of 1 or more segments of mapping information.
		/// 
		/// 	@
		/// 
		/// 	param targetMap
		/// 
		//@@OriginalName : setSectionedFaceOutlineSegmentMap
		public void  setSectionedFaceOutlineSegmentMap(HashMap targetMap)
		{
			// A null map is ignored, so the field is never null.
			if (targetMap != null)
				this.sectionedFaceOutlineSegmentMap = targetMap;
		}
		
		///
		/// 	true if the section view has at least one member not cut by the section line.
		/// 	The flag is only computed if it is not known yet.
		/// 
		/// 	@  true if the assembly has at least one parent member.
		/// 
		//@@OriginalName : getHasMemberNotCutInSection
		public java.lang.Boolean getHasMemberNotCutInSection()
		{
            java.lang.Boolean isPresentLocal = getHasMemberNotCutInSection(false);
			return isPresentLocal;
		}
		
		///
		/// 	true if the section view has at least one member not cut by the section line.
		/// 
		///         @param forceRecompute	Recomputes this flag.
		/// 	@return                 true if the assembly has at least one parent member.
		/// 
		//@@OriginalName : getHasMemberNotCutInSection
		public java.lang.Boolean getHasMemberNotCutInSection(bool forceRecompute)
		{
			if (this.hasMemberNotCutInSection == null || forceRecompute)
			{
				Sequence ums = getUncutMembers();
				this.hasMemberNotCutInSection = new java.lang.Boolean(ums.size() > 0);
			}
			return this.hasMemberNotCutInSection;
		}
		
		
		///
		/// 	Get the primary hatch.
		/// 	@return	The primary hatch pattern.
		/// 
		//@@OriginalName : getHatch
		public Hatch getHatch(Sequence targetPath)
		{
			// The path is cloned because findNearestAvailableDesignSubAssemblyMember may shorten
			// it. The result compares the original length with what is left to tell a direct
			// member from an inherited ancestor.
			Sequence tempPath = (Sequence) targetPath.MemberwiseClone();
			com.renvonix.design.server.DesignAssembly da = (com.renvonix.design.server.DesignAssembly) getDesign();
			DesignInstancePropertyAdapter adapter = null;
			HashMap instMap = getInstancePropertyAdapterMap();
			int initialSize = tempPath.size();
			com.renvonix.design.server.DesignSubAssemblyMember aMember = null;
			while (! tempPath.isEmpty())
			{
				// The loop only ever runs once. It either returns, breaks, or spins forever if the
				// path is not empty and no member is found. This is why the size check below
				// decides between direct and inherited.
				aMember = da.findNearestAvailableDesignSubAssemblyMember(tempPath);
				if (aMember != null)
				{
				    adapter = (DesignInstancePropertyAdapter) instMap.get(aMember.getGuid());
					if (adapter != null)
					{
						//
						// If the sizes are equal, the member we are looking at is a direct
						// child of the assembly, therefor we return the real hatch inhabiting
						// this part member.
						//
						if (tempPath.size() == initialSize)
						{
							return adapter.getHatch();
						}
						else
						{
							//
							// Set the inheritance flags to true since these hatches objects are
							// recreated every time.
							//
							Hatch newHatch = new Hatch(adapter.getHatch());
							newHatch.setAllInheritanceFlags(true);
							return newHatch;
						}
					}
					break;
				}
			}
			//
			// Here the child property adapter was not found, hence we must be looking for the root hatch
			//
			if (tempPath.size() == initialSize)
			{
				return getRootHatch();
			}
			else
			{
				Hatch newHatch2 = new Hatch(this.getRootHatch());
				newHatch2.setAllInheritanceFlags(true);
				return newHatch2;
			}
		}
		
		//@@OriginalName : getHatch
		public Hatch getHatch(IMember targetMember)
		{
			Hatch aHatch = null;
			if (targetMember == null)
			{
				aHatch = this.getRootHatch();
				return aHatch;
			}
			HashMap instMap = getInstancePropertyAdapterMap();
			DesignInstancePropertyAdapter adapter = (DesignInstancePropertyAdapter) instMap.get(targetMember.getGuid());
			if (adapter != null)
				aHatch = adapter.getHatch();
			if (aHatch == null)
			{
				aHatch = this.getRootHatch();
				// The root hatch is returned without its figure. The figure is cleared on the root
				// hatch object itself, not on a copy.
				aHatch.setFigure(null);
			}
			return (aHatch);
		}
		
		//@@OriginalName : getHatches
		public override Sequence getHatches()
		{
			//
			// Make sure the hatches are up to date, without regenerating their figures.
			//
			this.makeHatch(false);
			
			Array retSeq = new Array();
			Sequence mySeq = getInstancePropertyAdapters();
			if (getDesign() is DesignAssembly)
			{
				HashMap instHash = getInstancePropertyAdapterMap();
				for (java.util.Enumeration e = instHash.elements(); e.hasMoreElements(); )
				{
					DesignInstancePropertyAdapter p = (DesignInstancePropertyAdapter) e.nextElement();
					if (p is PartInstancePropertyAdapter)
					{
						Hatch aHatch = p.getHatch();
						if (aHatch != null && aHatch.getFigure() != null)
						{
							// Every returned hatch gets its figure offset set to the current
							// projected world origin before it is handed out.
							aHatch.setFigureOffset(getProjectedWorldOrigin());
							retSeq.add(aHatch);
						}
					}
				}
			}
			else if (mySeq != null && mySeq.size() > 0)
			{
				for (ForwardIterator i = mySeq.start(); !i.atEnd(); )
				{
					DesignInstancePropertyAdapter p = (DesignInstancePropertyAdapter) i.nextElement();
					Hatch aHatch = p.getHatch();
					if (aHatch != null && aHatch.getFigure() != null)
					{
						aHatch.setFigureOffset(getProjectedWorldOrigin());
						retSeq.add(aHatch);
					}
				}
			}
			else
			{
				Hatch aHatch = this.getRootHatch();
				if (aHatch != null && aHatch.getHatchPattern() != null)
				{
					aHatch.setFigureOffset(getProjectedWorldOrigin());
					retSeq.add(aHatch);
				}
			}		
			return retSeq;
		}
		
		///
		/// 	Return the defined hatching angle offset applied to each member.
		/// 
		/// 	@  Angle offset
		/// 
		//@@OriginalName : getHatchingAngleOffset
		public AngleUV getHatchingAngleOffset()
		{
			DetailingOptions do_Renamed = getDetailingOptions(4);
			return do_Renamed.hatchingAngleOffset;
		}
		
		//@@OriginalName : getCutPlane
		public static IPlaneProducerXYZ getCutPlane(IDrawingView previousView, LineUV cuttingLine)
		{
			IPlaneProducerXYZ result = new LinePlanePlaneProducer(previousView, cuttingLine);
			return (result);
		}
		
		///
		/// 	Return the point where the view centerline must cross to get a cut of plane
		/// 	crossing the view at the specified offset. Specify null for the dragAlignment
		/// 	param if, and only if, the view alignment has not been determined yet. This is, the
		/// 	view doesn't know his alignment view. All views except the base view need to know
		/// 	his alignment view. Specify the vector pointing away from alignment view. Ex: You
		/// 	drag to the left of Front View to create Side View, then you actually drag to -u axis
		/// 	so your dragAlignment is (-u,0).
		/// 
		//@@OriginalName : getProjectedWorldOrigin
		public com.renvonix.geometry.PointUV getProjectedWorldOrigin(com.renvonix.geometry.PointUV offset, VectorUV dragAlignment)
		{
			// The drag direction only sets the rotation, and only the v part of the offset is
			// used. For example, a drag of (-1,0) gives a slope of 0 and an angle of 0, so an
			// offset (5,3) becomes (0,3). If u is zero the slope divides by zero.
			com.renvonix.geometry.PointUV result = TransformUV.newRotation(AngleUV.fromTangent(dragAlignment.v / dragAlignment.u)).transform(new PointUV(0, offset.v));
			return (result);
		}

        ///<summary>
        /// 	Return the view projection bodies.
        ///</summary>
        [com.ms.vjsharp.cor.JavaFlags ( 4 /*Synchronized*/ )] public override Sequence getProjectionBodies()
        {
            // Get the current design
            Sequence detailBodies = new Array();
            IDesign design = getDesign();
			if (design is IDesignPart)
			{
				// A part has a single body, stored under Guid.NULL_GUID.
				detailBodies.add(getProjectedSolidBody(Guid.NULL_GUID));
			}
			else if (design is IDesignAssembly)
			{
				// Hidden members are left out, and so are members whose section body is null, so
				// the result may hold fewer bodies than there are members.
				Sequence availableMembers = ((IDesignAssembly) design).getAllMembers(true);
				// Record the hidden members (don't render).
				Sequence hiddenMembers = getHiddenMembers();
				// Loop through available (physical) members.
				for (java.util.Enumeration avlMemberEnum = availableMembers.start(); avlMemberEnum.hasMoreElements(); )
				{
					IDesignMember avlMember = (IDesignMember) avlMemberEnum.nextElement();
					//
					// Only add the member if it's not hidden.
					// Do not add a null projection body.
					//
					if (!hiddenMembers.contains(avlMember))
					{
						com.renvonix.topology.ISolidBody projectionBody = getProjectedSolidBody(avlMember.getGuid());
						if (projectionBody != null)
						{
							detailBodies.add(projectionBody);
						}
					}
				}
			}
			return detailBodies;
		}

        /// <summary>
		/// Return the view projection body.
		/// </summary>
		public override com.renvonix.topology.ISolidBody getProjectedSolidBody(com.renvonix.utils.Guid memberGuid)
		{
			return getSectionProjectionBody(memberGuid, this, this.memberGuidToSectionBodyMap, this.sectionBodiesContainer, this);
		}
		
		///
		/// 	Get the workspace member for which there is at least one uncut instance part
		/// 	member.
		/// 
		/// 	@  a JglVector of members with their instance property adapter status
		/// 
		//@@OriginalName : getUncutMembers
		public Sequence getUncutMembers()
		{
			com.renvonix.design.IDesignMember dMember = null;
			getInstancePropertyAdapterMap();
			Sequence retSeq = new Array();
			for (ForwardIterator i = getInstancePropertyAdapterMap().start(); i.hasMoreElements(); )
			{
				Pair p = (Pair) i.nextElement();
				Guid memberGuid = (Guid) p.first;
				DesignInstancePropertyAdapter dVal = (DesignInstancePropertyAdapter) p.second;
				// Only part adapters that cannot be section cut count. Uncut sub-assembly adapters
				// are never listed.
				if (dVal is PartInstancePropertyAdapter && !dVal.canSectionCut())
				{
					// This cast assumes the design is a DesignAssembly. Any entry in the adapter
					// map is treated as belonging to an assembly.
					dMember = ((com.renvonix.design.server.DesignAssembly) getDesign()).getMemberByGuid(memberGuid);
					if (dMember != null)
					{
						retSeq.add(dMember);
					}
				}
			}
			return (retSeq);
		}

        ///
        /// 	Return the current view definition annotation for this object.
        /// 
        //@@OriginalName : getViewDefinitionAnnotation
		public override Annotation getViewDefinitionAnnotation()
		{
			SectionView sv = this;
			return sv.getSectionAnnotation();
		}
		
		///
		/// 	Return the holder of the section annotation in the reference view.
		/// 
		//@@OriginalName : getIFigureProducerHolder
		public override IAnnotationHolder getIFigureProducerHolder()
		{
			SectionView sv = this;
			return getReferenceViewLocal().getAnnotationHolder(sv.getSectionAnnotation());
		}

        //@@OriginalName : getSectionLine
        public LineUV getSectionLine()
        {
            // If the annotation has no plane definition line, the first figure of the view
            // definition figure is used as the section line.
            if (this.sectionAnnotation.getPlaneDefinitionLine() != null)
            {
                LineUV vuv = this.sectionAnnotation.getPlaneDefinitionLine();
                // The line is moved from sheet coordinates back into reference view coordinates
                // only once per request. The flag is cleared only after this succeeds, and it is
                // skipped while the reference view has no design.
                if (this.annotationPlaneDefinitionLineNeedsUpdate)
                {
                    if (((IDrawingView)this).getReferenceView().getDesign() != null)
                    {
                        // The transform is applied to the line returned by the annotation and then
                        // stored back, so the annotation holds the converted line from now on.
                        vuv.applyTransform(((ISheetInhabitant)((IDrawingView)this).getReferenceView()).viewToSheet().invert());
                        this.sectionAnnotation.setPlaneDefinitionLine(vuv);
                        this.annotationPlaneDefinitionLineNeedsUpdate = false;
                    }
                }
                return (vuv);
            }
            else
            {
                return (LineUV)this.getViewDefinitionFigure().getFigures().front();
            }
        }

        ///<summary>
        /// 	Whether to allow sectioned faces in this view. Should be set to true for section
        /// 	views only. Should be false for all other views.
        ///</summary>
		public override bool mayHaveSectionedFaces()
		{
			return true;
		}
		
		///
		/// 	(Called by the action ModifySectionViewEdit).
		/// 
		//@@OriginalName : updateView
		public void  updateView(bool regenerateView, bool projectView)
		{
			// A full regenerate clears the built center lines, marks, bend centers and threads, so
			// they are rebuilt for the new cut.
			if (regenerateView)
			{
				// Reset the center lines
				setHasBuiltCenterLines(false);
				setHasBuiltCenterMarks(false);
				setHasBuiltBendCenters(false);
				setHasBuiltCosmeticThreads(false);
				this.resetOutdatedPrimitives();
			}
			// The cut plane is rebuilt from the current section line each time, so any change to
			// the annotation or to the line's direction takes effect here.
			setPlaneProducer(getCutPlane(this.getReferenceView(), this.getSectionLine()), regenerateView, projectView);
		}
		
		///
		/// 	Reverse looking direction.
		/// 
		//@@OriginalName : reverseViewingDirection
		public void  reverseViewingDirection(bool projectView)
		{
			SectionView sv = this;
			// Reversing the section line flips the cut plane, so the view is fully regenerated.
			sv.getSectionAnnotation().reverseSectionLine();
			this.updateView(true, projectView);
		}

        //@@OriginalName : setClippingFigure
        public override void setClippingFigure(FigureUV clippingFigure)
        {
            base.setClippingFigure(clippingFigure);
            // A new clipping figure only marks the hatches as out of date; they are rebuilt on the
            // next makeHatch().
            refreshHatch();
        }

		//@@OriginalName : setSectionViewAnnotation
		public void  setSectionViewAnnotation(SectionAnnotation sectionViewAnnotation, bool projectView)
		{
			this.sectionAnnotation = sectionViewAnnotation;
			//
			// Update the section view, keep the currently set view extents.
			//
			updateView(false, projectView);
		}
		
		//@@OriginalName : setSectionBodiesContainer
		[com.ms.vjsharp.cor.JavaFlags ( 4 /*Synchronized*/ )] public void  setSectionBodiesContainer(TopologyContainer value)
		{
			this.sectionBodiesContainer = value;
		}
		
		///
		///         @param autoOffsetHatchAngle	The autoOffsetHatchAngle to set.
		/// 
		//@@OriginalName : setAutoOffsetHatchAngles
		public void  setAutoOffsetHatchAngles(bool autoOffsetHatchAngle)
		{
			DetailingOptions regDo = getDetailingOptions(2);
			// The override is written only when the value differs from the current options, so
			// setting the same value never creates an override.
			if (regDo.autoOffsetHatchAngle != autoOffsetHatchAngle)
			{
				setOverrideFlags(2);
				regDo = getOverrideDetailingOptions();
				regDo.autoOffsetHatchAngle = autoOffsetHatchAngle;
			}
		}

        //@@OriginalName : setHatch
        public void setHatch(Hatch newHatch, Sequence guidPath)
        {
            if ((guidPath == null) || (guidPath.isEmpty()))
            {
                this.setHatch(newHatch, (IMember) null);
                return;
            }
            
            DesignAssembly da = (DesignAssembly)getDesign();
            DesignInstancePropertyAdapter adapter = null;
            HashMap instMap = this.getInstancePropertyAdapterMap();
            IDesignSubAssemblyMember dma = null;

            // Find the member within the heirarchy.  If it doesn't exist, then this hatch
            // still has a representation as a de facto DesignSubAssemblyMember, which
            // may not be associated yet.  We need to create this DesignSubAssemblyMember
            // and associate it to the correct hierarchies
            dma = da.findDesignSubAssemblyMember(guidPath);
            if (dma == null)
            {
                // A missing sub-assembly member is created from the path, and the session for the
                // current version is marked dirty so that the new member gets saved.
                dma = da.getDesignSubAssemblyMember(guidPath);

                // This will have changed state, do the management actions.
                IDesignSession ds = da.getWorkspace().getDesignSessionForVersion(da.getWorkspace().getCurrentVersion(), true);
                ds.makeDirty();
            }
            setHatch(newHatch, dma);
        }
		
		/// <summary>
		/// 	Set the primary hatch.
		/// 	@param	h	The new pattern.
		/// </summary>
		//@@OriginalName : setHatch
		public void  setHatch(Hatch newHatch, IMember targetMember)
		{
			// Any hatch change marks the cached hatches as out of date before the target is
			// updated.
			this.currentHatchesValid = false;
			if (targetMember == null)
			{
				setRootHatch(newHatch);
			}
			else
			{
				IDesign d = getDesign();
				// For part designs a non-null member changes nothing except invalidating the
				// cache.
				if (d is DesignAssembly)
				{
					DesignAssembly da = (DesignAssembly) d;
					HashMap instMap = getInstancePropertyAdapterMap();
					DesignInstancePropertyAdapter adapter = (DesignInstancePropertyAdapter) instMap.get(targetMember.getGuid());
					if (adapter != null)
						adapter.setHatch(newHatch);
					else
					{
						// Members without an adapter get a new assembly adapter. This cast needs
						// targetMember to be a server DesignSubAssemblyMember.
						AssemblyInstancePropertyAdapter aiPropAdapter = new AssemblyInstancePropertyAdapter((com.renvonix.design.server.DesignSubAssemblyMember) targetMember);
						aiPropAdapter.setHatch(newHatch);
						instMap.add(targetMember.getGuid(),aiPropAdapter);
					}
				}
			}
		}
		
		///
		/// 	Sets the hatching override angle. Sets override flags.
		/// 
		/// 	@  The hatchingAngleOffset to set.
		/// 
		//@@OriginalName : setHatchingAngleOffset
		public void  setHatchingAngleOffset(AngleUV hatchingAngleOffset)
		{
			DetailingOptions regDo = getDetailingOptions(4);
			// AngleUV values are compared by reference here, so an equal but separate object still
			// creates an override.
			if (regDo.hatchingAngleOffset != hatchingAngleOffset)
			{
				setOverrideFlags(4);
				regDo = getOverrideDetailingOptions();
				regDo.hatchingAngleOffset = hatchingAngleOffset;
			}
		}

        ///<summary> Set the Section View definition line variable that was read from version 4.2 </summary>
        //@@OriginalName : setVersion4SectionLine
        public void setVersion4SectionLine(LineUV version4SectionLine)
        {
            this.version4SectionLine = version4SectionLine;
        }

        ///
        /// 	Terminate this object.
        /// 	@
        /// 	throws ServerException
        /// 
        //@@OriginalName : terminate
		public override void  terminate()
		{
			com.renvonix.design.IDesign owner = this.getExistingDesignNoChecks();
			// Section bodies are released through the owning design only when both the design and
			// the container exist. The Guid map is cleared in every case.
			if (owner != null && this.sectionBodiesContainer != null)
			{
                com.renvonix.design.server.Design design = (com.renvonix.design.server.Design)owner;
				design.clearSectionBodies(this.sectionBodiesContainer, this.memberGuidToSectionBodyMap);
				this.sectionBodiesContainer = null;
			}
			this.memberGuidToSectionBodyMap.clear();
			base.terminate();
		}
		
		///
		/// 	Update this view, projecting it according to the drawing's view projection mode.
		/// 
		//@@OriginalName : updateAllVersions
		[com.ms.vjsharp.cor.JavaFlags ( 17 )] public sealed override void  updateAllVersions()
		{
			int projectionMode = getWorkspace().getOwnedDrawingLocal().getViewProjectionMode();
			bool project = false;
			// Global section view projection
			if (projectionMode == 1)
			{
				project = true;
			}
			// Individual section view projection
			else if (projectionMode == 2)
			{
				project = this.getIsProjected();
			}

			updateView(false, project);
		}

        ///
        /// 	Update this projection to reflect the specified version.  If the currently set
        /// 	version does not match this one, do nothing.
        /// 	@ param version A valid RepositoryVersionReference
        ///
        //@@OriginalName : updateVersion
        public override void updateVersion(RepositoryVersionReference version)
        {
            RepositoryVersionReference rvr = getSourceVersion();
            // Only a matching source version triggers a full regenerate. Any other version is
            // ignored.
            if (rvr != null && rvr.Equals(version))
            {
                updateView(true, this.getIsProjected());
            }
        }

        /// <summary>
        /// 	Constructs hatches for this projection view Called from the server-hatching
        /// 	thread.
        /// </summary>
		//@@OriginalName : createHatch
		[com.ms.vjsharp.cor.JavaFlags ( 4 /*Synchronized*/ )] public override void  createHatch()
		{
			SectionView sv = this;
			this.currentHatchesValid = false;
			// The hatches are invalidated first so that makeHatch() runs its full rebuild with new
			// figures.
			removeHatch();
			//
			// We don't want makeHatch() to be ran throug the drawing thread here
			// since that would create a deadlock. Since we already are on the DrawingTask thread
			// , the method is an recursive call to itself. But since its syncronized, this thread
			// will be able to enter the section anyway.
			//
			sv.makeHatch(true);
		}

        //@@OriginalName : refreshHatch
        public void refreshHatch()
        {
            this.currentHatchesValid = false;
        }

        ///
        /// 	Do the design projection of this section view.
        /// 
        /// 	@
        /// 
        /// 	throws ServerException
        /// 
        /// @
        /// 	throws NumericProcessingException
        /// 
        /// @
        /// 	throws RenderingException
        /// 
        /// @
        /// 	throws HashIndexOutOfBoundsException
        /// 
        /// @  the project data
        /// 
		/// <summary>
		/// Projects the view's design as the section cuts it, through the design's section
		/// projection: the section line of the section view in the plane of the view it was drawn
		/// on, looking along the section view's plane normal, with the section view's uncut
		/// members left whole and the hidden members left out. Reason 0 is the section view
		/// itself, 1 a view (a detail) that projects through it. The cut bodies that the projection
		/// holds are kept by member guid (NULL_GUID for a part) with their container on the view.
		/// Without projectView, or when nothing is projected, the result is null.
		/// </summary>
		public static DrawingView.DesignProjectionData doDesignProjection(DrawingView view, Sequence hiddenMembers, HashMap memberGuidToSectionBodyMap, TopologyContainer sectionBodiesContainer, SectionView sectionView, bool showWithPerspective, bool showHiddenLines, bool showTangentEdges, bool inSeparateThread, bool projectView, com.renvonix.utils.IBusyBodyContextObject busyBodyContextObject)
		{
			IDesign design = view.getDesign();
			if (!projectView || design == null)
				return null;
			int reasonForCall = (view == sectionView) ? 0 : 1;
			PlaneXYZ selectedViewPlane = ((DrawingView)sectionView.getReferenceView()).getPlane();
			VectorXYZ sectionDirection = sectionView.getPlane().normal;
			Sequence edges = new Array();
			Sequence vertices = new Array();
			ProjectionContext context;
			if (design is DesignPart)
				context = ((DesignPart)design).getSectionProjection(reasonForCall, showHiddenLines, selectedViewPlane, sectionView.getSectionLine(), sectionDirection, showHiddenLines, showTangentEdges, view.getPlane(), edges, vertices, inSeparateThread);
			else
				context = ((DesignAssembly)design).getSectionProjection(reasonForCall, showHiddenLines, selectedViewPlane, sectionView.getSectionLine(), sectionDirection, sectionView.getUncutMembers(), showHiddenLines, showTangentEdges, hiddenMembers, view.getActiveConfigurationID(), view.getAssemblyExplodedViewID(), view.getPlane(), edges, vertices, inSeparateThread, sectionView.getSectionedFaceOutlineSegmentMap());
			if (context == null)
				return null;
			memberGuidToSectionBodyMap.clear();
			if (design is DesignPart)
			{
				memberGuidToSectionBodyMap.put(Guid.NULL_GUID, context.getProjectionBodyByGuid(Guid.NULL_GUID));
			}
			else
			{
				for (ForwardIterator it = ((DesignAssembly)design).getAllMembers(true).start(); !it.atEnd(); )
				{
					Guid memberGuid = ((IDesignMember)it.nextElement()).getGuid();
					ISolidBody body = context.getProjectionBodyByGuid(memberGuid);
					if (body != null)
						memberGuidToSectionBodyMap.put(memberGuid, body);
				}
			}
			if (view is SectionView)
				((SectionView)view).setSectionBodiesContainer(context.getProjectionBodyContainer());
			else if (view is DetailView)
				((DetailView)view).setSectionBodiesContainer(context.getProjectionBodyContainer());
			return DrawingView.DesignProjectionData.newInstance(context, edges, vertices);
		}

		/// <summary>
		/// The member's body as the section cuts it (kept by doDesignProjection), or, for a member
		/// the section leaves whole, the member's own body.
		/// </summary>
		public static ISolidBody getSectionProjectionBody(Guid memberGuid, DrawingView view, HashMap memberGuidToSectionBodyMap, TopologyContainer sectionBodiesContainer, SectionView sectionView)
		{
			Guid key = (memberGuid == null) ? Guid.NULL_GUID : memberGuid;
			ISolidBody cut = (memberGuidToSectionBodyMap == null) ? null : (ISolidBody)memberGuidToSectionBodyMap.get(key);
			if (cut != null)
				return cut;
			IDesign design = view.getDesign();
			if (design is DesignPart)
				return ((DesignPart)design).getSolidBody();
			DesignMember member = (design is DesignAssembly) ? (DesignMember)((DesignAssembly)design).getMemberByGuid(key) : null;
			if (member == null)
				return null;
			java.lang.Integer configurationID = new java.lang.Integer(view.getActiveConfigurationID());
			Array processedMembers = new Array();
			IDesignPart part = member.getPart(configurationID, processedMembers);
			return (part == null) ? null : part.getSolidBodyForConfiguration((java.lang.Integer)processedMembers.front());
		}

        //@@OriginalName : doDesignProjection
        [com.ms.vjsharp.cor.JavaFlags ( 4 /*Synchronized*/ )]
		public override DrawingView.DesignProjectionData doDesignProjection(Sequence hiddenMembers, bool showWithPerspective, bool showHiddenLines, bool showTangentEdges, bool inSeparateThread, bool projectView, com.renvonix.utils.IBusyBodyContextObject busyBodyContextObject)
		{
			return doDesignProjection(this, hiddenMembers, memberGuidToSectionBodyMap, sectionBodiesContainer, this, showWithPerspective, showHiddenLines, showTangentEdges, inSeparateThread, projectView, busyBodyContextObject);
		}
		
		///
		/// 	Do the design projection with this view's perspective, hidden line and tangent
		/// 	edge settings.
		/// 
		/// 	@
		/// 
		/// 	throws ServerException
		/// 
		/// @
		/// 	throws NumericProcessingException
		/// 
		/// @
		/// 	throws RenderingException
		/// 
		/// @
		/// 	throws HashIndexOutOfBoundsException
		/// 
		/// @
		/// 
		/// 	return the project data
		/// 
		//@@OriginalName : doDesignProjection
		[com.ms.vjsharp.cor.JavaFlags ( 20 )] public sealed override DrawingView.DesignProjectionData doDesignProjection(Sequence hiddenMembers, bool inSeparateThread, bool projectView, com.renvonix.utils.IBusyBodyContextObject busyBodyContextObject)
		{
			return this.doDesignProjection(hiddenMembers, this.showWithPerspective(), this.showHiddenLines(), this.showTangentEdges(), inSeparateThread, projectView, busyBodyContextObject);
		}
		
		///
		/// 	The normalized vector along which any clipping should occur.
		/// 	@return  The alignment vector.
		/// 
		//@@OriginalName : getAlignmentVector
		[com.ms.vjsharp.cor.JavaFlags ( 4 /*Synchronized*/ )]
		public override VectorUV getAlignmentVector()
		{
			LineUV cutLine = getSectionLine();
			if (cutLine != null)
			{
				// The alignment vector runs along the perpendicular to the cut line, normalized.
				// It is null when there is no section line.
				LineUV perpLine = cutLine.getPerpendicularLine();
				VectorUV tmpVect = new VectorUV(perpLine.getEnd().u - perpLine.getStart().u, perpLine.getEnd().v - perpLine.getStart().v);
				return tmpVect.normalize();
			}
			return null;
		}
		
		//@@OriginalName : isValidTopology
		[com.ms.vjsharp.cor.JavaFlags ( 4 /*Synchronized*/ )] public override bool  isValidTopology(com.renvonix.design.server.DesignMember member, com.renvonix.topology.ITopologyObject topology)
		{
			ISolidBody sb;
			
			com.renvonix.design.ops.OperationTargetProxy otp;
			Object target;
			try
			{
				// Topology is valid only if the base check passes, a section body exists, and the
				// target found in that body is a face. Any exception counts as invalid.
				if (base.isValidTopology(member, topology) == false)
					return false;
				
				// A null member is looked up as the single body of a part, under Guid.NULL_GUID.
				sb = getProjectedSolidBody((member!=null) ? (member.getGuid()) : (Guid.NULL_GUID));
				
				if (sb == null)
					return false;
				
				otp = this.newTopologyTargetProxy(member, topology, sb);
				target = otp.findTopologyTarget(this.getDesign().getOwner(), sb);
				return (target is com.renvonix.topology.IFace);
			}
			catch (System.Exception)
			{
				
				return false;
			}
		}
		
		///
		/// 	Remove the hatch from this view and remove the associated projection hatch
		/// 	member.
		/// 
		//@@OriginalName : removeHatch
		[com.ms.vjsharp.cor.JavaFlags ( 4 /*Synchronized*/ )] public override void  removeHatch()
		{
			// Nothing to remove here, the hatches are rebuilt by makeHatch().
		}
		
		///
		/// 	Whether the projection supports hatching.
		/// 	@return  True always.
		/// 
		//@@OriginalName : supportsHatch
		[com.ms.vjsharp.cor.JavaFlags ( 4 /*Synchronized*/ )]
		public override bool supportsHatch()
		{
			bool supported = true;
			return (supported);
		}
		
		///
		/// 	Return the SectionAnnotation that defines this projection. Old implementation
		/// 	information in version4SectionLine is transferred to a SectionAnnotation here. This
		/// 	will occur only the first time the view if regenerated, when a document was opened
		/// 	and the views were generated from the plane definition.
		/// 
		//@@OriginalName : getSectionAnnotation
		private SectionAnnotation getSectionAnnotation()
		{
			// A line read from an old document is converted once. It is moved to sheet coordinates
			// and wrapped in a new SectionAnnotation, then cleared so the conversion is not
			// repeated. It waits until a design is present.
			if (this.version4SectionLine != null && this.getDesign() != null)
			{
				// Here an old document gets loaded. We must move and transform the line
				// to the image coordinates according to the current saved viewing direction.
				version4SectionLine.applyTransform(getReferenceViewLocal().viewToSheet());
				
				CompositeFigureUV definitionFigure = new CompositeFigureUV();
				definitionFigure.addFigure(version4SectionLine);
				sectionAnnotation = new SectionAnnotation(getWorkspace().getAnnotationOptions(), getWorkspace().getDetailingOptions(), new EntityHeaderProperties(0, null), definitionFigure, version4SectionLine, "old Section");
				version4SectionLine = null;
			}
			return sectionAnnotation;
		}

        ///<summary>
        /// 	Return the annotation producing the view definition figure.
        ///</summary>
        //@@OriginalName : getViewDefinitionFigure
        [com.ms.vjsharp.cor.JavaFlags(4)]
        public CompositeFigureUV getViewDefinitionFigure()
        {
            SectionView sv = this;
            CompositeFigureUV retFigure = sv.getSectionAnnotation().getTransformedFigure(
                this.getReferenceView().viewToSheet().invert());
            return retFigure;
        }

        //@@OriginalName : updatePartInstanceHatch
        public override double updatePartInstanceHatch(DesignMember rootDesignMember, HashMap hatchFigureMap,
                                                       Hatch parentHatch, double nextHatchAngle,
                                                       bool offsetHatchAngles, double angleOffsetValue)
        {
            HashMap instanceHash = getInstancePropertyAdapterMap();
            PartInstancePropertyAdapter instanceDataAdapter = null;
            // The cast needs the member's adapter to be a part adapter. A missing adapter throws
            // when its hatch is read.
            instanceDataAdapter = (PartInstancePropertyAdapter)instanceHash.get(rootDesignMember.getGuid());
            CompositeFigureUV targetFigure = null;
            Hatch instanceHatch = instanceDataAdapter.getHatch();
            // With a figure map, the old figure is cleared and the member's new casting is used.
            // Without one, the figure already on the instance hatch is kept.
            if (hatchFigureMap != null)
            {
                if (instanceHatch != null)
                    instanceHatch.clearFigure();
                Guid memberGuid = rootDesignMember.getGuid();
                targetFigure = (CompositeFigureUV)hatchFigureMap.get(memberGuid);
            }
            else
            {
                if (instanceHatch != null)
                    targetFigure = instanceHatch.getFigure();
            }
            if (targetFigure != null)
            {
                Hatch newHatch = null;

                // Without an instance hatch, the new hatch takes the parent hatch settings;
                // otherwise the parent hatch is merged with the instance hatch.
                if (instanceHatch == null)
                {
                    newHatch = new Hatch(targetFigure, parentHatch.getFigureOffset(), parentHatch.getHatchPattern(),
                                         parentHatch.getHatchingScale(), parentHatch.getHatchingAngle(),
                                         parentHatch.getHatchingColor(), parentHatch.getHatchingWeight(),
                                         parentHatch.getTweakDistance());
                }
                else
                {
                    newHatch = Hatch.mergeHatches(parentHatch, instanceHatch);
                    newHatch.setFigure(targetFigure);
                }

                // ONLY OFFSET the hatch angle if the instance does not define its own angle,
                // that is when there is no instance hatch or its angle is inherited.
                if (offsetHatchAngles)
                {
                    // Angles are handed out only to hatches without their own angle. For example,
                    // with a start of 45 and an offset of 15, three such members get 45, 60 and
                    // 75, and 90 is returned for the next member.
                    if (instanceHatch == null
                        || (instanceHatch != null && instanceHatch.isAngleInherited()))
                    {
                        newHatch.setHatchingAngle(nextHatchAngle);
                        nextHatchAngle += angleOffsetValue;
                    }
                }
                // Members with no figure keep their adapter hatch unchanged, apart from the
                // clearing above.
                instanceDataAdapter.setHatch(newHatch);
            }
            return nextHatchAngle;
        }

        //@@OriginalName : makeHatch
        private void makeHatch(bool generateFigures)
        {
            // The valid flag is set before the rebuild starts. A nested call while this one is
            // still running returns without doing anything, and a rebuild that throws partway is
            // not tried again until something calls refreshHatch().
            if (!this.currentHatchesValid)
            {
                this.currentHatchesValid = true;
                IDesign design = getDesign();
                // Without a design there is nothing to hatch. The flag stays true, so later calls
                // do nothing until refreshHatch() runs.
                if (design == null)
                    return;
                //
                // If the section has members not cut in the assembly, the figures to hatch
                // are built from the projected outline segments of each member. Otherwise
                // they are computed from the section bodies.
                //
                HashMap memberFigureMap = null;
                CompositeFigureUV fullSectionCasting = null;

                if (generateFigures)
                {
                    memberFigureMap = new HashMap();
                    // The figures are read from a copy of the outline segment map, so removing
                    // duplicate entries below never changes the map kept on the view.
                    HashMap sectionFigures = new HashMap(sectionedFaceOutlineSegmentMap);

                    // The uncut-member flag is computed here if it is not known yet. The
                    // outline-segment map is also used only while the view is projected; otherwise
                    // the figures come from the section bodies.
                    if (getHasMemberNotCutInSection().booleanValue() && isProjected && sectionFigures.size() > 0)
                    {
                        java.util.Enumeration e = sectionFigures.keys();
                        Guid lastMemberGuid = null;
                        CompositeFigureUV workingCasting = null;
                        Sequence dualSequence = null;
                        while (e.hasMoreElements())
                        {
                            Guid memberGuid = (Guid)e.nextElement();
                            //
                            // A member Guid equal to the one of the last iteration is a duplicate
                            // entry: it is removed and the segments are added to the same casting.
                            //
                            if (memberGuid != lastMemberGuid)
                            {
                                // NEW figure for a new set of segmens for this guid
                                workingCasting = new CompositeFigureUV();
                                lastMemberGuid = memberGuid;
                                dualSequence = (Sequence)sectionFigures.get(memberGuid);
                            }
                            else
                            {
                                // SAME figure, so remove duplicate entries and start adding to the
                                // same figure
                                sectionFigures.remove(memberGuid, 1);
                                dualSequence = (Sequence)sectionFigures.get(memberGuid);
                            }

                            // Each inner sequence of projected segments turns into one composite
                            // figure, so a member with several sectioned faces gets one sub-figure
                            // per face inside its casting.
                            CompositeFigureUV compositeFigure = new CompositeFigureUV();
                            // Create the composite figure for this face, it can contain multiple edge figures
                            for (java.util.Enumeration lineFigEnum = dualSequence.elements();
                                 lineFigEnum.hasMoreElements();)
                            {
                                Sequence lineFigElem = (Sequence)lineFigEnum.nextElement();
                                for (java.util.Enumeration pSegEnum = lineFigElem.elements(); pSegEnum.hasMoreElements();
                                    )
                                {
                                    ProjectedSegment pSegElem = (ProjectedSegment)pSegEnum.nextElement();
                                    FigureUV fElem = pSegElem.getFigure();
                                    compositeFigure.addFigure(fElem);
                                }
                                // Once we have compiled the compisite figure we then add
                                // this figure to the casting
                                workingCasting.addFigure(compositeFigure);
                                compositeFigure = new CompositeFigureUV();
                            }
                            // Insert the composited casting into the map so that it can be transferred later
                            memberFigureMap.add(memberGuid, workingCasting);
                        }
                    }
                    else
                    {
                        // create the cutting plane
                        PlaneXYZ viewplane = getCutPlane(this.getReferenceView(), this.getSectionLine()).getPlane();
                        // The normal is negated before it is passed to getHatchFigures(), which
                        // then receives the reverse of the cut plane's own normal.
                        VectorXYZ surfaceNormal = viewplane.normal.negate();

                        Sequence hatchBackEdgeFigures = getProjectedEdges();

                        Object newHatchcastingHandle;
                        // Assemblies get a map of castings keyed by member Guid, and parts get one
                        // composite figure. The casts below depend on this shape.
                        if (design is DesignAssembly)
                        {
                            newHatchcastingHandle = new HashMap();
                        }
                        else
                        {
                            newHatchcastingHandle = new CompositeFigureUV();
                        }
                        // Without section bodies the empty default from above stays in place, so
                        // the hatches are rebuilt with no figure instead of failing.
                        if (sectionBodiesContainer != null)
                        {
                            //
                            // Get the hatch figure casting
                            //
                            newHatchcastingHandle = design.getHatchFigures(sectionBodiesContainer, surfaceNormal, viewplane,
                                                                           design is DesignAssembly);
                        }

                        if (design is DesignAssembly)
                        {
                            memberFigureMap = (HashMap)newHatchcastingHandle;
                        }
                        else
                        {
                            fullSectionCasting = (CompositeFigureUV)newHatchcastingHandle;
                        }
                    }
                }
                if (design is DesignAssembly)
                {
                    DesignAssembly da = (DesignAssembly)design;
                    // We need to update all the hatches with the figure (which we just created)
                    this.updateInstancePropertyAdapterHatches(memberFigureMap, da);
                }
                else
                {
                    // Just update the root hatch
                    Hatch rootHatch = getRootHatch();
                    CompositeFigureUV castingToUse = null;
                    // With generateFigures false, the casting already on the root hatch is reused
                    // and only its settings and offset are refreshed.
                    if (generateFigures)
                    {
                        rootHatch.clearFigure();
                        castingToUse = fullSectionCasting;
                    }
                    else
                    {
                        castingToUse = rootHatch.getFigure();
                    }
                    // A new root hatch replaces the old one in place, and its figure offset is
                    // taken again from the projected world origin.
                    Hatch newHatch = new Hatch(castingToUse, getProjectedWorldOrigin(), rootHatch.getHatchPattern(),
                                               rootHatch.getHatchingScale(), rootHatch.getHatchingAngle(),
                                               rootHatch.getHatchingColor(), rootHatch.getHatchingWeight(),
                                               rootHatch.getTweakDistance(), rootHatch.getInheritanceFlags());
                    setRootHatch(newHatch);
                }
            }
        }
	}
}
